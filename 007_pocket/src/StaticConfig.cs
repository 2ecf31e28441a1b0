/// <summary>
/// Fixed ids shared by the lobby panels.
/// </summary>
public static class StaticConfig
{
    /// <summary>
    /// Ids sent with UICloseSignal when a panel closes (ActivityMediator sends 0).
    /// </summary>
    public enum PanelType
    {
        DayLogin = 1,
    }
}
