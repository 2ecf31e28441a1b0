using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 公共类，平台间数据沟通
/// </summary>
public class PhoneManager
{
    /// <summary>
    /// 显示Toast消息
    /// </summary>
    /// <param name="str"></param>
    public static void ShowToast(string str)
    {
        AndroidManager.ShowToast(str);
    } 
    /// <summary>
    /// 显示对话框
    /// </summary>
    /// <param name="mTitle"></param>
    /// <param name="mContent"></param>
    /// <param name="mObjectName"></param>
    /// <param name="mFunName"></param>
    /// <param name="OkText"></param>
    /// <param name="CancelText"></param>
    public static void ShowDialog(string mTitle, string mContent, string mObjectName, string mFunName, string OkText, string CancelText)
    {
        AndroidManager.ShowDialog(mTitle, mContent, mObjectName, mFunName, OkText, CancelText);
    }
    /// <summary>
    /// 初始化支付
    /// </summary>
    /// <param name="ObjName"></param>
    /// <param name="callbackCheckoutFuncName"></param>
    /// <param name="callbackIOSFuncName"></param>
    public static void InitPay(Transform ObjName, Action<string> callbackCheckoutFuncName, Action<string> callbackIOSFuncName)
    {
        // callbackIOSFuncName is accepted but not forwarded.
        AndroidManager.InitPay(ObjName, callbackCheckoutFuncName);
    }
    /// <summary>
    /// 加载商品列表
    /// </summary>
    public static void LoadProductList()
    {
        AndroidManager.LoadProductList();
    }
    /// <summary>
    /// 消耗GooglePlay Checkout的物品
    /// </summary>
    /// <param name="sku"></param>
    public static void ConsumeCheckoutPurchase(string sku)
    {
        AndroidManager.ConsumeCheckoutPurchase(sku);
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
        AndroidManager.PayCheckout(siteMid, mid, price, currency, PayConfid, name, order_id);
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
        AndroidManager.PayBluePay(siteMid, mid, price, currency, PayConfid, name, order_id, callbackObj, callbackFunc);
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
        AndroidManager.PayCashcard(customerId, transactionId, propsName, publisher, cardNo, serialNo, callbackObj, callbackFunc);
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
        AndroidManager.PayPayssion(test, payWay, transactionId, currency, price, propsName, playerID, playerName, callbackObj, callbackFunc);
    }
    /// <summary>
    /// 苹果支付 预留
    /// </summary>
    /// <param name="productID"></param>
    public static void PayIOS(string productID)
    {
    }

    public static void CallBackTest(Transform obj, Action<string> callback)
    {
    }

    /// <summary>
    /// 打开相册
    /// </summary>
    /// <param name="callbackObjName"></param>
    /// <param name="callbackFuncName"></param>
    /// <param name="crop"></param>
    public static void PickImage(Transform callbackObjName, Action<string> callbackFuncName, bool crop)
    {
        AndroidManager.PickImage(callbackObjName, callbackFuncName, crop);
    }

    /// <summary>
    /// 获取图片的Base64编码
    /// </summary>
    /// <param name="path"></param>
    /// <param name="callbackFuncName"></param>
    /// <returns></returns>
    private static IEnumerator GetPicBase64(string path, Action<string> callbackFuncName)
    {
        // Loads the picked image from path and always invokes the callback, with Base64 data or an
        // empty string on error.
        WWW www = new WWW(path);
        yield return www;
        string result = string.Empty;
        if (string.IsNullOrEmpty(www.error))
        {
            result = Convert.ToBase64String(www.bytes);
        }
        callbackFuncName(result);
    }

    /// <summary>
    /// 获取Mac地址
    /// </summary>
    /// <returns></returns>
    public static string GetMac()
    {
        return AndroidManager.GetMac();
    }

    /// <summary>
    /// 获取uuid 
    /// </summary>
    /// <returns></returns>
    public static string GetUUID()
    {
        // Returns the Unity device identifier directly and does not use IosManager's
        // keychain-backed UUID.
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// 获取网络类型
    /// </summary>
    /// <returns></returns>
    public static string GetNetType()
    {
        return AndroidManager.GetNetType();
    }
    /// <summary>
    /// 获取语言国家代码 如中文zh_CN
    /// </summary>
    /// <returns></returns>
    public static string GetLocalCountry()
    {
        return AndroidManager.GetLocalCountry();
    }
    /// <summary>
    /// 获取运营商
    /// </summary>
    /// <returns></returns>
    public static string GetSimOperatorName()
    {
        return AndroidManager.GetSimOperatorName();
    }
}
