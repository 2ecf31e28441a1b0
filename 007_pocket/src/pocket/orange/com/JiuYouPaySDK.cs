/*
 * Wraps the Android payment SDK bridge. Init sends the app ID plus debug and permission flags to
 * SDKUnityCore.init as JSON. Pay sends a JSON order to SDKUnityCore.pay holding the package name,
 * product, notify URL and the caller's order ID. Exit shuts the SDK down. On any platform other
 * than Android, every method returns at once. Pocket3DProjectRoot calls Init from Start and Exit
 * from OnDestroy.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

namespace pocket.orange.com
{
	/// <summary>
	/// SDK例子代码 
	/// </summary>
	public class JiuYouPaySDK : MonoBehaviour {

        private const string JiuYouSDKAppID = "JIUYOU_APP_ID_PLACEHOLDER";
        private const string JiuYouSdkUrl = "http://pay.example/game/game9_callback.php";

		public static void Init()
		{
            Log.D(ELogTag.Market, "Start InitSDK!");
            if (Application.platform != RuntimePlatform.Android) return;
            // Values are object because two flags are booleans, which Json.Serialize writes as
            // JSON true rather than as strings.
            Dictionary<string, object> dic = new Dictionary<string, object>
            {
                {SDKUnityProtocolKeys.APP_ID, JiuYouSDKAppID},
                {SDKUnityProtocolKeys.DEBUG_MODE, true},
                {SDKUnityProtocolKeys.CHECKED_PERMISSION_M, true}
            };
                
            string param = Json.Serialize(dic);
            SDKUnityCore.init( param );
		}

		public static void Exit()
		{
            Log.D(ELogTag.Market, "Exit!");
		    if (Application.platform != RuntimePlatform.Android) return;
			SDKUnityCore.exitSDK();
		}

		public static void Pay(string productId, string order_id)
        {
            if (Application.platform != RuntimePlatform.Android) return;
            // A string-valued map is enough here because every payment field is text.
            Dictionary<string, string> pay_param = new Dictionary<string, string>();
		    pay_param.Add(SDKUnityProtocolKeys.APP_NAME, Application.bundleIdentifier);
            Log.D(ELogTag.Market, "appname:" + Application.bundleIdentifier);
			pay_param.Add(SDKUnityProtocolKeys.PRODUCT_ID, productId);
			pay_param.Add(SDKUnityProtocolKeys.NOTIFY_URL, JiuYouSdkUrl);
            pay_param.Add(SDKUnityProtocolKeys.CP_ORDER_ID, order_id);
			// For example, Pay("gold_100", "A1") produces one JSON object with these four keys,
			// and that string is all SDKUnityCore.pay receives.
			string param = Json.Serialize(pay_param);
            
			SDKUnityCore.pay(param);
		}

	}
}
