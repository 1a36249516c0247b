/*
 * Lets the player pick their team from the list ControllerScript provides, using arrow buttons or
 * flag buttons, and confirms the choice before opening the selection menu. Each change is written
 * to GameConstants.mySelectedTeam right away, while prevSelectedTeam keeps the value from when the
 * menu opened. On Next, a first-ever choice is saved directly. A changed team asks for
 * confirmation because knockout and tournament progress will be reset, and an unchanged team just
 * moves on. Cancelling restores the earlier team.
 */
using UnityEngine;

public class TeamSelectionMenuListener : MainMenuListener
{

	public UISprite team1Logo;

	//arry of team logos
	// One position for the open menu, whichever arrow object the click reaches.
	private static int indexOfTeam1;
	/// <summary>
	/// This array is filled in Start, before any arrow click indexes into it.
	/// </summary>
	private string[] arrayOfTeamLogo;

	private string prevSelectedTeam;

	public UILabel teamName;

	void Start ()
	{
		prevSelectedTeam = GameConstants.mySelectedTeam;
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();

		//to set a default team if no previous selected team is found
		if (GameConstants.mySelectedTeam == string.Empty) {
			// With no saved team, the first entry becomes the default, but it is not saved until
			// Next.
			GameConstants.mySelectedTeam = arrayOfTeamLogo [0];
		}

		team1Logo.spriteName = GameConstants.mySelectedTeam;
	}

	void OnClick ()
	{
		// Arrow objects carrying this script are told apart by name, and any other name does
		// nothing.
		if (gameObject.name.Equals ("DownArrow_1")) {
			downArrowClicked ();
		} else if (gameObject.name.Equals ("UpArrow_1")) {
			upArrowClicked ();
		}
	}

	public void downArrowClicked ()
	{
		// The index wraps forward: with 10 teams, index 9 steps to 0. It starts at 0 whichever
		// team was saved.
		indexOfTeam1++;
		if (indexOfTeam1 >= arrayOfTeamLogo.Length) {
			indexOfTeam1 = 0;
		}
		Debug.Log ("idnex2" + indexOfTeam1);
		team1Logo.spriteName = arrayOfTeamLogo [indexOfTeam1 % (arrayOfTeamLogo.Length)];
		GameConstants.mySelectedTeam = arrayOfTeamLogo [indexOfTeam1 % (arrayOfTeamLogo.Length)];
		// The logo snaps to zero scale and tweens back to 1 over 0.05 seconds, which gives it a
		// pop.
		team1Logo.gameObject.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo (team1Logo.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .05f));
		GameConstants.loadMySelectedTeam ();
	}

	public void upArrowClicked ()
	{
		indexOfTeam1--;
		if (indexOfTeam1 < 0) {
			// The index wraps back: with 10 teams, 0 steps to 9.
			indexOfTeam1 = arrayOfTeamLogo.Length - 1;
		}  
		team1Logo.spriteName = arrayOfTeamLogo [indexOfTeam1 % (arrayOfTeamLogo.Length)];
		GameConstants.mySelectedTeam = arrayOfTeamLogo [indexOfTeam1 % (arrayOfTeamLogo.Length)];
		team1Logo.gameObject.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo (team1Logo.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .05f, "EaseType", "easeOutBounce"));
	}

	public void backButtonClicked (int backButton)
	{
		if (MenuManager.previousState == MenuManager.MenuState.SETTING_MENU) {
			Instantiate (Resources.Load ("SubMenus/SettingsMenu"));
			Instantiate (Resources.Load ("Menus/MainMenu"));
		} else if (MenuManager.previousState == MenuManager.MenuState.MAIN_MENU) {
			Instantiate (Resources.Load ("Menus/MainMenu"));
		} else { 
			Instantiate (Resources.Load ("Menus/SelectionMenu"));
		}
		Destroy (transform.root.gameObject);
		
	
	}

	public void nextButtonClicked ()
	{
		// The shown sprite name is taken as the choice, so arrows, flags and the saved team all
		// end up agreeing.
		GameConstants.mySelectedTeam = team1Logo.spriteName;
		if (prevSelectedTeam == string.Empty) {
			GameConstants.saveMySelectedTeam ();
			GameAnalyticsManager.SendCustomEvent ("teamSelectionMenu:firstTeam:" + GameConstants.mySelectedTeam);
			OpenSelectionMenu ();
		} else if (!prevSelectedTeam.Equals (GameConstants.mySelectedTeam)) {
			// These handlers are removed in OnDestroy, which runs when either answer opens the
			// selection menu and destroys this one.
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
			AlertDialogManager.descriptionText = "knockouts, tournaments will be reset. ? ";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			Debug.Log (" -------------- 2 --------------");
		} else {
			Debug.Log (" -------------- 3 --------------");
			OpenSelectionMenu ();
		}
	}

	public void sliderFlagButtonClicked (GameObject flag)
	{
		team1Logo.spriteName = flag.name;
		teamName.text = flag.name;
		GameConstants.mySelectedTeam = flag.name;
	}

	void AlertDialogConfirmButtonClicked ()
	{
		GameConstants.saveMySelectedTeam ();
		GameAnalyticsManager.SendCustomEvent ("teamSelectionMenu:changeTeam:" + GameConstants.mySelectedTeam);
		GameConstants.KnockoutQuitAndResetStaticVariables ();
		GameConstants.tournamentQuitAndResetStaticVariables ();
		OpenSelectionMenu ();
	}

	void AlertDialogCancelButtonClicked ()
	{
		// Cancel puts the saved team back.
		GameConstants.mySelectedTeam = prevSelectedTeam;
		OpenSelectionMenu ();
	}

	private void OpenSelectionMenu()
	{
				Instantiate (Resources.Load ("Menus/SelectionMenu"));
				// previousState takes the old state before state changes, so the next menu knows
				// where to go back to.
				MenuManager.previousState = MenuManager.state;
				MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
				Destroy (transform.root.gameObject);
	}

	void OnDestroy ()
	{
				Debug.Log ("Removed From Listener");
				// The shared index goes back to 0, so the next time the menu opens it starts from
				// the first team.
				indexOfTeam1 = 0;
				AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
}
