/*
 * Wraps the Android in-app billing plugin behind static calls and events. init registers the six
 * product keys and three listeners, then starts the store. When setup succeeds, OnBillingConnected
 * swaps in a listener for product details. When those arrive, RestoreProducts reports the owned
 * items and isInited turns true. purchase and consume only pass a SKU to the plugin; their
 * outcomes come back later through OnProductPurchased and OnProductConsumed, which act only on
 * successful results. Game code learns of outcomes by subscribing to the two static events, each
 * raised only when it has subscribers.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBillingManager : MonoBehaviour
{
	private static bool _isInited = false;
	

	
	public delegate void SuccessfullPurchaseEvent(string itemKey);
	public static event SuccessfullPurchaseEvent itemPurchaseCompleteEvent;  

	/// <summary>
	/// Despite the parameter name, RestoreProducts passes one string holding all owned keys joined
	/// by '|', not a single item key.
	/// </summary>
	public delegate void SuccessfullRestoreEvent(string itemKey);
	public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;


	private static Dictionary<string, int> di;

	/// <summary>
	/// Only the setup-finished listener added here starts the chain that reaches
	/// OnRetriveProductsFinised, and nothing else in this class sets isInited.
	/// </summary>
	public static void init (){
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_REMOVEADS);
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_UNLIMITED_ENERGY);
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_100_COINS);
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_300_COINS);
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_500_COINS);
		AndroidInAppPurchaseManager.instance.addProduct(GameConstants.INAPPKEY_RESTART_MATCH);
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", new DataEventHandlerFunction(OnProductPurchased));
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", new DataEventHandlerFunction(OnProductConsumed));
		AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", new DataEventHandlerFunction(OnBillingConnected));
		AndroidInAppPurchaseManager.instance.loadStore ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
	}	
	
	// SK value (Sku value)
    public static void purchase(string SKU) {
        Debug.Log("inapp   4 ");
        AndroidInAppPurchaseManager.instance.purchase (SKU);
    }


    public static void consume(string SKU){
    	AndroidInAppPurchaseManager.instance.consume (SKU);

    }
    
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	/// <summary>
	/// Only the SKU reaches subscribers; with none attached, the purchase is just logged.
	/// </summary>
	private static void OnProcessingPurchasedProduct (GooglePurchaseTemplate purchase) {

		 Debug.Log("inapp   5 ");
		if(itemPurchaseCompleteEvent != null){
			itemPurchaseCompleteEvent(purchase.SKU);
		}


		Debug.Log("inapp   9 ");
	}
	
	
	private static void OnProcessingConsumeProduct (GooglePurchaseTemplate purchase) {
        Debug.Log("inapp   6 " + purchase.SKU);
      switch (purchase.SKU) {

             default :
             return;
        }

	}
	
	
	

	/// <summary>
	/// A failed purchase takes the empty branch and raises no event.
	/// </summary>
	private static void OnProductPurchased(CEvent e) {
		BillingResult result = e.data as BillingResult;
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
		
		}

	}
	
	private static void OnProductConsumed(CEvent e) {
		BillingResult result = e.data as BillingResult;
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
		
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// A fresh delegate over the same static method is equal to the one added in init, which is
	/// what lets removeEventListener match it here. If setup fails, nothing in this class retries,
	/// so isInited stays false.
	/// </summary>
	private static void OnBillingConnected(CEvent e) {
		
		BillingResult result = e.data as BillingResult;
		AndroidInAppPurchaseManager.instance.removeEventListener ("on_billing_setup_finished", new DataEventHandlerFunction (OnBillingConnected));

		
		if(result.isSuccess) {
			   
			AndroidInAppPurchaseManager.instance.addEventListener ("on_retrieve_produc_finished", new DataEventHandlerFunction (OnRetriveProductsFinised));
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		
		}
		
	}
	
	/// <summary>
	/// Reached only after a successful billing setup. Owned items are reported before _isInited is
	/// set, so restore subscribers still see isInited as false.
	/// </summary>
	private static void OnRetriveProductsFinised(CEvent e) {
		
		BillingResult result = e.data as BillingResult;
		AndroidInAppPurchaseManager.instance.removeEventListener ("on_retrieve_produc_finished", new DataEventHandlerFunction (OnRetriveProductsFinised));
		
		if(result.isSuccess) {
			
			RestoreProducts ();
			_isInited = true;
		} else {
			
		}
		
	}



	/// <summary>
	/// Example: if only the remove-ads and 300-coin keys are owned, the result is the remove-ads
	/// key, then '|', then the 300-coin key. When remove-ads is not owned, the string starts with
	/// '|'. With nothing owned, it is empty. Subscribers therefore get empty segments when they
	/// split on '|'.
	/// </summary>
	public static void RestoreProducts () {
		
		string InitialString = string.Empty;
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_REMOVEADS)) {
			InitialString+=GameConstants.INAPPKEY_REMOVEADS;
		}	

	 if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_UNLIMITED_ENERGY)) {
		InitialString = InitialString+"|"+GameConstants.INAPPKEY_UNLIMITED_ENERGY;
		}



	     if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_RESTART_MATCH)) {
		InitialString = InitialString+"|"+GameConstants.INAPPKEY_RESTART_MATCH;
		}

		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_100_COINS)) {
		InitialString = InitialString+"|"+GameConstants.INAPPKEY_100_COINS;
		}
			

		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_300_COINS)) {
		InitialString = InitialString+"|"+GameConstants.INAPPKEY_300_COINS;
		}

		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (@GameConstants.INAPPKEY_500_COINS)) {
		InitialString = InitialString+"|"+GameConstants.INAPPKEY_500_COINS;
		}


		if(itemRestoreSuccessfullEvent!=null){
			itemRestoreSuccessfullEvent(InitialString);
		}

		
	

		
	}

	
}
