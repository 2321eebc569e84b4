/*
 * Connects the game to Google Play billing through the Prime31 plugin and keeps the latest
 * inventory for other scripts. Start initialises billing with the key from Settings. OnEnable
 * subscribes the handlers to the plugin's static events, and when billing is reported supported,
 * the handler requests inventory for Settings.skus. A successful query stores the returned
 * purchase and product lists, which GetSkus and GetPurchases hand out by reference, so both stay
 * null until that first query returns. Each new purchase is appended to the stored list and passed
 * to targetMethod on targetGO.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
public class InAppBilling : MonoBehaviour {
		
		/// <summary>
		/// Receives successful purchases together with targetMethod through SendMessage, so that
		/// method must exist on a component of this object.
		/// </summary>
		public GameObject targetGO;
		public string targetMethod;
		
		private List<GooglePurchase> purchases;
		private List<GoogleSkuInfo> skus;
		/// <summary>
		/// Set by the supported and not-supported handlers; it stays false until one of them runs.
		/// </summary>
		public bool billingSupported{get;set;}
		
		public void Start(){
			GoogleIAB.init( Settings.googlePlayLicenceKey );
		}
	
	
	/// <summary>
	/// Paired with OnDisable: the events are static, so without the matching removals a disabled or
	/// destroyed component would still be called.
	/// </summary>
	private void OnEnable()
	{
		// Listen to all billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	private void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
		
		public List<GoogleSkuInfo> GetSkus(){
			return skus;
		}
		public List<GooglePurchase> GetPurchases(){
			return purchases;
		}
		#region billing supported events
			
			void billingSupportedEvent()
			{
				
				GoogleIAB.queryInventory( Settings.skus );
				GameLogger.AddMessage( "billingSupportedEvent" );
				billingSupported = true;
			}
		
		
			void billingNotSupportedEvent( string error )
			{
				GameLogger.AddMessage( "billingNotSupportedEvent: " + error );
				billingSupported = false;
			}
		
		
			void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
			{
				Debug.Log( "queryInventorySucceededEvent" );
				Prime31.Utils.logObject( purchases );
				Prime31.Utils.logObject( skus );
				string msg = "SKU\n";
				for(int i=0;i<skus.Count;i++){
					msg+=skus[i].ToString()+"\n";
				}
				msg = "PURCHASE\n";
				for(int i=0;i<purchases.Count;i++){
					msg+=purchases[i].ToString()+"\n";
				}
				// Keeps the plugin's list objects themselves, and later purchases are added to
				// this same purchases list.
				this.skus = skus;
				this.purchases = purchases;
			}
		
		
			void queryInventoryFailedEvent( string error )
			{
				GameLogger.AddMessage( "queryInventoryFailedEvent: " + error );
			}
		
		
			void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
			{
				GameLogger.AddMessage( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
			}
		
			void purchaseSucceededEvent( GooglePurchase purchase )
			{
				GameLogger.AddMessage( "purchaseSucceededEvent: " + purchase.ToString() );
				purchases.Add(purchase);
				// RequireReceiver makes Unity log an error if no component on targetGO has a
				// method named targetMethod.
				targetGO.SendMessage(targetMethod,purchase,SendMessageOptions.RequireReceiver);
			}
		
		
			void purchaseFailedEvent( string error )
			{
				GameLogger.AddMessage( "purchaseFailedEvent: " + error );
			}
		
		
			void consumePurchaseSucceededEvent( GooglePurchase purchase )
			{
				GameLogger.AddMessage( "consumePurchaseSucceededEvent: " + purchase );
			}
		
		
			void consumePurchaseFailedEvent( string error )
			{
				GameLogger.AddMessage( "consumePurchaseFailedEvent: " + error );
			}
		#endregion
}
