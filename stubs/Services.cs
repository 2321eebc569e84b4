// Stand-ins for the outside services (nothing is bought, shown or posted): Prime31's Google Play billing
// (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo, Prime31.Utils), the ChartBoost ad service
// and the Facebook SDK (FB). Each logs what it did. The store answers every purchase unpaid, unless a
// test's own call lets the next purchase go through. Written for this project from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString () { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId, price;

	public override string ToString () { return "<GoogleSkuInfo> productId: " + productId + ", price: " + price; }
}

public class GoogleIAB
{
	// The price the store answers for each id; ids not listed cost the default.
	public static Dictionary<string, string> prices = new Dictionary<string, string> ();
	public static string defaultPrice = "$0.99";
	static bool nextPurchasePaid;

	public static void init (string publicKey)
	{
		Debug.Log ("GoogleIAB: billing supported");
		if (GoogleIABManager.billingSupportedEvent != null)
			GoogleIABManager.billingSupportedEvent ();
	}

	public static void queryInventory (string[] skus)
	{
		List<GoogleSkuInfo> found = skus.Select (id => new GoogleSkuInfo { productId = id, price = prices.ContainsKey (id) ? prices [id] : defaultPrice }).ToList ();
		if (GoogleIABManager.queryInventorySucceededEvent != null)
			GoogleIABManager.queryInventorySucceededEvent (new List<GooglePurchase> (), found);
	}

	public static void purchaseProduct (string sku)
	{
		if (!nextPurchasePaid) {
			Debug.Log ("GoogleIAB: purchase of " + sku + " not paid");
			if (GoogleIABManager.purchaseFailedEvent != null)
				GoogleIABManager.purchaseFailedEvent ("payment declined for " + sku);
			return;
		}
		nextPurchasePaid = false;
		Debug.Log ("GoogleIAB: " + sku + " purchased");
		if (GoogleIABManager.purchaseSucceededEvent != null)
			GoogleIABManager.purchaseSucceededEvent (new GooglePurchase { productId = sku });
	}

	/// <summary>For tests only: the next purchase is paid.</summary>
	public static void PayNextPurchaseForTest () { nextPurchasePaid = true; }
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, purchaseFailedEvent, consumePurchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj)
		{
			var items = obj as IEnumerable;
			Debug.Log (items == null ? "" + obj : string.Join ("\n", items.Cast<object> ()));
		}
	}
}

public class ChartBoost
{
	static bool adsOff;

	public static void CacheInterstitial () { Debug.Log ("ChartBoost: interstitial cached"); }

	public static void ShowInterstitial () { Debug.Log (adsOff ? "ChartBoost: ads are off, no interstitial" : "ChartBoost: interstitial shown"); }

	public static void CacheMoreApps () { Debug.Log ("ChartBoost: more apps cached"); }

	public static void ShowMoreApps () { Debug.Log ("ChartBoost: more apps shown"); }

	public static void TurnOffAds ()
	{
		adsOff = true;
		Debug.Log ("ChartBoost: ads turned off");
	}
}

public static class FB
{
	public static void Init () { Debug.Log ("FB: initialised"); }

	public static void Feed (string link, string linkName, string linkCaption, string picture)
	{
		Debug.Log ("FB: feed post \"" + linkName + "\": " + linkCaption + " link " + link + " picture " + picture);
	}

	public static void AppRequest (string message, string title)
	{
		Debug.Log ("FB: app request \"" + title + "\": " + message);
	}
}
