using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using System.Collections;

/// <summary>
/// Pairs a timer callback with the start time it is measured from.
/// </summary>
public class HttpTimeOut
{
    public OnTimerDelegate func;
    public float startTime;
    public HttpTimeOut(OnTimerDelegate _func, float _startTime)
    {
        func = _func;
        startTime = _startTime;
    }
}
public class HttpHelper
{
    public delegate void HttpJsonResponseHandle(string result, Dictionary<string, object> rsp);
    public delegate void HttpJsonResponseStringHandle(string result, string rspStr);

    public HttpHelper()
    {
    }

    public static void RequestSend(string url, IDictionary<string, object> jsonData, HttpJsonResponseHandle responseHandle, bool IsBackUpByString = false, HttpJsonResponseStringHandle reponseHandleStr = null)
    {
        // This writes into the caller's dictionary, overwriting any existing "version" entry.
        jsonData["version"] = GameConfig.NumberVersion;
        string data = MiniJSON.Json.Serialize(jsonData);
        if (data != null)
        {
            Log.D(ELogTag.NetMsg, "发送 Http url:" + url + "===Post:" + data);
            data = utils.se.orange.com.XXTea.Encrypt(data);
            // The coroutine runs over later frames, so responseHandle fires after this method has
            // returned. IsBackUpByString selects the string handler instead of the dictionary
            // handler.
            CoroutineManager.Instance.StartCoroutine(SendRequest(url, "req=" + data,
                                     responseHandle, null, IsBackUpByString, reponseHandleStr));
        }
    }

    private static IEnumerator SendRequest(string url, string para, HttpJsonResponseHandle responseHandle, Dictionary<string, string> cookies, bool IsBackUpByString = false, HttpJsonResponseStringHandle reponseHandleStr = null)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        // In a form-style body a literal "+" is read as a space, so it is escaped to arrive
        // unchanged.
        para = para.Replace("+", "%2B");
        Log.D(ELogTag.HttpReq, string.Format("Http url:{0} para{1}", url, para));
        Dictionary<string, string> postHeader = GetCookieRequestHeader(cookies);
        postHeader.Add("Method", "POST");
        postHeader.Add("Referer", url);
        postHeader.Add("Content-Type", "application/json; charset=UTF-8");
        postHeader.Add("Content-Length", para.Length.ToString());
        // Passing bytes makes WWW issue a POST with the UTF-8 body.
        WWW request = new WWW(url,encoding.GetBytes(para));
        yield return request;
    
