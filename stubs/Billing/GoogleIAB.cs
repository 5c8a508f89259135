// Stand-in for the store's in-app billing plugin (GoogleIAB with its result events in
// GoogleIABManager, GoogleSkuInfo, GooglePurchase). There is no store here: it lists the products
// the host registers and answers unpaid, so nothing is owned and a purchase fails. Only a test's
// own MarkOwned call makes a product owned (as if it had been paid for).
// Every request's result event is raised synchronously, before the request call returns.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleSkuInfo
{
	public string title { get; private set; }
	public string price { get; private set; }
	public string productId { get; private set; }

	public GoogleSkuInfo(string _productId, string _title, string _price)
	{
		productId = _productId;
		title = _title;
		price = _price;
	}
}

public class GooglePurchase
{
	public string productId { get; private set; }

	public GooglePurchase(string _productId)
	{
		productId = _productId;
	}
}

public static class GoogleIABManager
{
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> _purchases, List<GoogleSkuInfo> _skus) { queryInventorySucceededEvent?.Invoke(_purchases, _skus); }
	internal static void RaiseQueryInventoryFailed(string _error) { queryInventoryFailedEvent?.Invoke(_error); }
	internal static void RaisePurchaseSucceeded(GooglePurchase _purchase) { purchaseSucceededEvent?.Invoke(_purchase); }
	internal static void RaisePurchaseFailed(string _error, int _response) { purchaseFailedEvent?.Invoke(_error, _response); }
	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase _purchase) { consumePurchaseSucceededEvent?.Invoke(_purchase); }
	internal static void RaiseConsumePurchaseFailed(string _error) { consumePurchaseFailedEvent?.Invoke(_error); }
}

public static class GoogleIAB
{
	// The store's response codes used here.
	public const int RESPONSE_USER_CANCELED = 1;
	public const int RESPONSE_BILLING_UNAVAILABLE = 3;
	public const int RESPONSE_ITEM_UNAVAILABLE = 4;

	private static List<GoogleSkuInfo> mProducts = new List<GoogleSkuInfo>();
	private static HashSet<string> mOwned = new HashSet<string>();
	private static bool mBound;
	private const string NOT_BOUND = "Billing service is not bound";

	// Host-facing: a product the store lists (registering an id again replaces it).
	public static void RegisterProduct(string _id, string _title, string _price)
	{
		mProducts.RemoveAll(p => p.productId == _id);
		mProducts.Add(new GoogleSkuInfo(_id, _title, _price));
	}

	// TEST-ONLY: marks a registered product as bought and paid for, so the store reports it owned
	// and its purchase succeeds. Nothing in the game, the stand-ins or the player calls this.
	public static void MarkOwned(string _id)
	{
		mOwned.Add(_id);
	}

	// Host-facing: forgets every registered product and owned mark.
	public static void Reset()
	{
		mProducts.Clear();
		mOwned.Clear();
	}

	// Binds to the store service; requests made while it is not bound fail.
	public static void init(string _publicKey)
	{
		mBound = true;
	}

	public static void unbindService()
	{
		mBound = false;
	}

	// Lists the asked-for products the store knows, and the purchases owned among them.
	public static void queryInventory(string[] _skus)
	{
		if (!mBound)
		{
			GoogleIABManager.RaiseQueryInventoryFailed(NOT_BOUND);
			return;
		}
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> skus = new List<GoogleSkuInfo>();
		foreach (string id in _skus)
		{
			GoogleSkuInfo sku = Find(id);
			if (sku == null)
			{
				continue;
			}
			skus.Add(sku);
			if (mOwned.Contains(id))
			{
				purchases.Add(new GooglePurchase(id));
			}
		}
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skus);
	}

	// Unpaid: only an owned-marked product's purchase goes through.
	public static void purchaseProduct(string _sku)
	{
		if (!mBound)
		{
			EngineHost.Print("[Billing] purchase " + _sku + " failed: billing unavailable");
			GoogleIABManager.RaisePurchaseFailed(NOT_BOUND, RESPONSE_BILLING_UNAVAILABLE);
		}
		else if (Find(_sku) == null)
		{
			EngineHost.Print("[Billing] purchase " + _sku + " failed: item unavailable");
			GoogleIABManager.RaisePurchaseFailed("Item unavailable: " + _sku, RESPONSE_ITEM_UNAVAILABLE);
		}
		else if (!mOwned.Contains(_sku))
		{
			EngineHost.Print("[Billing] purchase " + _sku + " failed: not paid");
			GoogleIABManager.RaisePurchaseFailed("Payment not completed: " + _sku, RESPONSE_USER_CANCELED);
		}
		else
		{
			EngineHost.Print("[Billing] purchase " + _sku + " succeeded");
			GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase(_sku));
		}
	}

	// Consuming an owned product gives it up, so it is no longer owned.
	public static void consumeProduct(string _sku)
	{
		if (!mBound)
		{
			EngineHost.Print("[Billing] consume " + _sku + " failed: billing unavailable");
			GoogleIABManager.RaiseConsumePurchaseFailed(NOT_BOUND);
		}
		else if (mOwned.Remove(_sku))
		{
			EngineHost.Print("[Billing] consumed " + _sku);
			GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase(_sku));
		}
		else
		{
			EngineHost.Print("[Billing] consume " + _sku + " failed: not owned");
			GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + _sku);
		}
	}

	private static GoogleSkuInfo Find(string _id)
	{
		foreach (GoogleSkuInfo sku in mProducts)
		{
			if (sku.productId == _id)
			{
				return sku;
			}
		}
		return null;
	}
}
