/*
 * Lets the player pick one of three stadiums, buy the locked ones with coins, and then move on to
 * the uniform menu. Stadium 1 can always be picked. For 2 and 3, a click either selects a stadium
 * that is already unlocked, opens a confirm dialog when the coin balance covers the price, or
 * opens a not-enough-coins dialog. The confirm path subscribes to the static AlertDialogManager
 * events, and isStadium2Unlock records which stadium the answer refers to. Picking or buying ends
 * in nextButtonClicekd, which destroys this menu's root, so OnDestroy removes the handlers.
 */
using UnityEngine;

public class StadiumSelectionMenu : MonoBehaviour
{

	/// <summary>
	/// Set only for stadium 2; false makes the confirm handler unlock stadium 3, so it is cleared
	/// when the stadium 3 dialog opens.
	/// </summary>
	private bool isStadium2Unlock;
	public GameObject nextButtonGameObject;
	public UILabel stadiumNameLabel;

	public GameObject lockStadium_2;
	public GameObject lockStadium_3;
	public GameObject menuItemsWidget;

	void Awake ()
	{
		MenuManager.setVisibleAnimated (menuItemsWidget);
	}

	// Use this for initialization
	void Start ()
	{
		isStadium2Unlock = false;
		// The label follows the stored choice. Any value outside 1 to 3 leaves the label's
		// existing text.
		if (ControllerScript.getCurrentSelectedStadium () == 1) {
			stadiumNameLabel.text = "ASPHALT MAT";
		} else if (ControllerScript.getCurrentSelectedStadium () == 2) {
			stadiumNameLabel.text = "ICELAND";
		} else if (ControllerScript.getCurrentSelectedStadium () == 3) {
			stadiumNameLabel.text = "WOODEN FLOOR";
		}
		// Lock overlays of stadiums already bought are removed, so their buttons show as open.
		if (ControllerScript.isStadiumUnlock ("stadium2")) {
			//Unlocked already
			Destroy (lockStadium_2);
		}
		if (ControllerScript.isStadiumUnlock ("stadium3")) {
			//Unlocked already
			Destroy (lockStadium_3);
		}
	}

	public void stadiumOneButtonClicked ()
	{
		ControllerScript.setCurrentSelectedStadium (1);	
		stadiumNameLabel.text = "ASPHALT MAT";
		nextButtonClicekd ();
	}

	public void stadiumTwoButtonClicked ()
	{
		if (ControllerScript.isStadiumUnlock ("stadium2")) {
			ControllerScript.setCurrentSelectedStadium (2);	
			stadiumNameLabel.text = "ICELAND";
			nextButtonClicekd ();
		} else if ((GameConstants.coinsToUnlockStadium2) <= GameConstants.getCoins ()) {
			isStadium2Unlock = true;
			// The handlers are added here and removed by cancel or by OnDestroy, so each dialog
			// sees them once.
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;

			AlertDialogManager.descriptionText = "Unlock STADIUM for " + GameConstants.coinsToUnlockStadium2 + " bucks";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			// The coins dialog reads its cost and item name from these static fields, so they are
			// set before it is instantiated.
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockStadium2;
			CoinsAlertMenuListener.itemName = "ICELAND";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}

	}

	public void stadiumThreeButtonClicked ()
	{
		if (ControllerScript.isStadiumUnlock ("stadium3")) {
			ControllerScript.setCurrentSelectedStadium (3);	
			stadiumNameLabel.text = "WOODEN FLOOR";
			nextButtonClicekd ();
		} else if ((GameConstants.coinsToUnlockStadium3) <= GameConstants.getCoins ()) {	
			isStadium2Unlock = false;
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;

			AlertDialogManager.descriptionText = "Unlock STADIUM for " + GameConstants.coinsToUnlockStadium3 + " bucks";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockStadium3;
			CoinsAlertMenuListener.itemName = "WOODEN FLOOR";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	public void backButtonClicked ()
	{

		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
			Instantiate (Resources.Load ("Menus/SelectionMenu"));
		} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
			Instantiate (Resources.Load ("Menus/KnockoutLevelsMenu"));
		} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
			Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));	
		}
		// In any other mode this menu is still destroyed, but no other menu opens.
		Destroy (transform.root.gameObject);
	}


	public void nextButtonClicekd ()
	{
		Instantiate (Resources.Load ("Menus/UniformSelectMenu"));
		Destroy (transform.root.gameObject);
	}

	void AlertDialogConfirmButtonClicked ()
	{
		if (isStadium2Unlock) {
			// The charge is the balance minus the price, for example 800 − 500 leaves 300. The
			// unlock is then stored and the lock overlay removed.
			GameConstants.updateCoins (GameConstants.getCoins () - (GameConstants.coinsToUnlockStadium2));
			ControllerScript.unlockStadium ("stadium2");
			ControllerScript.setCurrentSelectedStadium (2);
			Destroy (lockStadium_2);

			CoinsAlertMenuListener.itemName = "ICELAND";
			ControllerScript.setCurrentSelectedStadium (2);	
			// Moving on destroys this menu, and its OnDestroy unsubscribes the dialog handlers.
			nextButtonClicekd ();
		} else {
			GameConstants.updateCoins (GameConstants.getCoins () - (GameConstants.coinsToUnlockStadium3));
			ControllerScript.unlockStadium ("stadium3");
			ControllerScript.setCurrentSelectedStadium (3);
			Destroy (lockStadium_3);		

			CoinsAlertMenuListener.itemName = "WOODEN FLOOR";
			ControllerScript.setCurrentSelectedStadium (3);
			nextButtonClicekd ();
		}
	}

	void AlertDialogCancelButtonClicked ()
	{
		// Cancelling the unlock keeps this menu open; the handlers come off until the next unlock asks.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}

	//bounce up-down next button
	public void animateNextButton ()
	{
		// ScaleFrom starts the button at twice its size and bounces it back to its set scale over
		// one second. Without ignoretimescale, the tween follows the game clock.
		iTween.ScaleFrom (nextButtonGameObject, iTween.Hash ("x", 2, "y", 2, "z", 2, "Time", 1, "EaseType", "easeOutBounce"));
	}

	void OnDestroy ()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
}
