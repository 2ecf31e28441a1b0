/// <summary>
/// Names of injection bindings that share a type with other bindings.
/// </summary>
public static class ViewContextNames
{
    /// <summary>
    /// The classical table's net helper, bound by NetworkManager and injected into
    /// BJackClassicalLogicController.
    /// </summary>
    public const string COM_LOGIC_CONTROLLER_NET_HELPER = "COM_LOGIC_CONTROLLER_NET_HELPER";
}
