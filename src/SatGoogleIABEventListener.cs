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
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceeded;
		GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailed;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= PurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent -= ConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent -= ConsumePurchaseFailed;
	}

	/// <summary>
	/// The manager beside this listener; null, and no longer listening, once this listener has
	/// been destroyed without being disabled (the host's world reset).
	/// </summary>
	private SatIABManager Manager()
	{
		if (this == null)
		{
			OnDisable();
			return null;
		}
		return mIABManager;
	}

	/// <summary>
	/// Inventory is asked for both to list the products and to restore purchases; the manager's
	/// restore flag tells which.
	/// </summary>
	void QueryInventorySucceeded(List<GooglePurchase> _purchases, List<GoogleSkuInfo> _skus)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		if (SatIABManager.IsRestore)
		{
			manager._Set_Android_Restore(_purchases, _skus);
		}
		else
		{
			manager._Set_Android_ProductData(_skus);
		}
	}

	void QueryInventoryFailed(string _error)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		Debug.Log("queryInventoryFailed : " + _error);
		if (SatIABManager.IsRestore)
		{
			manager.FailureRestore();
		}
		else
		{
			manager.FailureLoadProductData();
		}
	}

	void PurchaseSucceeded(GooglePurchase _purchase)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		manager.CompletePurchase();
	}

	void PurchaseFailed(string _error, int _response)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		Debug.Log("purchaseFailed : " + _error + " (" + _response + ")");
		manager.FailurePurchase();
	}

	void ConsumePurchaseSucceeded(GooglePurchase _purchase)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		manager.CompleteUnitConsume();
	}

	void ConsumePurchaseFailed(string _error)
	{
		SatIABManager manager = Manager();
		if (manager == null) return;
		Debug.Log("consumePurchaseFailed : " + _error);
		manager.FailureUnitConsume();
	}
}
