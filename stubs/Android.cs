// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject) and for the game's
// Android activity with its store. The store owns nothing: every purchase answers unpaid. Answers go back
// the next frame through the GameObject and method named by SetUnitySendMessageData, as UnitySendMessage does.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}

	public class AndroidJavaObject
	{
		public virtual void Call(string method, params object[] args) { }
		public virtual T Call<T>(string method, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string m_Name;
		public AndroidJavaClass(string className) { m_Name = className; }

		public T GetStatic<T>(string field)
		{
			object value = m_Name == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? com.unity3d.player.UnityPlayer.currentActivity : null;
			return (T)value;
		}
	}
}

namespace com.unity3d.player
{
	using UnityEngine;

	public class UnityPlayer : AndroidJavaObject
	{
		public static readonly UnityPlayer currentActivity = new UnityPlayer();
		static HashSet<string> s_Owned = new HashSet<string>();
		static string s_Receiver, s_Method;

		internal static void Reset()
		{
			s_Owned.Clear();
			s_Receiver = s_Method = null;
		}

		// For tests only: the store then reports the product as owned.
		public static void MarkOwned(string productId) { s_Owned.Add(productId); }

		public override T Call<T>(string method, params object[] args)
		{
			object answer = method == "IsProductPurchased" ? s_Owned.Contains((string)args[0]) : method == "IsAllProductsPurchased" ? (object)false : null;
			return (T)answer;
		}

		public override void Call(string method, params object[] args)
		{
			switch (method)
			{
				case "SetUnitySendMessageData":
					s_Receiver = (string)args[0];
					s_Method = (string)args[1];
					break;
				case "PurchaseProduct":
					Host.Write("[store] purchase " + args[0] + ": not paid");
					Answer(new Dictionary<string, object> { { "event", "purchase_result" }, { "success", false }, { "product_id", args[0] }, { "message", "not paid" } });
					break;
				case "RestorePurchases":
					Host.Write("[store] restore: " + s_Owned.Count + " owned");
					Answer(new Dictionary<string, object> { { "event", "purchases_loaded" } });
					break;
				case "HidePromoButton":
					Host.Write("[store] hide promo button");
					break;
			}
		}

		static void Answer(Dictionary<string, object> message)
		{
			string receiver = s_Receiver, receiverMethod = s_Method, json = JsonSerializer.Serialize(message);
			Host.s_NextFrame.Add(() =>
			{
				GameObject target = receiver == null ? null : GameObject.Find(receiver);
				if (target != null) target.SendMessage(receiverMethod, json);
			});
		}
	}
}
