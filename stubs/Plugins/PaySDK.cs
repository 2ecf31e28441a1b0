// Stands in for the JiuYou pay SDK core (SDKUnityCore, Response, PayResponse; global namespace).
// The native side answers by UnitySendMessage to the object "SDKUnityCallbackListener" with a JSON
// text: {"type":LISTENER_TYPE_..., "data":...}. A pay request answers "not paid" (onErrorResponse)
// unless a test's own call has set PayAnswerPaid. The request is the JSON of SDKUnityProtocolKeys
// ("product_id", "cp_order_id").
using System.Collections.Generic;
using UnityEngine;

public static class Response
{
	public const string TYPE = "type";
	public const string DATA = "data";
	public const int LISTENER_TYPE_INIT = 1;
	public const int LISTENER_TYPE_PAY = 2;
	public const int LISTENER_TYPE_EXIT = 3;
}

public static class PayResponse
{
	public const string PRO_NAME = "pro_name";
}

public static class SDKUnityCore
{
	const string ListenerObject = "SDKUnityCallbackListener";
	const string Message = "msg";

	/// <summary>Set only by a test's own call: the next pay requests are answered as paid.</summary>
	public static bool PayAnswerPaid;

	public static void init(string param)
	{
		Answer("onSuccessful", Response.LISTENER_TYPE_INIT, null);
	}

	public static void exitSDK()
	{
		Answer("onSuccessful", Response.LISTENER_TYPE_EXIT, null);
	}

	public static void pay(string param)
	{
		Dictionary<string, object> request = MiniJSON.Json.Deserialize(param) as Dictionary<string, object>;
		if (!PayAnswerPaid || request == null || !request.ContainsKey("product_id"))
		{
			Answer("onErrorResponse", Response.LISTENER_TYPE_PAY, "not paid");
			return;
		}
		Dictionary<string, object> order = new Dictionary<string, object>();
		order[PayResponse.PRO_NAME] = request["product_id"];
		order["cp_order_id"] = request.ContainsKey("cp_order_id") ? request["cp_order_id"] : null;
		Answer("onSuccessful", Response.LISTENER_TYPE_PAY, MiniJSON.Json.Serialize(order));
	}

	static void Answer(string method, int type, string data)
	{
		Dictionary<string, object> answer = new Dictionary<string, object>();
		answer[Response.TYPE] = type;
		if (data != null)
		{
			answer[method == "onSuccessful" ? Response.DATA : Message] = data;
		}
		GameObject listener = GameObject.Find(ListenerObject);
		if (listener != null)
		{
			listener.SendMessage(method, MiniJSON.Json.Serialize(answer));
		}
	}
}
