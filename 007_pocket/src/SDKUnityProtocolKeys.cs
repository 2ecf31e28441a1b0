/// <summary>
/// Gathers the string keys of the protocol between Unity and the SDK: URLs, app and channel ids,
/// order and product ids, key pair, debug and permission flags. The fields are static but not
/// readonly, so any code can reassign them.
/// </summary>
public class SDKUnityProtocolKeys
{
    public static string NOTIFY_URL = "notify_url";
    public static string BACK_URL= "back_url";
    public static string APP_NAME= "app_name";
    public static string ATTACH_INFO= "attach_info";
    public static string PRODUCT_ID= "product_id";
    public static string CP_ORDER_ID= "cp_order_id";
    public static string PRI_KEY= "private_key";
    public static string PUB_KEY= "public_key";
    public static string CHANNEL_ID= "channel_id";
    public static string APP_ID= "app_id";
    public static string DEBUG_MODE= "debug_mode";
    public static string CHECKED_PERMISSION_M = "checked_permission_m";
}
