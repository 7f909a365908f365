// Stand-in for Prime31's Google Play billing plug-in (a billing service, not rebuilt here). It
// answers unpaid: init reports billing supported, an inventory query reports no purchases and a
// purchase fails. Only a test's own call to answerPaid makes the next purchase of that product
// succeed.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;

	public override string ToString ()
	{
		return productId;
	}
}

public class GoogleSkuInfo
{
}

#pragma warning disable CS0067 // the events this stand-in never raises
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported ()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent ();
	}

	internal static void InventoryQueried ()
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent (new List<GooglePurchase> (), new List<GoogleSkuInfo> ());
	}

	internal static void Purchased (string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent (new GooglePurchase { productId = productId });
	}

	internal static void PurchaseFailed (string productId)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent ("unpaid: " + productId);
	}
}

public static class GoogleIAB
{
	static readonly HashSet<string> paid = new HashSet<string> ();

	/// <summary>
	/// For tests only: the next purchase of this product is answered paid.
	/// </summary>
	public static void answerPaid (string productId)
	{
		paid.Add (productId);
	}

	public static void init (string publicKey)
	{
		GoogleIABManager.BillingSupported ();
	}

	public static void queryInventory (string[] skus)
	{
		GoogleIABManager.InventoryQueried ();
	}

	public static void purchaseProduct (string sku)
	{
		if (paid.Remove (sku))
			GoogleIABManager.Purchased (sku);
		else
			GoogleIABManager.PurchaseFailed (sku);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj)
		{
			UnityEngine.Debug.Log (obj);
		}
	}
}
