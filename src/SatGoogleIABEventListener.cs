/*
 * Forwards GoogleIABManager's static billing events to the SatIABManager on the same GameObject
 * while this component is enabled. Inventory, purchase and consume results each map to a complete
 * or failure call on the manager. Inventory results are routed to restore or to product loading
 * depending on SatIABManager.IsRestore.
 */
using System.Collections.Generic;
using UnityEngine;
using SolriLio;

/// <summary>
/// Placed beside SatIABManager: passes the store's billing results on to it while enabled.
/// </summary>
public class SatGoogleIABEventListener : MonoBehaviour
{
	private SatIABManager mIABManager;

	void OnEnable()
	{
		// Looked up before subscribing, so the manager is in place before any handler can run.
		mIABManager = GetComponent<SatIABManager>();

		GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceeded;
		GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailed;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent += PurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent += ConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent += ConsumePurchaseFailed;
	}

	void OnDisable()
	{
		// These are static events, so each handler must be removed here. Otherwise a disabled or
		// destroyed component would still receive callbacks.
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceeded;
		GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailed;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= PurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent -= ConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent -= ConsumePurchaseFailed;
	}

	/// <summary>
	/// Inventory is asked for both to list the products and to restore purchases; the manager's
	/// restore flag tells which.
	/// </summary>
	void QueryInventorySucceeded(List<GooglePurchase> _purchases, List<GoogleSkuInfo> _skus)
	{
		if (SatIABManager.IsRestore)
		{
			// A restore passes the owned purchases along with the SKU details. A product listing
			// passes only the SKUs.
			mIABManager._Set_Android_Restore(_purchases, _skus);
		}
		else
		{
			mIABManager._Set_Android_ProductData(_skus);
		}
	}

	void QueryInventoryFailed(string _error)
	{
		Debug.Log("queryInventoryFailed : " + _error);
		if (SatIABManager.IsRestore)
		{
			mIABManager.FailureRestore();
		}
		else
		{
			mIABManager.FailureLoadProductData();
		}
	}

	void PurchaseSucceeded(GooglePurchase _purchase)
	{
		// The purchase details are not forwarded. The manager is only told that the purchase
		// succeeded.
		mIABManager.CompletePurchase();
	}

	void PurchaseFailed(string _error, int _response)
	{
		Debug.Log("purchaseFailed : " + _error + " (" + _response + ")");
		mIABManager.FailurePurchase();
	}

	void ConsumePurchaseSucceeded(GooglePurchase _purchase)
	{
		mIABManager.CompleteUnitConsume();
	}

	void ConsumePurchaseFailed(string _error)
	{
		Debug.Log("consumePurchaseFailed : " + _error);
		mIABManager.FailureUnitConsume();
	}
}
