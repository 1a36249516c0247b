/*
 * Runs the store screen. Each coin, ad-removal or unlimited-energy button starts a billing
 * purchase, and the back button rebuilds the menu the player came from. initiateInappPurcahse
 * hooks inappPurcahseComplete to GameBillingManager's purchase event. That handler unhooks itself,
 * grants coins or features by product key, and refreshes the coin label. Restore hooks
 * restoreSuccessfull, which unlocks the non-consumable items named in the restored list. OnDestroy
 * unhooks both handlers from both billing sources, so no event reaches a destroyed screen.
 */
using UnityEngine;

public class StoreMenuListener : MonoBehaviour {

	public UILabel coinsCounter; 
	private int coinsToPurcahse;
	public GameObject menuItemsWidget;

	// Use this for initialization
	void Awake () {
		// Reveals the store's item widget with an animation as soon as the screen is created.
		MenuManager.setVisibleAnimated(menuItemsWidget);
	}

	/// <summary>
	/// Goes back according to previousState. Each branch loads that menu's prefab from Resources,
	/// records the store's state as the previous one, sets the new state and destroys this screen's
	/// root. The HUD_MENU branch instantiates nothing and only destroys the store. A previousState
	/// with no branch leaves the store open.
	/// </summary>
	public void BackButtonClicked() {

		if (MenuManager.previousState == MenuManager.MenuState.SELECTION_MENU) {
			Instantiate(Resources.Load("Menus/SelectionMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.HUD_MENU) {
		
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.HUD_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.MenuState.MAIN_MENU == MenuManager.previousState) {
			
			
			// The ad state is switched to the main menu only when a UI-tagged object exists.
			// Without one, the ad step is skipped and the main menu still loads.
			GameObject uiGameObject = GameObject.FindGameObjectWithTag("UI");
			
			if(uiGameObject != null){
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
			
			Instantiate(Resources.Load("Menus/MainMenu"));
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.KNOCKOUT_MENU) {
			Instantiate(Resources.Load("Menus/KnockoutLevelsMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.TEAM_SELECTION_MENU) {
			Instantiate(Resources.Load("Menus/TeamSelectMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.TOURNAMENT_MENU) {
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.VERSUS_MENU) {
			Instantiate(Resources.Load("Menus/VersusMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			Destroy (transform.root.gameObject);
		}else if (MenuManager.previousState == MenuManager.MenuState.STADIUM_SELECTION_MENU) {
			Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
			
			MenuManager.previousState = MenuManager.state;
			MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
			Destroy (transform.root.gameObject);
		}
	}

	public void Coins500ButtonClicked() {
		
		initiateInappPurcahse(GameConstants.INAPPKEY_500_COINS);
		
	}

	public void Coins300ButtonClicked() {

		initiateInappPurcahse(GameConstants.INAPPKEY_300_COINS);
		
	}

	public void Coins100ButtonClicked() {
		Debug.Log ("inapp   1 ");
		initiateInappPurcahse(GameConstants.INAPPKEY_100_COINS);

	}
	
	public void RemoveAdsButtonClicked(){
		
		initiateInappPurcahse(GameConstants.INAPPKEY_REMOVEADS);
		
	}
	
	public void UnlimitedEnergyButtonClicked() {
			
		initiateInappPurcahse(GameConstants.INAPPKEY_UNLIMITED_ENERGY);
		
	}
	
	public void restorePurchasesButtonClicked(){
		GameBillingManager.itemRestoreSuccessfullEvent += restoreSuccessfull;
		GameBillingManager.RestoreProducts();
	}
	
	private void initiateInappPurcahse(string inAppKey){
		Debug.Log ("inapp   2 ");
			// A failed purchase raises no event, so its handler is still on: take it off before adding it again.
			GameBillingManager.itemPurchaseCompleteEvent -= inappPurcahseComplete;
			GameBillingManager.itemPurchaseCompleteEvent += inappPurcahseComplete;
			GameBillingManager.purchase(inAppKey);
		
	}

	/// <summary>
	/// Shows the stored coin total and bounces the label down from double size over one second.
	/// Nothing happens when no label is assigned.
	/// </summary>
	private void updateCoins() {
		if(null != coinsCounter) {
			coinsCounter.text = GameConstants.getCoins().ToString();
			iTween.ScaleFrom(coinsCounter.gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));
		}
	}

    public void inappPurcahseComplete(string inappKey){
		Debug.Log ("insapp 3 "+inappKey);
		GameBillingManager.itemPurchaseCompleteEvent -= inappPurcahseComplete;
			// An empty key ends the purchase with no reward. The GameBillingManager handler was
			// already unhooked just above.
			if (inappKey == string.Empty) {
				IOS_StoreKitManagerScript.itemPurchaseCompleteEvent -= inappPurcahseComplete;
				return;
			}
			
		Debug.Log ("insapp 8 "+ inappKey);
		
		
		// Keys are checked by separate ifs, so only a matching branch runs. For example, the
		// 300-coin key adds 300 to the stored total, turning 150 into 450, and then the label
		// refreshes.
		if (inappKey.Equals(GameConstants.INAPPKEY_100_COINS)){
			Debug.Log ("insapp 9 "+ inappKey);
			GameConstants.updateCoins(GameConstants.getCoins()+100);
			updateCoins();
		}
		
		if (inappKey.Equals(GameConstants.INAPPKEY_300_COINS)){
				GameConstants.updateCoins(GameConstants.getCoins()+300);
				updateCoins();
		}
		
		if (inappKey.Equals(GameConstants.INAPPKEY_500_COINS)){
				GameConstants.updateCoins(GameConstants.getCoins()+500);
				updateCoins();
		}
		
		if (inappKey.Equals(GameConstants.INAPPKEY_REMOVEADS)){
				StoreItemsManagerScript.turnOffAds();
		}
		
		if (inappKey.Equals(GameConstants.INAPPKEY_UNLIMITED_ENERGY)){
				StoreItemsManagerScript.unlockUnlimitedEnergy();
		}
		
		IOS_StoreKitManagerScript.itemPurchaseCompleteEvent -= inappPurcahseComplete;
		}
	
	/// <summary>
	/// List of restored items
	/// </summary>
	private void restoreSuccessfull(string itemsID){
		Debug.Log("restoreSuccessfull -> "+itemsID);
		// Contains is a substring test on the restored list string, so one call can unlock both
		// items. Coins are not restored here.
		if (itemsID.Contains(GameConstants.INAPPKEY_UNLIMITED_ENERGY)){
			StoreItemsManagerScript.unlockUnlimitedEnergy();
		}
		
		if (itemsID.Contains(GameConstants.INAPPKEY_REMOVEADS)){
			StoreItemsManagerScript.turnOffAds();
		}
	}

	private void OnDestroy() {
		IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent -= restoreSuccessfull;
		IOS_StoreKitManagerScript.itemPurchaseCompleteEvent -= inappPurcahseComplete;
		GameBillingManager.itemPurchaseCompleteEvent -= inappPurcahseComplete;
		GameBillingManager.itemRestoreSuccessfullEvent -= restoreSuccessfull;
	}
}
