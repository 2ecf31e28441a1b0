/*
 * Bridges Unity C# calls to methods on the current Android activity through JNI. Every public
 * method first calls Init, which fetches UnityPlayer.currentActivity once and caches it in a
 * static field. It then invokes the Java method of the same name with its arguments. When no
 * activity can be obtained, void methods do nothing and string getters return an empty string.
 * Callbacks cross to Java as two strings, a GameObject hierarchy path built by GetGameObjectPath
 * and the delegate's method name, so the delegate object itself is never handed over.
 */
using System;
using UnityEngine;

public class AndroidManager
{
    /// <summary>
    /// Cached activity shared by every method; it stays null until Init succeeds, so a failed
    /// lookup is retried on the next call.
    /// </summary>
    private static AndroidJavaObject _activity;

    /// <summary>
    /// Returns true at once when the activity is already cached; otherwise performs the JNI lookup
    /// and reports whether it produced an object.
    /// </summary>
    static bool Init()
    {
        if (_activity != null)
        {
            return true;
        }

        // UnityPlayer is Unity's Android player class, and its static currentActivity field holds
        // the running activity.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        _activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        return _activity != null;
    }

    /// <summary>
    /// 显示Toast消息
    /// </summary>
    /// <param name="str"></param>
    public static void ShowToast(string str)
    {
        if (!Init())
        {
            return;
        }

        // AndroidJavaObject.Call resolves the Java method by name and argument types at runtime,
        // so this name and the string parameter must match the activity's method exactly.
        _activity.Call("ShowToast", str);
    }
    /// <summary>
    /// 安卓平台的升级弹出框
    /// </summary>
    /// <param name="mTitle"></param>
    /// <param name="mContent"></param>
    /// <param name="mObjectName"></param>
    /// <param name="mFunName"></param>
    /// <param name="OkText"></param>
    /// <param name="CancelText"></param>
    public static void ShowDialog(string mTitle, string mContent, string mObjectName, string mFunName, string OkText, string CancelText)
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("ShowDialog", mTitle, mContent, mObjectName, mFunName, OkText, CancelText);
    }
    /// <summary>
    /// 初始化支付
    /// </summary>
    /// <param name="callbackCheckoutObjName"></param>
    /// <param name="callbackCheckoutFuncName"></param>
    public static void InitPay(Transform callbackCheckoutObjName, Action<string> callbackCheckoutFuncName)
    {
        if (!Init())
        {
            return;
        }

        // Only the object path and the method name are sent, so the receiving method has to be
        // reachable under that name on the object at that path.
        _activity.Call("InitPay", GetGameObjectPath(callbackCheckoutObjName), callbackCheckoutFuncName.Method.Name);
    }
    /// <summary>
    /// 加载商品列表
    /// </summary>
    public static void LoadProductList()
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("LoadProductList");
    }
    /// <summary>
    /// 消耗GooglePlay Checkout的物品
    /// </summary>
    /// <param name="sku"></param>
    public static void ConsumeCheckoutPurchase(string sku)
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("ConsumeCheckoutPurchase", sku);
    }
    /// <summary>
    /// Checkout订单支付
    /// </summary>
    /// <param name="siteMid"></param>
    /// <param name="mid"></param>
    /// <param name="price"></param>
    /// <param name="currency"></param>
    /// <param name="PayConfid"></param>
    /// <param name="name"></param>
    /// <param name="order_id"></param>
    public static void PayCheckout(string siteMid, string mid, string price, string currency, string PayConfid, string name, string order_id)
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("PayCheckout", siteMid, mid, price, currency, PayConfid, name, order_id);
    }
    /// <summary>
    /// BluePay订单支付
    /// </summary>
    /// <param name="siteMid"></param>
    /// <param name="mid"></param>
    /// <param name="price"></param>
    /// <param name="currency"></param>
    /// <param name="PayConfid"></param>
    /// <param name="name"></param>
    /// <param name="order_id"></param>
    /// <param name="callbackObj"></param>
    /// <param name="callbackFunc"></param>
    public static void PayBluePay(string siteMid, string mid, string price, string currency, string PayConfid, string name, string order_id, Transform callbackObj, Action<string> callbackFunc)
    {
        if (!Init())
        {
            return;
        }

        // The two callback strings follow the seven order fields, so the Java signature must take
        // nine string parameters in this order.
        _activity.Call("PayBluePay", siteMid, mid, price, currency, PayConfid, name, order_id, GetGameObjectPath(callbackObj), callbackFunc.Method.Name);
    }
    /// <summary>
    /// Cashcard订单支付
    /// </summary>
    /// <param name="customerId"></param>
    /// <param name="transactionId"></param>
    /// <param name="propsName"></param>
    /// <param name="publisher"></param>
    /// <param name="cardNo"></param>
    /// <param name="serialNo"></param>
    /// <param name="callbackObj"></param>
    /// <param name="callbackFunc"></param>
    public static void PayCashcard(string customerId, string transactionId, string propsName, string publisher, string cardNo, string serialNo, Transform callbackObj, Action<string> callbackFunc)
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("PayCashcard", customerId, transactionId, propsName, publisher, cardNo, serialNo, GetGameObjectPath(callbackObj), callbackFunc.Method.Name);
    }
    /// <summary>
    /// Payssion应用调取支付
    /// </summary>
    /// <param name="test"></param>
    /// <param name="payWay"></param>
    /// <param name="transactionId"></param>
    /// <param name="currency"></param>
    /// <param name="price"></param>
    /// <param name="propsName"></param>
    /// <param name="playerID"></param>
    /// <param name="playerName"></param>
    /// <param name="callbackObj"></param>
    /// <param name="callbackFunc"></param>
    public static void PayPayssion(bool test, string payWay, string transactionId, string currency, string price, string propsName, string playerID, string playerName, Transform callbackObj, Action<string> callbackFunc)
    {
        if (!Init())
        {
            return;
        }

        // The test flag crosses as a Java boolean in first position, ahead of nine strings.
        _activity.Call("PayPayssion", test, payWay, transactionId, currency, price, propsName, playerID, playerName, GetGameObjectPath(callbackObj), callbackFunc.Method.Name);
    }

    public static void CallBackTest(Transform obj, Action<string> callback)
    {
        if (!Init())
        {
            return;
        }

        _activity.Call("CallBackTest", GetGameObjectPath(obj), callback.Method.Name);
    }

    public static void PickImage(Transform callbackObjName, Action<string> callbackFuncName, bool crop)
    {
        if (!Init())
        {
            return;
        }

        // Unlike the payment calls, the crop flag is passed after the callback strings.
        _activity.Call("PickImage", GetGameObjectPath(callbackObjName), callbackFuncName.Method.Name, crop);
    }

    /// <summary>
    /// 获取Mac地址
    /// </summary>
    /// <returns></returns>
    public static string GetMac()
    {
        if (!Init())
        {
            return string.Empty;
        }
        // Call<string> converts the Java string return value to a C# string.
        return _activity.Call<string>("GetMac");
    }

    /// <summary>
    /// 获取网络类型
    /// </summary>
    /// <returns></returns>
    public static string GetNetType()
    {
        if (!Init())
        {
            return string.Empty;
        }
        return _activity.Call<string>("GetNetType");
    }

    /// <summary>
    /// 获取运营商
    /// </summary>
    /// <returns></returns>
    public static string GetSimOperatorName()
    {
        if (!Init())
        {
            return string.Empty;
        }
        return _activity.Call<string>("GetSimOperatorName");
    }

    /// <summary>
    /// Walks up from the given transform to the scene root, prefixing each parent name. For Canvas
    /// &gt; Panel &gt; Button this gives "Button", then "Panel/Button", then "Canvas/Panel/Button".
    /// A root object yields just its own name, and the transform must not be null because its name
    /// is read first.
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

    /// <summary>
    /// 获得设备语言
    /// </summary>
    /// <returns></returns>
    public static string GetLocalCountry()
    {
        if (!Init())
        {
            return string.Empty;
        }
        // Same lazy-init pattern as the other getters, returning the Java string or an empty
        // string.
        return _activity.Call<string>("GetLocalCountry");
    } 

}
