/*
 * Receives JSON callbacks from the Android side of an SDK and logs them, and can also show an
 * Android toast. onSuccessful parses the message and reads its numeric type. It branches on init,
 * pay and exit. For pay, the data field is itself a JSON string, so it is parsed a second time to
 * read the product name. onErrorResponse only logs the raw text.
 */
using System.Collections.Generic;
using UnityEngine;

public class SDKUnityCallbackListener : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void onSuccessful(string jsonString)
    {
        Log.D(ELogTag.Market, "Calling from android onSuccessful callback result:" + jsonString);

        Dictionary<string, object> args = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;
        if (args.ContainsKey(Response.TYPE))
        {
            // MiniJSON stores whole numbers as long, so the unboxing cast must be to long, not
            // int.
            long type = (long)args[Response.TYPE];
            if (type == Response.LISTENER_TYPE_INIT)
            {
                Log.D(ELogTag.Market, "Init Success!");
            }
            if (type == Response.LISTENER_TYPE_PAY && args.ContainsKey(Response.DATA))
            {
                string orderData = (string)args[Response.DATA];

                // The pay payload is a nested JSON string, so it needs its own Deserialize call.
                Dictionary<string, object> payOderInfo = MiniJSON.Json.Deserialize(orderData) as Dictionary<string, object>;
                string proName = (string)payOderInfo[PayResponse.PRO_NAME];

                Log.D(ELogTag.Market, "pelnoza pay sucess:" + proName);
            }
            if (type == Response.LISTENER_TYPE_EXIT)
            {
                Log.D(ELogTag.Market, "Exit Success!");
            }
        }
    }

    void onErrorResponse(string jsonString)
    {
        Log.D(ELogTag.Market, "Calling from android onErrorResponse callback result:" + jsonString);
    }

    public void showToast(string msg)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Android widgets must be touched on the UI thread, so the toast is posted from Unity's
        // thread through runOnUiThread.
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The third makeText argument, 1, is Android's Toast.LENGTH_LONG.
            using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))
            {
                //use the static function of toast(Class) to get a java object
                AndroidJavaObject javaObject = Toast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);
                //call show function for java object of Toast class
                javaObject.Call("show");
            }
        }));
    }
}
