using UnityEngine;

/// <summary>
/// Settings panel: sound and sharing toggles, progress reset, tutorial, leaderboard, purchases and
/// team change.
/// </summary>
public class SettingsMenuListener : MonoBehaviour
{
/// <summary>
/// Chooses which mode the shared confirm and cancel handlers reset, since both reset dialogs use
/// the same callbacks.
/// </summary>
private bool isKnockoutAlertDialog;


	public GameObject musicStatus;

	public GameObject shareStatus;

	//box to show if team is selected
	public GameObject selectedTeam;



	void Start ()
	{
		Debug.Log (this);
		Debug.Log ("settings menu called. ");

		// To show last selected team
		if (GameConstants.mySelectedTeam == string.Empty) {
			// An empty saved team means none was chosen yet, so the team box is hidden rather than
			// given an empty sprite name.
			selectedTeam.SetActive (false);
		} else {
		
			selectedTeam.GetComponent<UISprite> ().spriteName = GameConstants.mySelectedTeam;
		}

		//to show current facebook share setting
		if (ControllerScript.isFacebookSharingEnabled ()) {
		
			shareStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOn";	
		} else {
			shareStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOff";
		}

		//to show current sound setting
		if (ControllerScript.isSoundOn ()) {
			musicStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOn";	

		} else {
			musicStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOff";

		}
	}

	void OnClick ()
	{
	}

	/**
			 * This function clears all stats for knockout mode to start
			 * a new Knockout mode.
			 * Used while submenu button Knockout is clicked.
			 */
	public void ResetKnockout ()
	{
		isKnockoutAlertDialog = true;
		// Taken off before they are added, so repeated resets add them once; OnDestroy takes them off.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;

		AlertDialogManager.descriptionText = "All your progress will be lost ? ";
		AlertDialogManager.enableCloseButton = true;
		Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}

	/**
	 * This function clears all stats for tournament mode to start
	 * a new Tournament mode.
	 * Used while submenu button Tournament is clicked.
	 */
	public void ResetTournament ()
	{
		isKnockoutAlertDialog = false;
		
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		
		AlertDialogManager.descriptionText = "All your progress will be lost ? ";  
		AlertDialogManager.enableCloseButton = true;
		Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}

	public void CloseDialog ()
	{
		Destroy (transform.root.gameObject);
	}

	public void MusicStatus ()
	{
		// The sprite name doubles as the toggle state, so these strings must match what Start
		// sets.
		if (musicStatus.gameObject.GetComponent<UISprite> ().spriteName == "BtnOn") {
			musicStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOff";		
			ControllerScript.toggleSoundOnOff (false);
			GoogleUIAnalytics.instance.LogScreen ("MUSIC_OFF");
		} else {
			musicStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOn";
			ControllerScript.toggleSoundOnOff (true);
			GoogleUIAnalytics.instance.LogScreen ("MUSIC_ON");
		}
	}

	public void facebookShareStatus ()
	{
		if (shareStatus.gameObject.GetComponent<UISprite> ().spriteName == "BtnOn") {
			shareStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOff";		
			// Sharing is passed as 0 or 1, while sound takes a bool.
			ControllerScript.toggleFacebookSharingOnOff (0);
			GoogleUIAnalytics.instance.LogScreen ("FACEBOOK_SHARING_OFF");
		} else {
			shareStatus.gameObject.GetComponent<UISprite> ().spriteName = "BtnOn";
			ControllerScript.toggleFacebookSharingOnOff (1);
			GoogleUIAnalytics.instance.LogScreen ("FACEBOOK_SHARING_ON");
		}
	}

	public void RestorePurchases ()
	{
		GameBillingManager.RestoreProducts ();
	}

	public void OpenTutorial ()
	{
		Instantiate (Resources.Load ("SubMenus/TutorialMenu"));
	}

	public void OpenLeaderboard ()
	{
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			// When not connected, sign-in is started with "leaderboard" as its argument rather
			// than showing the board here.
			GameObject.FindGameObjectWithTag ("UI").GetComponent<GooglePlayServicesManager> ().intializeGooglePlayServices ("leaderboard");

		} else {
			Singletone<GooglePlayManager>.instance.showLeaderBoard (GameConstants.leaderBoardKey);
		}
		
		GoogleUIAnalytics.instance.LogScreen ("LEADERBOARD_CLICKED");
	}

	/**
	 * This is an eventlistner function for the confirm button on AlertDialog
	 * This is called when Settigs Menu button "knockout Clicked".
	 */
	private void AlertDialogConfirmButtonClicked ()
	{
		if (isKnockoutAlertDialog) {
			Debug.Log ("isKnockoutAlertDialog");
			GameConstants.KnockoutQuitAndResetStaticVariables ();
		} else {
			Debug.Log ("else-->>>");
			GameConstants.tournamentQuitAndResetStaticVariables ();
		}
		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}

	private void AlertDialogCancelButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}

	void OnDestroy ()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}

	public void ChangeTeam ()
	{
		// State is set before the new menu is created and previousState before this panel goes, so
		// the team menu's back button returns to settings.
		MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/TeamSelectMenu"));
		MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
		Destroy (transform.root.gameObject);
		// The main menu behind settings is destroyed too; the team menu's back button rebuilds
		// both.
		GameObject mainMenuRef = GameObject.FindGameObjectWithTag ("MainMenu");
		if (mainMenuRef != null) {
			Destroy (mainMenuRef);
		}
	}
}
