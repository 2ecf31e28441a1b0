// Stands in for the AppsFlyer Unity SDK (global static class AppsFlyer): attribution and event
// tracking. Nothing leaves the process; in debug mode events are written to the console.
using System.Collections.Generic;

public static class AppsFlyer
{
	static bool isDebug;

	public static void setIsDebug(bool shouldEnable)
	{
		isDebug = shouldEnable;
	}

	public static void init(string key)
	{
	}

	public static void setAppID(string appleAppId)
	{
	}

	public static void loadConversionData(string callbackObject)
	{
	}

	public static void enableUninstallTracking(string senderId)
	{
	}

	public static void setCustomerUserID(string id)
	{
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		if (isDebug)
		{
			System.Console.WriteLine("[AppsFlyer] " + eventName + " " + MiniJSON.Json.Serialize(eventValues));
		}
	}
}
