/*
 * Drives the game's menu screens through their button handlers, then checks which menus are open,
 * which menu and mode states are set and what ends up in PlayerPrefs and the static tournament
 * fields. Each helper builds a menu from its prefab path through Show, which hands an optional
 * wiring callback to Prefab before Open and then advances frames. MatchEnd and Summary first set
 * the static match results that those menus read when they open. Menu and game state is shared
 * through static fields and PlayerPrefs, so each test sets everything it reads before it opens a
 * menu and asserts only after advancing frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using S = MenuManager.MenuState;
using M = GameModeManager.GameMode;

public class MenuTests : GameTest {
	/// <summary>
	/// Wiring runs in Prefab before Open, so components added by the caller are already there when
	/// the menu is opened; the frames after it let the menu's start-up code finish before the
	/// caller asserts.
	/// </summary>
	static T Show<T>(string path, Action<T> wire = null) where T : Component {
		Prefab(path, wire);
		T menu = Open<T>(path);
		Frames();
		return menu;
	}

	/// <summary>
	/// Builds a bare object with the given name and tag and returns the added component, for code
	/// that looks objects up by tag, such as MainCamera, UI and MobileJoystick.
	/// </summary>
	static T Tagged<T>(string tag) where T : Component {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go.AddComponent<T>();
	}

	// The first menu is open, the second not.
	static void Shown(string open, string closed = ""){
		// Both names get the "(Clone)" suffix that Unity gives objects instantiated from a prefab.
		Assert.True(IsOpen(open + "(Clone)"));
		Assert.False(IsOpen(closed + "(Clone)"));
	}

	static string Sprite(GameObject go){
		return go.GetComponent<UISprite>().spriteName;
	}

	// Knockout level / tournament match number.
	static string Progress(){
		// With KnockoutLevel 4 and match number 3 this reads "4/3"; resetting both modes gives
		// "0/0", and resetting only knockout gives "0/3".
		return PlayerPrefs.GetInt("KnockoutLevel", 0) + "/" + GameConstants.tournamentMatchNumber;
	}

	static List<tournamentTeam> League(){
		// Copies the untyped ArrayList into a typed list; Cast throws if any element is not a
		// tournamentTeam.
		return GameConstants.tournamentPlayingTeams.Cast<tournamentTeam>().ToList();
	}

	/// <summary>
	/// Finds the open coins alert after a frame, closes it and returns its description, so the
	/// caller can check the message and the next click starts with the dialog closed.
	/// </summary>
	static string CoinsDialog(){
		Frames();
		CoinsAlertMenuListener dialog = UnityEngine.Object.FindObjectOfType<CoinsAlertMenuListener>();
		dialog.closeDialogButtonClicked();
		Frames();
		return dialog.descriptionLabel.text;
	}

	static SettingsMenuListener Settings(){
		return Show<SettingsMenuListener>("SubMenus/SettingsMenu", s => {
			// Sprite() reads spriteName from these three objects, so each needs a UISprite before
			// the menu sets it.
			foreach (GameObject go in new[] { s.musicStatus, s.shareStatus, s.selectedTeam }) go.AddComponent<UISprite>();
		});
	}

	static TeamSelectionMenuListener TeamMenu(){
		return Show<TeamSelectionMenuListener>("Menus/TeamSelectMenu");
	}

	static SelectionMenuListener Modes(){
		return Show<SelectionMenuListener>("Menus/SelectionMenu");
	}

	static StadiumSelectionMenu Stadiums(){
		return Show<StadiumSelectionMenu>("Menus/StadiumSelectMenu");
	}

	static VersusMenuListener Versus(){
		return Show<VersusMenuListener>("Menus/VersusMenu", v => {
			// The time label is found by its tag and shows the play-time factor, which the arrow
			// tests read back.
			v.time.AddComponent<UILabel>();
			v.time.tag = "TimeLabel";
		});
	}

	// A fresh match scene: BRA (the player) against GER in a league of ten with the given starting points.
	static TournamentMatchEndMenuManager MatchEnd(int match, string winner, params int[] points){
		EngineHost.Load("Football_Match");
		// Points are given by index, so MatchEnd(8, "BRA", 21, 0, 10) starts BRA on 21, GER on 0,
		// ESP on 10 and the other seven on 0.
		string[] names = "BRA GER ESP ITA JPN KOR MEX USA QAT THA".Split(' ');
		GameConstants.mySelectedTeam = "BRA";
		GameConstants.tournamentOppenentTeam = ControllerScript.team2 = "GER";
		GameConstants.tournamentMatchNumber = match;
		GameConstants.tournamentPlayingTeams = new ArrayList(names.Select((n, i) => new tournamentTeam(n, i < points.Length ? points[i] : 0, i, false, 0, 0, 0, false)).ToList());
		ControllerScript.winningTeam = winner;
		// An empty winner marks the match as a draw.
		ControllerScript.matchDraw = winner == "";
		// One local goal on the main camera's game state is what the match-end menu shows as "1 -
		// 0".
		Tagged<Camera>("MainCamera").gameObject.AddComponent<InGameState_Script>().score_local = 1;
		// The menu counts coins up on coinsEarn and looks for an "arrow" child under the next
		// button, so both are added before it opens.
		return Show<TournamentMatchEndMenuManager>("SubMenus/MatchEndMenu_Tournament", m => {
			m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript>();
			new GameObject("arrow").transform.parent = m.nextMatchButton.transform;
		});
	}

	static SummaryMenuManager Summary(float gameTime){
		// The summary reads the game time: 30 gives the "HALF TIME" view and 90 the full-time
		// "SUMMARY" in the tests below.
		InGameState_Script.gameTime = gameTime;
		return Show<SummaryMenuManager>("SubMenus/SummaryMenu");
	}

	[Fact]
	public void SettingsMenuShowsTogglesResetsAndOpensItsPanels(){
		GameConstants.mySelectedTeam = "BRA";
		// Sharing starts off, so the share toggle first shows BtnOff and one click turns it on.
		ControllerScript.toggleFacebookSharingOnOff(0);
		AudioSource music = new GameObject().AddComponent<AudioSource>();
		// One loop clip is set so that turning music back on has something to play.
		music.gameObject.AddComponent<MenuMusicController>().menuMusicLoop = new[] { new AudioClip() };
		Tagged<GooglePlayServicesManager>("UI");
		string restored = null;
		// No purchase is made in this test, so the restore raises the event with an empty key
		// string.
		GameBillingManager.itemRestoreSuccessfullEvent += keys => restored = keys;
		PlayerPrefs.SetInt("KnockoutLevel", 4);
		GameConstants.tournamentMatchNumber = 3;
		SettingsMenuListener menu = Settings();
		Assert.Equal("BRA", Sprite(menu.selectedTeam));
		Assert.Equal("BtnOn", Sprite(menu.musicStatus));
		Assert.Equal("BtnOff", Sprite(menu.shareStatus));
		menu.MusicStatus();
		Assert.Equal("BtnOff", Sprite(menu.musicStatus));
		Assert.False(ControllerScript.isSoundOn());
		menu.MusicStatus();
		Assert.True(music.isPlaying);
		menu.facebookShareStatus();
		Assert.Equal("BtnOn", Sprite(menu.shareStatus));
		Assert.True(ControllerScript.isFacebookSharingEnabled());
		// Answer(true) confirms the dialog and returns its text; only the knockout level is reset
		// here, leaving the match number at 3.
		menu.ResetKnockout();
		Assert.Equal("All your progress will be lost ? ", Answer(true));
		Assert.Equal("0/3", Progress());
		menu.ResetTournament();
		Answer(true);
		Assert.Equal("0/0", Progress());
		// The state stays SETTING_MENU after both confirmation dialogs close.
		Assert.Equal(S.SETTING_MENU, MenuManager.state);
		menu.RestorePurchases();
		Assert.Equal("", restored);
		menu.OpenTutorial();
		Shown("TutorialMenu");
		// The first call only connects to Google Play; the leaderboard is shown on the second
		// call, once the connection is up.
		menu.OpenLeaderboard();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		menu.OpenLeaderboard();
		Assert.Contains("leaderboard top_scores", log.ToString());
		// ChangeTeam records SETTING_MENU as the previous state, which the team menu's back button
		// reads later.
		menu.ChangeTeam();
		Frames();
		Shown("TeamSelectMenu", "SettingsMenu");
		Assert.Equal(S.SETTING_MENU, MenuManager.previousState);
	}

	[Fact]
	public void TeamMenuBrowsesSavesTheFirstPickAndGoesBackByPreviousState(){
		TeamSelectionMenuListener menu = TeamMenu();
		// The menu opens on PAK before anything is picked.
		Assert.Equal("PAK", menu.team1Logo.spriteName);
		// Pairs of arrow object name and the logo expected after clicking it: from PAK, down gives
		// BRA, down again CAN, and up goes back to BRA.
		string[] arrows = { "DownArrow_1", "BRA", "DownArrow_1", "CAN", "UpArrow_1", "BRA" };
		for (int i = 0; i < 6; i += 2) {
			GameObject arrow = new GameObject(arrows[i]);
			arrow.AddComponent<TeamSelectionMenuListener>().team1Logo = menu.team1Logo;
			// The frame lets the new arrow component start before it receives OnClick.
			Frames();
			arrow.SendMessage("OnClick");
			Assert.Equal(arrows[i + 1], menu.team1Logo.spriteName);
		}
		menu.sliderFlagButtonClicked(new GameObject("GER"));
		Assert.Equal("GER", menu.teamName.text);
		// With no team saved yet, next saves the pick at once and logs it as the first team, with
		// no confirmation dialog.
		menu.nextButtonClicked();
		Frames();
		Assert.Equal("GER", PlayerPrefs.GetString("MySelectedTeam", ""));
		Shown("SelectionMenu");
		Assert.Equal(S.SELECTION_MENU, MenuManager.state);
		Assert.Contains("teamSelectionMenu:firstTeam:GER", log.ToString());
		// A second press of next on a new menu opens no AlertDialog here.
		TeamMenu().nextButtonClicked();
		Frames();
		Shown("SelectionMenu", "AlertDialog");
		// With SETTING_MENU as the previous state, back returns to the settings menu and the main
		// menu, not to the mode selection.
		MenuManager.previousState = S.SETTING_MENU;
		TeamMenu().backButtonClicked(0);
		Frames();
		Shown("SettingsMenu");
		Shown("MainMenu", "TeamSelectMenu");
	}

	[Fact]
	public void ModeMenuStartsTheOpenModesOffersItsDialogsAndGoesBack(){
		GameConstants.unlockKnockout();
		GameConstants.ratepopubUrl = "https://rate.example";
		SelectionMenuListener menu = Modes();
		// Unity's overloaded == treats a destroyed object as null, so the knockout lock icon has
		// been removed and the tournament one kept.
		Assert.True(menu.lockIconKnockoutGameObject == null);
		Assert.True(menu.lockIconTournamentGameObject != null);
		menu.OpenRemoveAdsDialog();
		menu.openStoreMenu();
		// Rating marks the app as rated and opens the configured rate URL.
		menu.OpenRateUsDialog();
		Shown("RemoveAdsDialog");
		Shown("UnlockAllItmesDialog");
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Equal("https://rate.example", EngineHost.LastOpenedUrl);
		menu.OpenKnockout();
		Frames();
		Shown("KnockoutLevelsMenu", "SelectionMenu");
		Assert.Equal(M.KNOCKOUT, GameModeManager.mode);
		Assert.Equal(S.KNOCKOUT_MENU, MenuManager.state);
		Modes().OpenQucikGame();
		Frames();
		Shown("StadiumSelectMenu");
		Assert.Equal(M.QUICK_MATCH, GameModeManager.mode);
		Assert.Equal(S.STADIUM_SELECTION_MENU, MenuManager.state);
		Modes().BackButtonClicked();
		Frames();
		Shown("MainMenu");
		Assert.Equal(S.MAIN_MENU, MenuManager.state);
		// Training shows the loading menu first; the match scene is loaded only after a frame.
		Modes().OpenTraningMatch();
		Shown("LoadingMenu");
		Frames();
		Assert.Equal(M.TRAINING, GameModeManager.mode);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void StadiumMenuNamesTheSavedStadiumSelectsAndGoesBackByMode(){
		ControllerScript.unlockStadium("stadium3");
		ControllerScript.setCurrentSelectedStadium(3);
		StadiumSelectionMenu menu = Stadiums();
		// The menu names the saved stadium 3 when it opens, and its lock is gone because stadium 3
		// was unlocked first.
		Assert.Equal("WOODEN FLOOR", menu.stadiumNameLabel.text);
		Assert.True(menu.lockStadium_3 == null);
		menu.stadiumOneButtonClicked();
		Frames();
		Assert.Equal(1, ControllerScript.getCurrentSelectedStadium());
		Shown("UniformSelectMenu", "StadiumSelectMenu");
		Stadiums().stadiumThreeButtonClicked();
		Frames();
		Assert.Equal(3, ControllerScript.getCurrentSelectedStadium());
		// Back goes by game mode: in tournament mode it returns to the tournament levels menu.
		GameModeManager.mode = M.TOURNAMENT;
		Stadiums().backButtonClicked();
		Frames();
		Shown("TournamentLevelsMenu", "StadiumSelectMenu");
	}

	[Fact]
	public void UniformMenuWrapsTheKitsAndGivesTheOpponentAnother(){
		UniformSelectMenuListener menu = Show<UniformSelectMenuListener>("Menus/UniformSelectMenu");
		Assert.Equal("Player_1", menu.localMaterial.mainTexture.name);
		menu.previousUniformArrowClick();
		// Kits wrap around: previous from Player_1 gives Player_5, and next twice from there gives
		// Player_2.
		Assert.Equal("Player_5", menu.localMaterial.mainTexture.name);
		menu.nextUniformArrowClick();
		menu.nextUniformArrowClick();
		Assert.Equal("Player_2", menu.localMaterial.mainTexture.name);
		menu.nextButtonClicked();
		Frames();
		// The visiting side gets any of the other four kits, never the player's Player_2.
		Assert.Matches("^Player_[1345]$", menu.visitMaterial.mainTexture.name);
		Assert.Equal(2, ControllerScript.getCurrentSelectedUniform());
		Assert.Equal(S.VERSUS_MENU, MenuManager.state);
		Shown("VersusMenu", "UniformSelectMenu");
		Show<UniformSelectMenuListener>("Menus/UniformSelectMenu").backButtonClicked();
		Frames();
		Assert.Equal(S.STADIUM_SELECTION_MENU, MenuManager.state);
		Shown("StadiumSelectMenu", "UniformSelectMenu");
	}

	[Fact]
	public void VersusMenuDrawsAnotherOpponentAndStartsTheMatch(){
		GameConstants.mySelectedTeam = "BRA";
		Tagged<AdManager>("UI");
		VersusMenuListener menu = Versus();
		// The opponent is drawn at random but never the player's own team.
		Assert.NotEqual("BRA", ControllerScript.team2);
		Assert.Equal("BRA", menu.team1Name.text);
		Assert.Equal(ControllerScript.team2, menu.team2Name.text);
		Assert.Equal(ControllerScript.team2, menu.team2Flag.spriteName);
		// The time label shows the saved play-time factor, which is 3 in this test.
		Assert.Equal("3", menu.time.GetComponent<UILabel>().text);
		menu.startMatchButtonClicked();
		// Starting the match moves the ad state to OnPlaying and the menu state to the HUD before
		// the match scene loads.
		Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
		Assert.Equal(S.HUD_MENU, MenuManager.state);
		Shown("LoadingMenu");
		Frames();
		Assert.Equal("Football_Match", Application.loadedLevelName);
		Versus().backButtonClicked();
		Frames();
		Shown("UniformSelectMenu", "VersusMenu");
	}

	[Fact]
	public void TournamentMenuDrawsOrLoadsTheLeagueAndPicksTheNextOpponent(){
		GameConstants.mySelectedTeam = "BRA";
		// Twelve ranking rows, each with a sprite and four labels, for a league of ten, so the
		// last two rows must be hidden.
		Func<TournamentLevelsMenuManager> open = () => Show<TournamentLevelsMenuManager>("Menus/TournamentLevelsMenu", t => t.tournamentTeamsRankingArray = Enumerable.Range(0, 12).Select(i => {
			GameObject row = new GameObject("row") { transform = { parent = t.transform } };
			row.AddComponent<UISprite>();
			for (int j = 0; j < 4; j++) new GameObject("cell") { transform = { parent = row.transform } }.AddComponent<UILabel>();
			return row;
		}).ToArray());
		TournamentLevelsMenuManager menu = open();
		List<tournamentTeam> league = League();
		Assert.Equal(10, league.Select(t => t.name).Distinct().Count());
		// A new league is drawn with ten distinct teams and the player's team first.
		Assert.Equal("BRA", league[0].name);
		Assert.Equal("0", menu.matchesPlayedLabel.text);
		Assert.Equal(league[9].name, Sprite(menu.tournamentTeamsRankingArray[9]));
		Assert.True(menu.tournamentTeamsRankingArray[9].activeSelf);
		Assert.False(menu.tournamentTeamsRankingArray[10].activeSelf);
		menu.backButtonClicked();
		Frames();
		Shown("SelectionMenu");
		// These edits are saved, and then the in-memory league is emptied, so the menu that opens
		// next must load the saved league.
		league[1].alreadyPlayedWithHost = true;
		league[3].win = 2;
		league[3].lose = 1;
		league[3].pointss = 6;
		GameConstants.tournamentMatchNumber = 9;
		GameConstants.SavetournamentStaticVariablesValue();
		GameConstants.tournamentPlayingTeams = new ArrayList();
		menu = open();
		Assert.Equal("9", menu.matchesPlayedLabel.text);
		Assert.Equal(league[3].name, Sprite(menu.tournamentTeamsRankingArray[3]));
		// The row's four labels read "2 1 0 6" from the saved win 2, lose 1 and 6 points.
		Assert.Equal("2 1 0 6", string.Join(" ", menu.tournamentTeamsRankingArray[3].GetComponentsInChildren<UILabel>().Select(l => l.text)));
		// At match number 9 next stays on the levels menu instead of opening the stadium menu.
		menu.nextButtonClicked();
		Frames();
		Shown("TournamentLevelsMenu", "StadiumSelectMenu");
		GameConstants.tournamentMatchNumber = 1;
		menu.nextButtonClicked();
		Frames();
		// league[1] is flagged as already played, and the opponent chosen is league[2].
		Assert.Equal(league[2].name, ControllerScript.team2);
		Assert.Equal(S.STADIUM_SELECTION_MENU, MenuManager.state);
		Shown("StadiumSelectMenu", "TournamentLevelsMenu");
	}

	[Fact]
	public void TournamentMatchEndPaysShowsTheScoreAndOffersNextRestartQuit(){
		TournamentMatchEndMenuManager menu = MatchEnd(3, "BRA");
		Assert.Equal("1 - 0", menu.goalsLabel.text);
		Assert.Equal("GER", menu.team2Sprite.spriteName);
		// Sixty frames let the counting label reach the 50 coins paid for the win; the match
		// number 4 is already saved.
		Frames(60);
		Assert.Equal("50", menu.coinsEarn.text);
		Assert.Equal(4, PlayerPrefs.GetInt("TournamentMatchNumber", 0));
		// With time stopped, next must set the time scale back to 1 before leaving the match.
		Time.timeScale = 0;
		menu.nextMatchButtonClicked();
		Frames();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(S.TOURNAMENT_MENU, MenuManager.state);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Frames();
		Shown("TournamentLevelsMenu", "MainMenu");
		menu.restartButtonClicked();
		Frames();
		Assert.Equal("Football_Match", Application.loadedLevelName);
		// After restart, the saved state holds match number 3 and no points, the values from
		// before this match.
		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Equal(3, GameConstants.tournamentMatchNumber);
		Assert.Equal(0, League().Sum(t => t.pointss));
		menu.QuitMatchButtonClicked();
		Frames(2);
		Assert.Equal(S.MAIN_MENU, MenuManager.state);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Shown("MainMenu", "TournamentLevelsMenu");
	}

	[Fact]
	public void SummaryShowsTheStatsThenContinuesIntoTheSecondHalfOrTheMatchEnd(){
		GameConstants.mySelectedTeam = ControllerScript.winningTeam = "BRA";
		ControllerScript.team2 = "GER";
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamPasses = 7;
		GameModeManager.mode = M.TOURNAMENT;
		PlayerPrefs.SetInt("MatchedPlayed", 2);
		Tagged<AdManager>("UI");
		InGameState_Script game = Tagged<Camera>("MainCamera").gameObject.AddComponent<InGameState_Script>();
		game.state = InGameState_Script.InGameState.BREAK_TIME;
		GameObject joystick = Tagged<UISprite>("MobileJoystick").gameObject;
		Time.timeScale = 0;
		SummaryMenuManager menu = Summary(30);
		Assert.Equal("HALF TIME", menu.title.text);
		Assert.Equal("2", menu.goals_team1.text);
		Assert.Equal("7", menu.pass_team2.text);
		Assert.Equal(AdConstants.States.OnLevelsMenu, AdConstants.currentState);
		Assert.False(menu.content.activeSelf);
		Assert.False(joystick.activeSelf);
		Frames(1, 2f);
		Assert.True(menu.content.activeSelf);
		Assert.False(IsOpen("RateUsDialog(Clone)"));
		Assert.Contains("firstMatchComplete:firstimeplaying:mode:TOURNAMENT", log.ToString());
		menu.continueButtonClicked();
		Frames();
		Assert.Equal(InGameState_Script.InGameState.PREPARE_TO_KICK_OFF, game.state);
		Assert.True(joystick.activeSelf);
		Assert.False(IsOpen("SummaryMenu(Clone)"));
		menu = Summary(90);
		Assert.Equal("SUMMARY", menu.title.text);
		Assert.Equal(AdConstants.States.OnGameOver, AdConstants.currentState);
		Assert.Contains("firstMatchComplete:firstimeplaying:winGoal:2", log.ToString());
		Frames(1, 2f);
		Shown("RateUsDialog");
		menu.continueButtonClicked();
		Frames();
		Shown("MatchEndMenu_Tournament", "SummaryMenu");
		PlayerPrefs.SetInt("MatchedPlayed", 3);
		Summary(90);
		Frames(1, 2f);
		Shown("UnlockAllItmesDialog");
	}

	[Fact]
	public void UnlocksTakeExactlyTheCostAndOneShortShowsTheCoinsDialog(){
		GameConstants.updateCoins(499);
		// 499 is one short of the 500 cost, and 199 below is one short of 200, so each attempt
		// opens the coins dialog instead of a confirmation.
		SelectionMenuListener menu = Modes();
		menu.OpenKnockout();
		Assert.Equal("KnockOut Mode needs 500 bucks", CoinsDialog());
		menu.Opentournament();
		Assert.Equal("Tournament Mode needs 500 bucks", CoinsDialog());
		GameConstants.updateCoins(199);
		Stadiums().stadiumTwoButtonClicked();
		Assert.Equal("ICELAND needs 200 bucks", CoinsDialog());
		Assert.False(ControllerScript.isStadiumUnlock("stadium2") || GameConstants.isKnockoutUnlocked() || GameConstants.isTournamentUnlock());
		// updateCoins sets the balance, as the zero left after each 500 purchase shows.
		GameConstants.updateCoins(500);
		menu.OpenKnockout();
		// Cancelling keeps knockout locked and the coins, and the selection menu stays open.
		Assert.Equal("Unlock KNOCKOUT MODE for 500 bucks", Answer(false));
		Shown("SelectionMenu");
		menu.Opentournament();
		Assert.Equal("Unlock TOURNAMENT MODE for 500 bucks", Answer(true));
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameConstants.isTournamentUnlock());
		Assert.False(GameConstants.isKnockoutUnlocked());
		Shown("TournamentLevelsMenu");
		GameConstants.updateCoins(500);
		Modes().OpenKnockout();
		Answer(true);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameConstants.isKnockoutUnlocked());
		Shown("KnockoutLevelsMenu");
		Shown("AchievementDialog");
		Assert.Contains("Unlock:knockout", log.ToString());
	}

	[Fact]
	public void MatchResultsScoreThePairSimulateTheOthersAndSaveTheSortedTable(){
		// Each row is winner, then BRA and GER as points followed by wins, draws and losses, then
		// the coins paid: a win 3 points and 50 coins, a draw 1 point each and 70, a loss 75.
		string[][] results = { new[] { "BRA", "3 100", "0 001", "50" }, new[] { "", "1 010", "1 010", "70" }, new[] { "GER", "0 001", "3 100", "75" } };
		foreach (string[] result in results) {
			MatchEnd(0, result[0]);
			List<tournamentTeam> table = League();
			Func<string, string> row = name => table.Where(t => t.name == name).Select(t => t.pointss + " " + t.win + t.draw + t.lose).Single();
			Assert.Equal(result[1], row("BRA"));
			Assert.Equal(result[2], row("GER"));
			Assert.Equal(int.Parse(result[3]), GameConstants.getCoins());
			List<tournamentTeam> others = table.Where(t => t.name != "BRA" && t.name != "GER").ToList();
			// Every other team has 0, 1 or 2 points, matching one loss, draw or win, and the eight
			// together hold 8, so each simulated pairing hands out 2 points.
			foreach (tournamentTeam t in others) Assert.Equal(new[] { "001", "010", "100" }[t.pointss], "" + t.win + t.draw + t.lose);
			Assert.Equal(8, others.Sum(t => t.pointss));
			// The saved table is sorted by points in ascending order.
			Assert.Equal(table.Select(t => t.pointss).OrderBy(p => p), table.Select(t => t.pointss));
			GameConstants.LoadtournamentStaticVariablesValue();
			// Match 0 is saved as match number 1, in the same team order as the table.
			Assert.Equal(1, GameConstants.tournamentMatchNumber);
			Assert.Equal(table.Select(t => t.name + t.pointss), League().Select(t => t.name + t.pointss));
		}
	}

	[Fact]
	public void LastMatchCrownsTheLeadersEvenSharedAndResetsTheLeague(){
		// Match 8 is the last: BRA ends on 24 and leads, so the victory menu opens with no next
		// button.
		TournamentMatchEndMenuManager menu = MatchEnd(8, "BRA", 21, 0, 10);
		Shown("VictoryMenu");
		Assert.True(menu.nextMatchButton == null);
		// The draw brings BRA and GER level on 21 each, and a shared lead still counts as victory.
		MatchEnd(8, "", 20, 20, 10);
		Shown("VictoryMenu", "LostMenu");
		// GER ends on 33 and BRA on 10, so the lost menu opens and the league is cleared; the
		// default of 8 shows that the saved match number really was written as 0.
		MatchEnd(8, "GER", 10, 30);
		Shown("LostMenu", "VictoryMenu");
		Assert.Equal(0, GameConstants.tournamentMatchNumber);
		Assert.Empty(GameConstants.tournamentPlayingTeams);
		Assert.Equal(0, PlayerPrefs.GetInt("TournamentMatchNumber", 8));
	}

	[Fact]
	public void TimeArrowsStopAtOneAndFive(){
		ControllerScript.setGamePlayTimeFactor(1);
		VersusMenuListener menu = Versus();
		UILabel time = menu.time.GetComponent<UILabel>();
		// From 1 the left arrow keeps the factor at 1; five right clicks stop at 5.
		menu.LeftArrowClick();
		Assert.Equal("1", time.text);
		Assert.Equal(1, ControllerScript.getGamePlayTimeFactor());
		for (int i = 0; i < 5; i++) menu.RightArrowClick();
		Assert.Equal("5", time.text);
		Assert.Equal(5, ControllerScript.getGamePlayTimeFactor());
	}

	[Fact]
	public void TeamChangeConfirmSavesAndResetsBothModesCancelKeepsTheTeam(){
		GameConstants.mySelectedTeam = "BRA";
		GameConstants.saveMySelectedTeam();
		PlayerPrefs.SetInt("KnockoutLevel", 4);
		GameConstants.tournamentMatchNumber = 3;
		TeamSelectionMenuListener menu = TeamMenu();
		menu.sliderFlagButtonClicked(new GameObject("GER"));
		// With BRA already saved, picking another team asks for confirmation because both modes
		// would be reset.
		menu.nextButtonClicked();
		// Cancel keeps BRA both in memory and saved, and the 4/3 progress is untouched.
		Assert.Equal("knockouts, tournaments will be reset. ? ", Answer(false));
		Assert.Equal("BRA", GameConstants.mySelectedTeam);
		Assert.Equal("BRA", PlayerPrefs.GetString("MySelectedTeam", ""));
		Assert.Equal("4/3", Progress());
		Shown("SelectionMenu");
		menu = TeamMenu();
		menu.sliderFlagButtonClicked(new GameObject("GER"));
		menu.nextButtonClicked();
		// Confirming saves GER and resets both the knockout level and the tournament match number.
		Answer(true);
		Assert.Equal("GER", PlayerPrefs.GetString("MySelectedTeam", ""));
		Assert.Equal("0/0", Progress());
		Shown("SelectionMenu");
	}

	[Fact]
	public void CancelledDialogsKeepProgressAndLeaveNoHandlerBehind(){
		PlayerPrefs.SetInt("KnockoutLevel", 4);
		GameConstants.tournamentMatchNumber = 3;
		SettingsMenuListener settings = Settings();
		settings.ResetKnockout();
		Answer(false);
		settings.ResetTournament();
		Answer(false);
		Assert.Equal("4/3", Progress());
		// Cancelled resets leave progress as it was, and CloseDialog removes the settings menu.
		settings.CloseDialog();
		Frames();
		Assert.False(IsOpen("SettingsMenu(Clone)"));
		GameConstants.updateCoins(200);
		StadiumSelectionMenu stadiums = Stadiums();
		stadiums.stadiumTwoButtonClicked();
		// The unlock costs exactly 200; cancelling keeps the coins for the stadium 3 unlock that
		// follows.
		Assert.Equal("Unlock STADIUM for 200 bucks", Answer(false));
		Shown("StadiumSelectMenu");
		stadiums.stadiumThreeButtonClicked();
		Answer(true);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(ControllerScript.isStadiumUnlock("stadium3"));
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		// Confirming spends all 200, unlocks and selects stadium 3 only, moves on to the uniform
		// menu and leaves tournament progress alone.
		Assert.Equal(3, ControllerScript.getCurrentSelectedStadium());
		Shown("UniformSelectMenu");
		Assert.Equal("4/3", Progress());
	}
}
