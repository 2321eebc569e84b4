/*
 * Static configuration for store links, billing and purchasable items; InAppBilling reads the
 * licence key for GoogleIAB.init and the skus array for the inventory query.
 */
using UnityEngine;
using System.Collections.Generic;

public class Settings : MonoBehaviour
{
		/// <summary>
		/// Its six names match the first six entries of skus, so a value's ToString() gives the
		/// product id.
		/// </summary>
		public enum InAppPurchases{
				retrowars_1extrashield,retrowars_2extrashield,retrowars_3extrashield,
				retrowars_1bonusshield,retrowars_2bonusshield,retrowars_3bonusshield,
				
		}
	
		public static string googlePlayMarketProductDetails = "market://details?id=ca.obnenix.retrowars";
		public static string googlePlayWebsiteProductDetails = "http://play.google.com/store/apps/details?id=ca.obnenix.retrowars";
		public static string googlePlayMarketProductList = "market://search?q=pub:ObneNix";
		public static string googlePlayWebsiteProductList = "http://play.google.com/store/search?q=pub:ObneNix";
		public static string facebookImagesCDN = "http://cdn.example/images/4pics4kids/";
		
		public static string googlePlayLicenceKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		/// <summary>
		/// Each of these seven ids is also a key in inAppDict, where every entry maps to 100.
		/// </summary>
		public static string[] skus = new string[]{"retrowars_1extrashield","retrowars_2extrashield","retrowars_3extrashield",
				"retrowars_1bonusshield","retrowars_2bonusshield","retrowars_3bonusshield","android.test.purchased"
		};
		public static Dictionary<string,int> inAppDict = new Dictionary<string, int>(){
				{"retrowars_1extrashield",100}
				,{"retrowars_2extrashield",100}
				,{"retrowars_3extrashield",100}
				,{"retrowars_1bonusshield",100}
				,{"retrowars_2bonusshield",100}
				,{"retrowars_3bonusshield",100}
				,{"android.test.purchased",100}
				
		};
}
