/*
 * iOS counterpart of the Android bridge. It calls native functions linked into the app through
 * DllImport("__Internal"), and the toast and dialog entries do nothing. Callbacks cross as a
 * hierarchy path plus the delegate's method name. getIPType asks native code whether a server
 * address needs an IPv6 form, and GetUUID keeps a device id in the keychain.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using UnityEngine;

public class IosManager
{
    private const string KEY_CHAIN_UUID = "KEY_CHAIN_UUID";

    /// <summary>
    /// "__Internal" binds to symbols statically linked into the app binary, which is how native
    /// plugins are linked on iOS.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _iosOpenPhotoAlbums(string objName, string funcName);

    [DllImport("__Internal")]
    private static extern void _iosOpenPhotoAlbums_allowsEditing(string objName, string funcName);

    [DllImport("__Internal")]
    private static extern bool IsProductAvailable();

    [DllImport("__Internal")]
    private static extern void InitIAPManager(string objName, string funcName);

    [DllImport("__Internal")]
    private static extern void BuyProduct(string productID);

    [DllImport("__Internal")]
    private static extern string getIPv6(string mHost, string mPort);

    [DllImport("__Internal")]
    private static extern string getKeyChain(string key);

    [DllImport("__Internal")]
    private static extern void setKeyChain(string key, string val);

    [DllImport("__Internal")]
    private static extern void deleteKeyChain(string key);

    public static void ShowToast(string str)
    {
    }

    public static void ShowDialog(string mTitle, string mContent, string mObjectName, string mFunName, string OkText, string CancelText)
    {
    }
    /// <summary>
    /// 苹果初始话支付 绑定相应方法
    /// </summary>
    /// <param name="ObjName"></param>
    /// <param name="FuncName"></param>
    public static void InitPay(Transform ObjName, Action<string> FuncName)
    {
        InitIAPManager(GetGameObjectPath(ObjName), FuncName.Method.Name);
    }
    /// <summary>
    /// 检测是否能支付
    /// </summary>
    /// <returns></returns>
    public static bool CheckCanPay()
    {
        return IsProductAvailable();
    }
    /// <summary>
    /// 苹果支付有关
    /// </summary>
    /// <param name="productID"></param>
    public static void Pay(string productID)
    {
        BuyProduct(productID);
    }

    /// <summary>
    /// 打开相册
    /// </summary>
    /// <param name="callbackObjName"></param>
    /// <param name="callbackFuncName"></param>
    /// <param name="crop"></param>
    public static void PickImage(Transform callbackObjName, Action<string> callbackFuncName, bool crop)
    {
        // The crop flag is not forwarded; the editing variant of the album picker is always
        // called.
        _iosOpenPhotoAlbums_allowsEditing(GetGameObjectPath(callbackObjName), callbackFuncName.Method.Name);
    }

    /// <summary>
    /// 兼容ipv6 
    /// </summary>
    /// <param name="oldIp"></param>
    /// <param name="serverPorts"></param>
    /// <param name="newIp"></param>
    /// <param name="mIPType"></param>
    public static void getIPType(string oldIp, string serverPorts, out string newIp, out AddressFamily mIPType)
    {
        // The outputs are set first, so on other platforms or on failure the caller gets the
        // original address as IPv4.
        newIp = oldIp;
        mIPType = AddressFamily.InterNetwork;
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }

        try
        {
            string hostStr = getIPv6(oldIp, serverPorts);
            if (!string.IsNullOrEmpty(hostStr))
            {
                // The native result is expected as "address&&type", and only a second part of
                // "ipv6" is applied. For example, "::1&&ipv6" yields "::1" and InterNetworkV6.
                string[] hosts = Regex.Split(hostStr, "&&");
                if (hosts != null && hosts.Length >= 2)
                {
                    string hostname = hosts[1];
                    if (hostname == "ipv6")    //ip6
                    {
                        newIp = hosts[0];
                        mIPType = AddressFamily.InterNetworkV6;
                    }
                }
            }
        }
        catch (Exception)
        {
            Log.E(ELogTag.UnityLog, "ipv6 error.....");
        }
    }

    /// <summary>
    /// On the first call, deviceUniqueIdentifier is stored under the keychain key. Later calls
    /// return the stored value, so the id stays fixed once saved.
    /// </summary>
    public static string GetUUID()
    {
        string uuid = getKeyChain(KEY_CHAIN_UUID);

        if (string.IsNullOrEmpty(uuid))
        {
            uuid = SystemInfo.deviceUniqueIdentifier;
            setKeyChain(KEY_CHAIN_UUID, uuid);
        }

        return uuid;
    }

    /// <summary>
    /// Builds "Root/Child/Leaf" by walking parents, exactly as the Android bridge does.
    /// </summary>
    private static string GetGameObjectPath(Transform transform)
    {
        string path = transform.name;
        while (transform.parent != null)
        {
            transform = transform.parent;
            path = transform.name + "/" + path;
        }

        return path;
    }
}
