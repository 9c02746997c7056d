// Stand-in for Prime31's Google billing plug-in (GoogleIAB, GoogleIABManager) and for the game's
// in-app product list (IntegerInApps). No store is reached: answers come on a later frame through
// GoogleIABManager's events, as the store's would. It answers unpaid: a purchase fails and an
// inventory lists no purchase, unless a test's own call sets GoogleIAB.approve; then a purchase
// succeeds and later inventories list it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo { }

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void Purchased(string sku, bool paid)
		{
			if (paid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
			else purchaseFailedEvent?.Invoke("unpaid: " + sku);
		}

		internal static void Inventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }
	}

	public static class GoogleIAB
	{
		// Set only by a test's own call.
		public static bool approve;
		// What was asked of the store, in order.
		public static readonly List<string> requests = new List<string>();
		static readonly List<string> owned = new List<string>();

		public static void purchaseProduct(string sku)
		{
			requests.Add("purchaseProduct " + sku);
			bool paid = approve;
			Host.Later(() =>
			{
				if (paid) owned.Add(sku);
				GoogleIABManager.Purchased(sku, paid);
			});
		}

		public static void queryInventory(string[] skus)
		{
			requests.Add("queryInventory");
			var purchases = owned.ConvertAll(sku => new GooglePurchase { productId = sku });
			var infos = new List<GoogleSkuInfo>(Array.ConvertAll(skus, sku => new GoogleSkuInfo()));
			Host.Later(() => GoogleIABManager.Inventory(purchases, infos));
		}

		internal static void Clear()
		{
			approve = false;
			requests.Clear();
			owned.Clear();
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}

// The products that the store page names: no ads first, all vehicles second.
public class IntegerInApps
{
	public static readonly IntegerInApps Instance = new IntegerInApps();
	public readonly string[] allSkus = { "com.galvidor.crazycitytaxi.noads", "com.galvidor.crazycitytaxi.unlockallcars" };
}
