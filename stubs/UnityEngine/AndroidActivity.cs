// Stands in for the game's Android activity (UnityPlayer's "currentActivity"), which is the Checkout
// (Google Play) billing service: InitPay answers "init" ok to the object path and method it is given,
// and PayCheckout answers there a purchase that is not paid, with its message, unless a test's own
// call has set PayAnswerPaid. The answers are JSON texts sent by SendMessage, as UnitySendMessage
// delivers them. PayCashcard (a card or wallet number) answers the object path and method it is
// handed with the code NotPaidCode, which is neither paid ("200") nor a cancel ("603"). ShowToast
// writes the toast's text to the game's log. Any other call does nothing and gives the default value.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity Current = new AndroidActivity();

		/// <summary>Set only by a test's own call: the next Checkout purchases are answered as paid.</summary>
		public static bool PayAnswerPaid;

		/// <summary>The card payment's answer: payment required, not paid.</summary>
		public const string NotPaidCode = "402";

		// The Checkout callback: an object path and a method name (InitPay).
		string m_checkoutObject;
		string m_checkoutMethod;

		AndroidActivity() : base("com.unity3d.player.UnityPlayer")
		{
		}

		public override void Call(string methodName, params object[] args)
		{
			if (methodName == "InitPay")
			{
				m_checkoutObject = (string)args[0];
				m_checkoutMethod = (string)args[1];
				Checkout(new Dictionary<string, object> { { "type", "init" }, { "ok", true } });
			}
			else if (methodName == "PayCheckout")
			{
				// (siteMid, mid, price, currency, PayConfid, name, order_id): the product is the pay config id.
				string sku = (string)args[4];
				string order = (string)args[6];
				Dictionary<string, object> answer = new Dictionary<string, object> { { "type", "purchase" }, { "ok", PayAnswerPaid }, { "sku", sku } };
				if (PayAnswerPaid)
				{
					answer["originalJson"] = JsonSerializer.Serialize(new Dictionary<string, object> { { "orderId", order }, { "productId", sku }, { "developerPayload", order } });
					answer["signature"] = string.Empty;
				}
				else
				{
					answer["msg"] = "not paid";
				}
				Checkout(answer);
			}
			else if (methodName == "PayCashcard")
			{
				// (customerId, transactionId, propsName, publisher, cardNo, serialNo, object path, method)
				Send((string)args[6], (string)args[7], NotPaidCode);
			}
			else if (methodName == "ShowToast")
			{
				Debug.Log("Toast: " + args[0]);
			}
		}

		void Checkout(Dictionary<string, object> answer)
		{
			Send(m_checkoutObject, m_checkoutMethod, JsonSerializer.Serialize(answer));
		}

		static void Send(string objectPath, string methodName, string message)
		{
			GameObject target = GameObject.Find(objectPath);
			if (target != null)
			{
				target.SendMessage(methodName, message);
			}
		}
	}
}
