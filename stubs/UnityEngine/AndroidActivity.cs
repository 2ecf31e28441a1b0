// Stands in for the game's Android activity (UnityPlayer's "currentActivity"), which is the Checkout
// (Google Play) billing service: InitPay answers "init" ok to the object path and method it is given,
// and PayCheckout answers there a purchase that is not paid, with its message, unless a test's own
// call has set PayAnswerPaid. The answers are JSON texts sent by SendMessage, as UnitySendMessage
// delivers them. Any other call does nothing and gives the default value.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity Current = new AndroidActivity();

		/// <summary>Set only by a test's own call: the next Checkout purchases are answered as paid.</summary>
		public static bool PayAnswerPaid;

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
		}

		void Checkout(Dictionary<string, object> answer)
		{
			GameObject target = GameObject.Find(m_checkoutObject);
			if (target != null)
			{
				target.SendMessage(m_checkoutMethod, JsonSerializer.Serialize(answer));
			}
		}
	}
}