        if (IsBackUpByString)
        {
            DealWWWResultFoString(request, reponseHandleStr);
        }else{
            DealWWWResult(request, responseHandle);
        }
    }

    /// <summary>
    /// Photo replies are not decrypted, unlike RequestSend replies.
    /// </summary>
    public static void UploadPhoto(string url, byte[] bytes, HttpJsonResponseHandle responseHandle)
    {
        Log.D(ELogTag.NetMsg, "UploadPhoto url :" + url);
        CoroutineManager.Instance.StartCoroutine(
            StartUploadPhoto(url, bytes, responseHandle));
    }

    private static IEnumerator StartUploadPhoto(string url, byte[] bytes, HttpJsonResponseHandle responseHandle)
    {
        WWWForm form = new WWWForm();
        // Sends the bytes as a multipart field "upload" with a fixed PNG file name and type.
        form.AddBinaryData("upload", bytes, "name.png", "image/png");
        WWW www = new WWW(url, form);
        yield return www;
        DealWWWResult(www, responseHandle, false);
    }

    /// <summary>
    /// On a transport error the handler gets (null, {"errormsg": error}). Otherwise it gets the
    /// parsed dictionary, which may be null.
    /// </summary>
    private static void DealWWWResult(WWW www, HttpJsonResponseHandle responseHandle, bool encrypt = true)
    {
        Dictionary<string, object> dict = null;
        if (www.error != null)
        {
            Log.W(ELogTag.HttpReq, "HTTP错误=======" + www.error);
            if (responseHandle != null)
            {
                dict = new Dictionary<string, object>();
                dict.Add("errormsg",www.error);
                responseHandle(null, dict);
            }
        }
        else
        {
            UTF8Encoding encoding = new UTF8Encoding();
            string orign = encoding.GetString(www.bytes);
            if (encrypt)
            {
                try
                {
                    // If decryption throws, orign keeps the raw undecrypted text and JSON parsing
                    // is still tried on it.
                    orign = utils.se.orange.com.XXTea.Decrypt(orign);
                    Log.D(ELogTag.HttpReq, "接收Http decode : " + orign);
                }
                catch (Exception ex)
                {
                    Log.D(ELogTag.HttpReq, "接收Http 解密出错 : " + www.text);
                    BuglyAgent.ReportException(ex,www.text);
                }
            }
            else
            {
                Log.D(ELogTag.HttpReq, "接收Http origin : " + orign);
            }
            if (!string.IsNullOrEmpty(orign))
            {
                dict = MiniJSON.Json.Deserialize(orign) as Dictionary<string, object>;
            }
            string retCode = null;
            if(dict != null)
            {
                // A missing "code" counts as success. {"code":1} gives "success". {"code":0}
                // leaves retCode null, but the dictionary is still passed on.
                if (dict.ContainsKey("code") && Convert.ToInt32(dict["code"]) != 1)
                {
                    Log.D(ELogTag.HttpReq, "httpResError : result error code " + dict["code"]);
                }
                else
                {
                    retCode = "success";
                }
            }else{
                Log.W(ELogTag.HttpReq,"httpResError : content is null");
            }
            if (responseHandle != null)
            {
                
                responseHandle(retCode, dict);
            }
        }
        www.Dispose();
    }

    /// <summary>
    /// Works like DealWWWResult, but passes the decrypted text, or the error text, instead of a
    /// dictionary. retCode is "success" whenever there is no transport error, even if the body is
    /// empty.
    /// </summary>
    private static void DealWWWResultFoString(WWW www, HttpJsonResponseStringHandle responseHandle, bool encrypt = true)
    {
        string dict = null;
        if (www.error != null)
        {
            Log.W(ELogTag.HttpReq, "HTTP错误=======" + www.error);
            if (responseHandle != null)
            {
                dict = www.error;
                responseHandle(null, dict);
            }
        }
        else
        {
            UTF8Encoding encoding = new UTF8Encoding();
            string orign = encoding.GetString(www.bytes);
            if (encrypt)
            {
                {
                    orign = utils.se.orange.com.XXTea.Decrypt(orign);
                    Log.D(ELogTag.HttpReq, "接收Http decode : " + orign);
                }
            }
            else
            {
                Log.D(ELogTag.HttpReq, "接收Http origin : " + orign);
            }
            if (!string.IsNullOrEmpty(orign))
            {
                dict = orign;
            }
            string retCode = null;
            retCode = "success";
            if (responseHandle != null)
            {

                responseHandle(retCode, dict);
            }
        }
        www.Dispose();
    }

    /// <summary>
    /// A null cookie map gives an empty, mutable dictionary, so SendRequest can still add headers
    /// to it. For example, {a:"1", b:"2"} gives Cookie "a=1; b=2", with each value URL-escaped.
    /// </summary>
    public static Dictionary<string, string> GetCookieRequestHeader(Dictionary<string, string> cookies)
    {
        if (cookies == null)
        {
            return new Dictionary<string,string>();
        }
        StringBuilder builder = new StringBuilder();
        foreach (KeyValuePair<string, string> current in cookies)
        {
            // Adds the separator only between pairs, so there is no leading "; ".
            if (builder.Length > 0)
            {
                builder.Append("; ");
            }
            builder.Append(current.Key).Append('=').Append(WWW.EscapeURL(current.Value));
        }
        return new Dictionary<string, string> { { "Cookie", builder.ToString() } };
    }
}
