/*
 * Drives the game-mode selection menu. Each Open method sets the static GameModeManager mode and
 * MenuManager state, instantiates the next menu prefab and destroys this menu's whole root.
 * Knockout and tournament are gated three ways: an unlocked mode opens directly, an affordable
 * locked one shows a confirm dialog whose static confirm event runs
 * AlertDialogConfirmButtonClicked, and an unaffordable one shows a coins dialog with the cost.
 * isTournmaentGoingToUnlock records which mode the pending confirm is for.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SelectionMenuListener : MainMenuListener {
	
	public GameObject menuItemsWidget;
	public GameObject lockIconKnockoutGameObject;
	public GameObject lockIconTournamentGameObject;
	public static string centerObject;

	private bool isTournmaentGoingToUnlock;
	// Use this for initialization
	void Awake () {
		
		MenuManager.setVisibleAnimated(menuItemsWidget);

		
	}

	// Use this for initialization
	void Start(){
		// Lock icons are destroyed rather than hidden, so they come back only when this menu is
		// instantiated again.
		if (GameConstants.isTournamentUnlock ()) {
			Destroy(lockIconTournamentGameObject);
		}
		if(GameConstants.isKnockoutUnlocked()){
			Destroy(lockIconKnockoutGameObject);
		}
	}

	public void OpenQucikGame() {
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		
		Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
		
		// Destroying the root removes the whole menu hierarchy, not just this component; the next
		// menu was already created above.
		Destroy(transform.root.gameObject);
	}

	public void OpenKnockout() {
		if (GameConstants.isKnockoutUnlocked()) {
			startKnockout ();
		}else if(GameConstants.coinsToUnlockKnockOut <= GameConstants.getCoins()){
			isTournmaentGoingToUnlock=false;
			// Static event. The handler stays attached until OnDestroy, even if the dialog is
			// closed without confirming, so it is taken off before it is added again.
			AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText="Unlock KNOCKOUT MODE for "+GameConstants.coinsToUnlockKnockOut+" bucks";
			AlertDialogManager.enableCloseButton=true;
			
			
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
			
			
		}else{
			
			// The static fields are set before the dialog is instantiated, so they already hold
			// this item when it is created.
			CoinsAlertMenuListener.itemCost=GameConstants.coinsToUnlockKnockOut;
			CoinsAlertMenuListener.itemName="KnockOut Mode";
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));

		}

	}

	private void startKnockout(){
		
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
		
		Instantiate(Resources.Load("Menus/KnockoutLevelsMenu"));
		
		Destroy(transform.root.gameObject);
	}

	private void startTournament(){
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		
		Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		
		Destroy(transform.root.gameObject);
	}
	public void Opentournament() {
		
		if (GameConstants.isTournamentUnlock ()) {
			startTournament();
		}else if(GameConstants.coinsToUnlockTournament <= GameConstants.getCoins()){



			isTournmaentGoingToUnlock=true;


			AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText="Unlock TOURNAMENT MODE for "+GameConstants.coinsToUnlockTournament+" bucks";
			AlertDialogManager.enableCloseButton=true;
			
			
			Instantiate(Resources.Load("SubMenus/AlertDialog"));

		
		}else{
			
			CoinsAlertMenuListener.itemCost=GameConstants.coinsToUnlockTournament;
			CoinsAlertMenuListener.itemName="Tournament Mode";
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			
		}
		
	}

	/// <summary>
	/// Training leaves MenuManager state untouched and loads the match scene in the background
	/// behind a loading overlay; this menu is not destroyed here.
	/// </summary>
	public void OpenTraningMatch() {
		
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		
		Application.LoadLevelAsync("Football_match");
		
	}
	
	public void OpenRemoveAdsDialog() {
		Instantiate(Resources.Load("SubMenus/RemoveAdsDialog"));
	}
	
	public void OpenRateUsDialog() {
		
		UnityEngine.Debug.Log (" open rate us dialog. ");
		this.RateUsButtonClicked ();
	}
	/// <summary>
	/// The ad state changes only when a UI-tagged object exists; the tag lookup runs a second time
	/// to reach its AdManager.
	/// </summary>
	public void BackButtonClicked() {
		
		GameObject go = GameObject.FindGameObjectWithTag ("UI");

		if (go != null) {
						AdConstants.currentState=AdConstants.States.OnMainMenu;
				
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
				}
		
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		
		Instantiate(Resources.Load("Menus/MainMenu"));
		
		Destroy(transform.root.gameObject);
	}
	public void openStoreMenu(){

		Instantiate(Resources.Load("SubMenus/UnlockAllItmesDialog"));
	}
	
	

	
	
	/// <summary>
	/// Coins are deducted from the balance read at confirm time, not when the dialog opened. The
	/// achievement dialog appears only the first time that achievement unlocks. startTournament or
	/// startKnockout then destroys this menu, which triggers OnDestroy.
	/// </summary>
	private void AlertDialogConfirmButtonClicked() {
		
		if (isTournmaentGoingToUnlock) {
			
			UnityEngine.Debug.Log("isTournmaentGoingToUnlock");
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToUnlockTournament);
			if(!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKTOURNAMENT)){
				Instantiate(Resources.Load("SubMenus/AchievementDialog"));
				AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKTOURNAMENT);


				
			}
			GameAnalyticsManager.SendCustomEvent ("Unlock:tournament");
			GameConstants.unLockTournament();
			startTournament();



						
		} else {
			UnityEngine.Debug.Log("KnockOutIs Going to be unlocked");
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToUnlockKnockOut);
			if(!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)){
				Instantiate(Resources.Load("SubMenus/AchievementDialog"));
				AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKKNOCKOUT);
			}
			GameAnalyticsManager.SendCustomEvent ("Unlock:knockout");
			GameConstants.unlockKnockout();
			startKnockout ();

		}
		
		
		
		
	}
	
	/// <summary>
	/// Without this, the static event would keep calling into this menu after it is destroyed.
	/// </summary>
	void OnDestroy() {
		
		AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
		
	}
}
