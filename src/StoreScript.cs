using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Bridges GoogleIAB billing callbacks to C# events. Listeners receive the product id of each owned
/// or bought item.
/// </summary>
public class StoreScript : MonoBehaviour
{
	
	// event
	public event Action<string> OnSuccessfullPurchase_Event;
	public event Action<string> OnSuccessfullRestore_Event;
	public event Action<string> OnPurchaseFailed_Event;	
	
	
	#region CONSTRUCTORS
	private Hashtable table;
	private bool showUnlockAllButton=false;
	private bool enableGUI=true;
	#endregion CONSTRUCTORS
	
	#region MONOBEHAVIOUR

	void OnEnable()
	{
		GoogleIAB.init(AGameUtils.INAPP_ID);
		// This subscription list must match the one in OnDisable, so that re-enabling the
		// component never registers a handler twice.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void Start () 
	{
		// Inventory results are matched against this table, so it must exist before the query
		// callback arrives.
		table = new Hashtable();
		
		// Only the key is used: inventory matching checks keys with Contains.
		table.Add( GameConstants.inAppStringForRemoveAds, -1 );
	
		// Some products to check inventory for as well. This can be a very long list.
		string[] skus = { GameConstants.inAppStringForRemoveAds };
		// The result arrives later through queryInventorySucceededEvent or
		// queryInventoryFailedEvent, not as a return value.
		GoogleIAB.queryInventory( skus );
	}
	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	#endregion MONOBEHAVIOUR



	
	#region GoogleIABGUI
	/// <summary>
	/// billing supported event
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log( " *** billingSupportedEvent" );
	}
	
	/// <summary>
	/// billing not supported event
	/// </summary>
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( " *** billingNotSupportedEvent  " + error );
	}
	
	/// <summary>
	/// query inventory succeeded event
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
	
		Debug.Log( "  ***  queryInventorySucceededEvent. total purchases: " + purchases.Count + ", total skus: " + skus.Count  );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
	
	
		// An owned remove-ads purchase raises OnSuccessfullPurchase_Event here and again in the
		// next loop, so listeners must accept repeated calls for one product id.
		for( int i = 0; i < purchases.Count; ++i )
		{
			
			// Both checks must hold, so owned purchases of any other product are ignored.
			if ( table.Contains( purchases[i].productId ) && (purchases[i].productId == GameConstants.inAppStringForRemoveAds))
			{
				if (OnSuccessfullPurchase_Event != null) 
				{
					OnSuccessfullPurchase_Event(purchases[i].productId);	
				}
			
				Debug.Log( "#####  queryInventorySucceededEvent():  Test Purchase Consumed");
				break;
			}
			
		}
		
		
		for( int i = 0; i < purchases.Count; ++i )
		{
			if ( table.Contains( purchases[i].productId ) && (purchases[i].productId == GameConstants.inAppStringForRemoveAds))
			{
				
				if (OnSuccessfullPurchase_Event != null) 
				{
					OnSuccessfullPurchase_Event(purchases[i].productId);	
				}

			}
			
		}
	}
	
	/// <summary>
	/// query inventory failed event
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( " *** queryInventoryFailedEvent  " + error );
	}
	
	/// <summary>
	/// purchase completed awaiting verification event. If your are on Android and
	/// have enabled security then you will receive this message and have a
	/// couple of seconds to only call consumeProduct if the purchase is legit.
	/// If you are not using the security checks then this event will never fire
	/// since there is no delay between completion and verification
	/// </summary>
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( " *** purchaseCompleteAwaitingVerificationEvent. purchaseData  " + purchaseData + ", signature  " + signature );
	}
	
	/// <summary>
	/// purchase succeeded event
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***---- purchaseSucceededEvent  " + purchase );		
		// The static test product notifies listeners without the table or remove-ads checks.
		if (purchase.productId == "android.test.purchased") // Test Purchase
		{
			if (OnSuccessfullPurchase_Event != null) 
			{
				OnSuccessfullPurchase_Event(purchase.productId);	
			}
		}
		else
		{
			
			// Real purchases notify listeners only for the remove-ads product.
			if (OnSuccessfullPurchase_Event != null && (purchase.productId == GameConstants.inAppStringForRemoveAds)) 
			{
				OnSuccessfullPurchase_Event(purchase.productId);	
			}
		}
	}
	
	/// <summary>
	/// purchase failed event
	/// </summary>
	void purchaseFailedEvent( string error )
	{
		
		Debug.Log( " *** purchaseFailedEvent  " + error );
	}

	/// <summary>
	/// consume purchase succeeded event
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***----- consumePurchaseSucceededEvent  " + purchase );	
		
		// Any consumed product notifies listeners, with no product id filter.
		if (OnSuccessfullPurchase_Event != null) 
		{
			OnSuccessfullPurchase_Event(purchase.productId);	
		}
	}
	
	/// <summary>
	/// consume purchase failed event
	/// </summary>
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( " *** consumePurchaseFailedEvent  " + error );
	}
	#endregion GoogleIABGUI

	#region StoreFuntion

	public void PurchaseProduct(string sku)
	{
	
		// Success or failure comes back through the subscribed handlers.
		GoogleIAB.purchaseProduct( sku);

	}
	
	public void RestoreProducts()
	{
	}

	private void UnlockAll()
	{
		
	}
	
	#endregion StoreFuntion
	
	
	public bool isInternetConnected()
	{
		// This reports only the available network route, so a true result can still precede a
		// failed request.
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork );
	}
	
	
}
