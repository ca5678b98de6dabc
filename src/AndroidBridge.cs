/*
 * Wraps calls into the current Android activity for in-app purchases and routes the activity's
 * replies back into Unity. Each public call attaches the thread to the JNI and fetches the
 * UnityPlayer's currentActivity. It then invokes the Java method of the same name, or returns
 * false or does nothing when no activity is found. Start hands the activity this object's name and
 * a handler method so it can message back. Replies arrive as JSON and raise OnPurchasesChanged,
 * after which listeners requery the purchase state.
 */
using UnityEngine;
using System;

public class AndroidBridge : Singleton<AndroidBridge>
{
	// PUBLIC:
	public event Action OnPurchasesChanged;

	public void ShowPromoButton()
	{
	}

	public void HidePromoButton()
	{
		// JNI calls need the calling thread attached to the Java VM, so every method here starts
		// with this step.
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			activity.Call("HidePromoButton");
		}
	}

	public bool IsProductPurchased(string _productId)
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			return activity.Call<bool>("IsProductPurchased", _productId);
		}
		return false;
	}

	public bool IsAllProductsPurchased()
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			return activity.Call<bool>("IsAllProductsPurchased");
		}
		return false;
	}

	public void PurchaseProduct(string _productId)
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			activity.Call("PurchaseProduct", _productId);
		}
	}

	public void RestorePurchases()
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			activity.Call("RestorePurchases");
		}
	}

	// PRIVATE:
	private void Start()
	{
		SetNativeEventCallback();
	}

	private void SetNativeEventCallback()
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaObject activity = GetUnityPlayerActivity();
		if (activity != null)
		{
			// OnNativeEvent is private and nothing in C# calls it, so it is reached only by this
			// name pair; renaming the game object or the method breaks the route back.
			activity.Call("SetUnitySendMessageData", new string[] { this.gameObject.name, "OnNativeEvent" });
		}
	}

	private AndroidJavaObject GetUnityPlayerActivity()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		if (unityPlayer == null)
		{
			return null;
		}

		return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}

	private void OnNativeEvent(string json)
	{
		Debug.Log("[AndroidBridge::OnNativeEvent] json: " + json);
		JSONObject data = new JSONObject(json);
		string e = null;
		// Only a message with an "event" field raises OnPurchasesChanged, whether the name is one
		// of the two handled here or any other.
		if (data.GetField(ref e, "event"))
		{
			if (e == "purchases_loaded")
			{
			}
			else if (e == "purchase_result")
			{
				bool success = false;
				string productId = null;
				string message = null;
				data.GetField(ref success, "success");
				data.GetField(ref productId, "product_id");
				data.GetField(ref message, "message");
			}

			if (OnPurchasesChanged != null)
			{
				OnPurchasesChanged();
			}
		}
	}
}
