/*
 * Wraps the AppsFlyer tracking plugin in one Unity component that lives across scenes. The
 * instance accessor creates a host object on first use. Start configures the tracker and ties its
 * callbacks to this object's name. Purchase and user-id calls forward to the plugin, and the four
 * callback methods only log what they receive.
 */
using UnityEngine;
using System.Collections.Generic;

public class AppsFlyerManager : MonoBehaviour
{	
	public static AppsFlyerManager instance
	{
		get
		{
			// When no instance exists, a named host object is created. Start later sets _instance
			// to this component, so a copy placed in a scene takes over once its Start runs.
			if (_instance == null )
			{

				GameObject g = new GameObject();
				g.name = "AppsFlyerManager";
				_instance = g.AddComponent<AppsFlyerManager>();
			}
			return _instance;
		}
	}
	private bool tokenSent = false;
	private static AppsFlyerManager _instance;
	private const string APPSFLYER_KEY = "YOUR_APPSFLYER_DEV_KEY";
	private const string FIREBASE_SENDER_ID = "YOUR_FIREBASE_SENDER_ID";

	public void Init()
	{
	}

	void Start () 
	{
		_instance = this;
		// Keeps this object alive through scene loads so plugin callbacks still find it.
		GameObject.DontDestroyOnLoad(this);
		AppsFlyer.setIsDebug (true);
		AppsFlyer.init (APPSFLYER_KEY);
        AppsFlyer.setAppID(Application.bundleIdentifier);
		// The object's name is passed so conversion results come back to didReceiveConversionData
		// or its error counterpart below.
		AppsFlyer.loadConversionData (gameObject.name);
		AppsFlyer.enableUninstallTracking (FIREBASE_SENDER_ID);
	}
	
	void Update () 
	{
	
	}

	public void SetUserID (string userID)
	{
		AppsFlyer.setCustomerUserID (userID); 
	}

	public void Purchase(float revenue, string contentType,string contentID,string currency)
	{
		Dictionary<string,string> parameters = new Dictionary<string,string>();
		// float.ToString follows the current culture, so the revenue text format depends on the
		// device locale.
		parameters.Add ("af_revenue",revenue.ToString());
		parameters.Add ("af_content_type",contentType);
		parameters.Add ("af_content_id",contentID);
		parameters.Add ("af_currency",currency);
		AppsFlyer.trackRichEvent ("af_purchase",parameters);
	}

	public void didReceiveConversionData (string conversionData)
	{
		Log.D (ELogTag.UnityLog, "AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
	}
	public void didReceiveConversionDataWithError (string error)
	{
		Log.D (ELogTag.UnityLog, "AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
	}
	
	public void onAppOpenAttribution (string validateResult)
	{
		Log.D (ELogTag.UnityLog, "AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
	}

	public void onAppOpenAttributionFailure (string error)
	{
		Log.D (ELogTag.UnityLog, "AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
	}
}
