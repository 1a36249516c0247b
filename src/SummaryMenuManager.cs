/*
 * Shows the match statistics panel at half time or at the end of a match, and decides where play
 * goes next. Start hides the joystick, fills the labels from static match stats and scales the
 * background in. It then waits two real seconds before revealing the content and possibly a
 * rate-us or unlock-all dialog. Whether it is half time comes from InGameState_Script.gameTime,
 * and that choice sets the title, the ad state, the analytics events and the continue action.
 * Continue either resumes the match through InGameState_Script or opens the end-of-match menu for
 * the current game mode.
 */
using UnityEngine;
using System.Collections;

public class SummaryMenuManager : MonoBehaviour
{
//Summary menu
	public UILabel title;
	public UILabel name_team1;
	public UILabel name_team2;
	public UILabel pass_team1;
	public UILabel pass_team2;
	public UILabel goals_team1;
	public UILabel goals_team2;
	public UILabel attacks_team1;
	public UILabel attacks_team2;
	
	public UISprite flag_team1;
	public UISprite flag_team2;
	
	public GameObject content;
	public GameObject background;
	
	private bool isHalfTime;
	private GameObject mobileJoystick;

	void Start ()
	{
		// The joystick is optional, and the null check covers scenes without one. The same
		// reference is shown again when play resumes.
		mobileJoystick = GameObject.FindGameObjectWithTag ("MobileJoystick");
		if (mobileJoystick != null) {
			mobileJoystick.SetActive (false);
		}
		updateData ();
		iTween.ScaleFrom (background, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1, "ignoretimescale", true));

		StartCoroutine (showContentAfter (2));
		// Content stays hidden until showContent runs two seconds later, while the background
		// scales in; both count real time, as the game may be paused.
		content.SetActive (false);

		// A time below 70 counts as half time. For example, 45 gives "HALF TIME" and 90 gives
		// "SUMMARY".
		isHalfTime = InGameState_Script.gameTime < 70 ? true : false;
		if (isHalfTime) {
			title.text = "HALF TIME";

			//Display AD
			GameObject ui = GameObject.FindGameObjectWithTag ("UI");		
			if (ui != null) {
				// The ad state is set before ChangeState so that the AdManager on the UI object
				// acts on the new value.
				AdConstants.currentState = AdConstants.States.OnLevelsMenu;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
			}
		} else {	
			title.text = "SUMMARY";	

			GameObject ui = GameObject.FindGameObjectWithTag ("UI");		
			if (ui != null) {
				AdConstants.currentState = AdConstants.States.OnGameOver;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdManager> ().ChangeState ();
			}
		}
		
		CallAnanalytics ();
		
	}

	private void updateData ()
	{
		name_team1.text = GameConstants.mySelectedTeam;
		name_team2.text = ControllerScript.team2;
		
		// Each team name also serves as the sprite name for its flag.
		flag_team1.spriteName = GameConstants.mySelectedTeam;
		flag_team2.spriteName = ControllerScript.team2;
		
		pass_team1.text = "" + GameStatsScript.ownTeamPasses;
		pass_team2.text = "" + GameStatsScript.otherTeamPasses;
		
		goals_team1.text = "" + GameStatsScript.ownTeamGoals;
		goals_team2.text = "" + GameStatsScript.otherTeamGoals;
		
		attacks_team1.text = "" + GameStatsScript.ownTeamAttacks;
		attacks_team2.text = "" + GameStatsScript.otherTeamAttacks;
	}

	IEnumerator showContentAfter (float seconds)
	{
		// Real time since startup is used because it keeps advancing while Time.timeScale is 0. A
		// paused game would otherwise keep the content hidden.
		float showAt = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < showAt) {
			yield return null;
		}
		showContent ();
	}

	void showContent ()
	{
		content.SetActive (true);
		displayRateUsDialog ();
	}

	public void continueButtonClicked ()
	{
		if (isHalfTime) {
			Debug.Log ("game mode is " + GameModeManager.mode);
			// At half time, time is unpaused and the match is set up for the second half before
			// this panel's root is destroyed, and the joystick comes back.
			Time.timeScale = 1;
			Camera.main.GetComponent<InGameState_Script> ().setupGameAfterHalfTime ();
			Destroy (gameObject.transform.root.gameObject);
			if (mobileJoystick != null) {
				mobileJoystick.SetActive (true);
			}

		} else {
			Debug.Log ("game mode is " + GameModeManager.mode);
			//game end menu
			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Quick"));
			} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Knockout"));
			} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Tournament"));
			}		
			Destroy (gameObject.transform.root.gameObject);
		}
	}

	/// <summary>
	/// Rate us 
	/// </summary>
	private void displayRateUsDialog ()
	{
		// This runs only at full time and after at least one recorded match. An even count, such
		// as 4, offers the rate-us dialog unless the app is already rated. An odd count, such as
		// 3, offers the unlock-all dialog when ads are shown.
		if (ControllerScript.totalNumberOfMatchesPlayed () != 0 && !isHalfTime) {
			if (ControllerScript.totalNumberOfMatchesPlayed () % 2 == 0) {
				//show
				if (!ControllerScript.hasUserRatedApp ()) {				
					Instantiate (Resources.Load ("SubMenus/RateUsDialog"));
				}
			} else {
				if (StoreItemsManagerScript.shouldDisplayAds ()) {
					Instantiate (Resources.Load ("SubMenus/UnlockAllItmesDialog"));
				}

			}
			
		}
	}

	/// <summary>
	/// GAMEANALYTIC HIT condition goes thoe
	/// </summary>
	private void CallAnanalytics ()
	{
		// A half-time visit sends only a mode event and returns before
		// userCompleteingMatchFirstTime marks the first match as done, so the later full-time
		// summary still reports it. After that come the draw, win or loss events with goal counts.
		// Goal difference is taken from the winner's side, so a 3-1 win sends 2 and a 1-3 loss
		// also sends 2.
		if (GameAnalyticsManager.isUserCompleteingMatchFirstTime () &&
		    GameAnalyticsManager.isUserPlayingFirstTime ()) {
			if (isHalfTime) {
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:mode:" + GameModeManager.mode);
				return;
			}
			//Called on summary menu.
			GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:firstMatchComplete");
			GameAnalyticsManager.userCompleteingMatchFirstTime ();
			if (ControllerScript.matchDraw) {
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:draw");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:drawGoal:" + GameStatsScript.ownTeamGoals);
			} else if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {			
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:win");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:winGoal:" + GameStatsScript.ownTeamGoals);
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:winGoalDiff:" + (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
			} else {			
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:lose");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:loseGoal:" + GameStatsScript.ownTeamGoals);
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstimeplaying:loseGoalDiff:" + (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
			}
		} else if (GameAnalyticsManager.isUserCompleteingMatchFirstTime ()) {
			if (isHalfTime) {
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:mode:" + GameModeManager.mode);
				return;
			}
			//Called on summary menu.
			GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:firstMatchComplete");
			GameAnalyticsManager.userCompleteingMatchFirstTime ();
			if (ControllerScript.matchDraw) {
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:draw");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:drawGoal:" + GameStatsScript.ownTeamGoals);
			} else if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {			
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:win");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:winGoal:" + GameStatsScript.ownTeamGoals);
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:winGoalDiff:" + (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
			} else {			
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:lose");
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:loseGoal:" + GameStatsScript.ownTeamGoals);
				GameAnalyticsManager.SendCustomEvent ("firstMatchComplete:loseGoalDiff:" + (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
			}
		
		}
	}
}
