// Stand-in for the device side: the Java billing activity; every purchase comes back unpaid unless a test approved it.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class UnityPurchaseActivity
{
	public static UnityPurchaseActivity sInstance = new UnityPurchaseActivity();

	const string Target = "ST_PurchaseManager";
	static readonly HashSet<string> approved = new HashSet<string>();

	// Host/test only: the next purchase of this product is paid.
	public static void TestApprove(string productId) { approved.Add(productId); Debug.Log("[device] billing: test approves " + productId); }
	internal static void ResetState() { approved.Clear(); }

	public void SetPayload(int payload) { Debug.Log("[device] billing: payload " + payload); }
	public bool CheckBillingSupported_InApp() { Debug.Log("[device] billing: supported"); return true; }
	public bool ClearProducts() { Debug.Log("[device] billing: products cleared"); return true; }
	public bool RegisterProduct_InApp(string productId, bool consumable) { Debug.Log("[device] billing: product " + productId + (consumable ? " (consumable)" : "")); return true; }

	/// <summary>
	/// No purchase dialog is shown: the result depends only on an earlier TestApprove of this
	/// product, and any other request is reported as user-cancelled, where real billing asks the
	/// user.
	/// </summary>
	public bool RequestPurchase_InApp(string productId, string payload)
	{
		bool paid = approved.Remove(productId);
		Debug.Log("[device] billing: purchase of " + productId + (paid ? " paid" : " not paid"));
		Send("OnRequestPurchaseResponse", new Dictionary<string, object> { { "ProductID", productId }, { "ResponseCode", paid ? "RESULT_OK" : "RESULT_USER_CANCELED" } });
		if (paid) Send("OnPurchaseStateChange", new Dictionary<string, object> { { "PurchaseState", "PURCHASED" }, { "ProductID", productId }, { "DeveloperPayload", payload } });
		return true;
	}

	public bool QueryInventory()
	{
		Debug.Log("[device] billing: inventory queried, nothing owned");
		UnityPlayer.UnitySendMessage(Target, "OnQueryInventoryFinished", "");
		return true;
	}

	static void Send(string method, Dictionary<string, object> values) { UnityPlayer.UnitySendMessage(Target, method, JsonSerializer.Serialize(values)); }
}
