/*
 * Drives a purchase dialog that pops in, pauses the game, and buys the product that matches its
 * parent object's name, or closes. Awake starts a 0.6 s scale-in tween that ignores time scale,
 * then pauses the game once the tween ends. OnDestroy sets time scale back to 1, so destroying the
 * dialog by any path resumes play. A confirmed purchase hooks InappPurchaseSuccessfull to the
 * billing event, and that handler grants the item and destroys the whole hierarchy.
 */
using UnityEngine;

public class ShopDialogListener : MonoBehaviour {

	public GameObject alertBoxBody;
	// Use this for initialization
	void Awake () {

		
		iTween.ScaleFrom(alertBoxBody,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true));
		Invoke("pauseGame",0.6f);

	}
	
	void  Start (){
		
    }
	
	void pauseGame(){
		Time.timeScale = 0;
	}
	
	public  void  closeDialogButtonClicked (){
		Destroy(gameObject.transform.parent.gameObject);
		
    }
	
	public void confirmPurchaseButtonClicked(){
		
		// The parent's clone name picks the product. With any other name this button does nothing.
		if (gameObject.transform.parent.gameObject.name.Equals("UnlimitedEnergyDialog(Clone)")){
			GameBillingManager.itemPurchaseCompleteEvent += InappPurchaseSuccessfull;
			GameBillingManager.purchase(GameConstants.INAPPKEY_UNLIMITED_ENERGY);
		}else if (gameObject.transform.parent.gameObject.name.Equals("RemoveAdsDialog(Clone)")){
			GameBillingManager.itemPurchaseCompleteEvent += InappPurchaseSuccessfull;
			GameBillingManager.purchase(GameConstants.INAPPKEY_REMOVEADS);
		}
		
	}
	
	
	public void InappPurchaseSuccessfull(string itemKey){
		
		Debug.Log("InAppSuccessfull KEY "+itemKey);
			if (itemKey.Equals(GameConstants.INAPPKEY_UNLIMITED_ENERGY)){
				StoreItemsManagerScript.unlockUnlimitedEnergy();
			}
		
			if (itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS)){
				StoreItemsManagerScript.turnOffAds();
			}
		
		Destroy(gameObject.transform.root.gameObject);
	}
	
	void OnDestroy(){
		Time.timeScale = 1;
	}
	
	public void OpenProVersion(){
		Application.OpenURL("market://details?id=com.example.premiumapp");
	}
}
