/*
 * Checks the game's service wrappers: Android billing and the StoreKit bridge, menu music, Google
 * Play sign-in and leaderboards, ad networks by menu state, analytics, settings kept in
 * PlayerPrefs and the tournament save file. Purchase and restore events are collected in the order
 * they are raised and compared as whole sequences. The other checks search the shared log text or
 * count phrases in it. Restart is called between writes and reads to show that values survive a
 * new session.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest {
	readonly List<string> events = new List<string>();

	/// <summary>
	/// The handlers are attached before AndroidInapp is added, because adding it starts billing and
	/// runs a restore at once, which gives the first "restored " entry.
	/// </summary>
	void StartBilling(){
		GameBillingManager.itemPurchaseCompleteEvent += key => events.Add("bought " + key);
		GameBillingManager.itemRestoreSuccessfullEvent += keys => events.Add("restored " + keys);
		new GameObject().AddComponent<AndroidInapp>();
	}

	static MenuMusicController Music(){
		GameObject go = new GameObject("BGMController");
		go.AddComponent<AudioSource>();
		MenuMusicController music = go.AddComponent<MenuMusicController>();
		// Two clips, so play must pick one of them.
		music.menuMusicLoop = new[] { new AudioClip(), new AudioClip() };
		return music;
	}

	// The next session: PlayerPrefs read again from their file.
	static void Restart(){
		EngineHost.PersistentDataPath = Application.persistentDataPath;
	}

	int Count(string text){
		// n occurrences split the text into n + 1 pieces, so "a x b x" split on "x" gives 3 pieces
		// and a count of 2.
		return log.ToString().Split(text).Length - 1;
	}

	static void Show(AdManager ads, AdConstants.States state){
		// ChangeState acts on AdConstants.currentState, so the state must be set first.
		AdConstants.currentState = state;
		ads.ChangeState();
	}

	[Fact]
	public void BillingStartSetsUpSixProductsAndRestores(){
		StartBilling();
		Assert.True(GameBillingManager.isInited);
		// Billing start-up asks for details of all six product keys in this order.
		Assert.Contains("details of remove_ads, unlimited_energy, buy_100_coins, buy_300_coins, buy_500_coins, restart_match", log.ToString());
		Assert.Equal(new[] { "restored " }, events);
	}

	[Fact]
	public void PaidPurchaseIsOwnedUntilConsumed(){
		StartBilling();
		AndroidInAppPurchaseManager.pay = true;
		GameBillingManager.purchase(GameConstants.INAPPKEY_REMOVEADS);
		GameBillingManager.RestoreProducts();
		GameBillingManager.consume(GameConstants.INAPPKEY_REMOVEADS);
		GameBillingManager.RestoreProducts();
		// A paid purchase shows up in the restore until it is consumed; after that the restore
		// string is empty again.
		Assert.Equal(new[] { "restored ", "bought remove_ads", "restored remove_ads", "restored " }, events);
		Assert.Contains("consume remove_ads", log.ToString());
	}

	[Fact]
	public void StoreKitRequestsReachTheNativeSideAndAnswersRaiseEvents(){
		IOS_StoreKitManagerScript.itemPurchaseCompleteEvent += key => events.Add("bought " + key);
		IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent += keys => events.Add("restored " + keys);
		GameObject store = new GameObject();
		store.AddComponent<IOS_StoreKitManagerScript>();
		IOS_StoreKitManagerScript.PurchaseItem("remove_ads");
		IOS_StoreKitManagerScript.RestoreProducts();
		store.SendMessage("InAppSuccessfull", "remove_ads");
		store.SendMessage("InAppFailed", "buy_100_coins");
		store.SendMessage("RestoreSuccessfull", "remove_ads");
		store.SendMessage("RestoreFailed", "");
		// A failed purchase still raises the purchase event with an empty key, while a failed
		// restore raises nothing.
		Assert.Equal(new[] { "bought remove_ads", "bought ", "restored remove_ads" }, events);
	}

	[Fact]
	public void MenuMusicKeepsOneInstanceAndPlaysWhenSoundIsOn(){
		MenuMusicController music = Music();
		// Creating the music controller also opens the loading menu.
		Assert.True(IsOpen("LoadingMenu(Clone)"));
		GameObject second = Music().gameObject;
		Application.LoadLevel("MainMenuScene");
		Frames();
		// Only the first controller survives the scene load; Unity's bool conversion of the second
		// object is false once it is destroyed.
		Assert.False(second);
		Assert.Same(music, MenuMusicController.instance);
		AudioSource audio = music.GetComponent<AudioSource>();
		music.play();
		AudioClip clip = audio.clip;
		Assert.Contains(clip, music.menuMusicLoop);
		music.menuMusicLoop = new[] { new AudioClip() };
		// While a clip is already set, play keeps it even though the loop list has changed.
		music.play();
		Assert.Same(clip, audio.clip);
		music.stop();
		Assert.False(audio.isPlaying);
		PlayerPrefs.SetInt("soundEnabled", 0);
		// With sound disabled in PlayerPrefs, play starts nothing.
		music.play();
		Assert.False(audio.isPlaying);
	}

	[Fact]
	public void GooglePlaySignsInAtStartAndItsButtonsReachTheServices(){
		// This setting makes the manager sign the player in when it starts.
		GameConstants.signupGooglePlayServices = 1;
		GameObject go = new GameObject();
		go.tag = "GooglePlayServices";
		GooglePlayServicesManager manager = go.AddComponent<GooglePlayServicesManager>();
		go.AddComponent<GooglePlayServicesHandling>();
		Frames();
		Assert.Contains("Player Authed", log.ToString());
		foreach (string label in new[] { "Leaderboard", "Achievments", "In app", "Submit Score", "Local Notificatoins", "Rate Us Dialog", " Dialog", "Create Google Plus Button ", "Open Facebook" }) {
			EngineHost.Press(label);
			Frames();
		}
		foreach (string shown in new[] { "leaderboard top_scores", "Games: achievements", "buy remove_ads: not paid", "score 60 sent to top_scores", "Notification in 86400 s: Your team misses you", "Rate us pop-up", "Dialog: ", "Google+ button: https://play.google.com", "OpenURL https://www.facebook.com/" })
			Assert.Contains(shown, log.ToString());
		// The leaderboard is kept in a private field, so reflection reads it to check the 60
		// points sent by the Submit Score button.
		GPLeaderBoard board = (GPLeaderBoard)typeof(GooglePlayServicesManager).GetField("loadedLeaderBoard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Assert.Equal(60, board.score);
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		// Pressing the button while disconnected connects again but does not show the leaderboard
		// a second time.
		EngineHost.Press("Leaderboard");
		Frames();
		Assert.True(GooglePlayConnection.CheckState());
		Assert.Equal(1, Count("leaderboard top_scores"));
	}

	[Fact]
	public void SocialHelpersKeepTheRateFlagAndSendScoresWhileConnected(){
		GoogleDataSave.userHasRatedApp();
		Restart();
		Assert.True(ControllerScript.hasUserRatedApp());
		GooglePlayConnection.instance.connect();
		GoogleDataSave.submitScoreToLeaderBoard(7, "top_scores");
		ControllerScript.submitScoreToLeaderBoard(9, "top_scores");
		GoogleDataSave.displayLeaderBoard("top_scores");
		Assert.Contains("score 7 sent to top_scores", log.ToString());
		Assert.Contains("score 9 sent to top_scores", log.ToString());
		// Both submits reach the leaderboard, and the later score of 9 is the one kept.
		Assert.Equal(9, GooglePlayManager.instance.GetLeaderBoard("top_scores").score);
		Assert.Contains("Google Play Games: leaderboard top_scores", log.ToString());
	}

	[Fact]
	public void AdsShowPerStateFromPromotionAdTheTestButtonsAndUpsight(){
		Program.Main(new string[0]);
		Assert.Contains("Unity Ads initialised for game 1000001", log.ToString());
		Assert.Contains("Upsight init with token phtoken-madeup-0001", log.ToString());
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		new GameObject().AddComponent<PromotionAd>();
		Frames();
		Assert.Equal(1, Count("shown for placement interstital_ad"));
		// The loop relies on the enum order running from OnMainMenu to OnGameOver.
		for (AdConstants.States state = AdConstants.States.OnMainMenu; state <= AdConstants.States.OnGameOver; state++) Show(ui.GetComponent<AdManager>(), state);
		Assert.Equal(1, Count("Amazon interstitial"));
		Assert.Equal(1, Count("Unity Ads video shown in zone default, game paused"));
		Assert.Equal(0, Count("Chartboost") + Count("AdMob") + Count("Vungle") + Count("AdColony"));
		new GameObject().AddComponent<UIHandling>();
		log.GetStringBuilder().Clear();
		// The labels are pressed exactly as spelled, and each must show its own ad once.
		foreach (string network in new[] { "Chartbhoost", "Playhaven", "AdColony", "Unity", "Amazon", "Admob", "Vungle", "ChartbhoostVideo" }) {
			EngineHost.Press(network);
			Frames();
		}
		foreach (string shown in new[] { "Chartboost interstitial", "shown for placement interstital_ad", "AdColony video", "Unity Ads video", "Amazon interstitial", "AdMob interstitial", "Vungle video", "Chartboost video" })
			Assert.Equal(1, Count(shown));
		// Pausing and resuming sends exactly one Upsight app-open request.
		EngineHost.Pause(true);
		EngineHost.Pause(false);
		Assert.Equal(1, Count("Upsight app open request"));
		ui.GetComponent<UpSightUIManger>().ShowPlayhavenMoreGames();
		ui.GetComponent<UpSightUIManger>().ShowPlayhavenOnBecomeActive();
		Assert.Contains("content shown for placement more_games", log.ToString());
		Assert.Contains("preloaded for placement more_games", log.ToString());
		Assert.Contains("content shown for placement onbecomeactive_ad", log.ToString());
	}

	[Fact]
	public void AnalyticsTrackScreensEventsAndPurchases(){
		new GameObject().AddComponent<GoogleUIAnalytics>();
		Assert.Contains("tracking started", log.ToString());
		GoogleUIAnalytics.instance.LogScreen("MainMenu");
		GameAnalyticsManager.SendCustomEvent("KnockoutUnlocked");
		GoogleUIAnalytics.instance.PurchaseTackingExample();
		Assert.Contains("view MainMenu", log.ToString());
		Assert.Contains("event Category/Action/KnockoutUnlocked 100 screen=main", log.ToString());
		Assert.Contains("transaction 0_123456 In-app Store", log.ToString());
		Assert.Contains("item 0_123456 Level Pack: Space L_789", log.ToString());
	}

	[Fact]
	public void SettingsAreKeptAcrossSessionsAndTheMatchSceneLoads(){
		MenuMusicController music = Music();
		ControllerScript.toggleSoundOnOff(true);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		ControllerScript.toggleSoundOnOff(false);
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		ControllerScript.toggleRadarOnOff(false);
		ControllerScript.toggleFacebookSharingOnOff(0);
		ControllerScript.userHasViewedTutorial();
		ControllerScript.recordAMatchComplete();
		ControllerScript.recordAMatchWon();
		ControllerScript.setGamePlayTimeFactor(5);
		ControllerScript.setCurrentSelectedStadium(3);
		ControllerScript.setCurrentSelectedUniform(4);
		ControllerScript.unlockStadium("stadium2");
		Restart();
		Assert.False(ControllerScript.isSoundOn() || ControllerScript.isRadarOn() || ControllerScript.isFacebookSharingEnabled());
		Assert.True(ControllerScript.hasUserViewedTutorial() && ControllerScript.isStadiumUnlock("stadium2"));
		Assert.Equal(new[] { 1, 1, 1, 5, 3, 4 }, new[] { ControllerScript.totalNumberOfMatchesPlayed(), ControllerScript.totalNumberOfMatchesWon(), ControllerScript.totalNumberOfContinounsMatchesWon(), ControllerScript.getGamePlayTimeFactor(), ControllerScript.getCurrentSelectedStadium(), ControllerScript.getCurrentSelectedUniform() });
		ControllerScript.lockStadiums();
		Restart();
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		ControllerScript.team2 = "BRA";
		// The sharing message names the opponent held in team2.
		Assert.StartsWith("WOW.. I just beat BRA in ", ControllerScript.getSocialSharingMessage());
		EngineHost.Scene("Football_match");
		ControllerScript.LoadGamePlayScene();
		Assert.True(IsOpen("LoadingMenu(Clone)"));
		Frames();
		Assert.Equal("Football_match", Application.loadedLevelName);
		AudioSource crowd = new GameObject().AddComponent<AudioSource>();
		crowd.gameObject.AddComponent<SoundEffectManager>();
		// In the match scene the sound toggle drives the crowd sound, while the menu music stays
		// stopped.
		ControllerScript.toggleSoundOnOff(true);
		Assert.True(crowd.isPlaying);
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		ControllerScript.toggleSoundOnOff(false);
		Assert.False(crowd.isPlaying);
	}

	[Fact]
	public void TournamentIsSavedLoadedAndReset(){
		GameConstants.tournamentPlayingTeams.Add(new tournamentTeam("BRA", 6, 2, true, 2, 0, 0, true));
		GameConstants.tournamentMatchNumber = 2;
		GameConstants.tournamentOppenentTeam = "ESP";
		GameConstants.SavetournamentStaticVariablesValue();
		// The tournament is written to playerInfo.dat under the persistent data path.
		Assert.True(File.Exists(Application.persistentDataPath + "/playerInfo.dat"));
		GameConstants.tournamentPlayingTeams = new ArrayList();
		Restart();
		GameConstants.LoadtournamentStaticVariablesValue();
		tournamentTeam team = (tournamentTeam)Assert.Single(GameConstants.tournamentPlayingTeams);
		Assert.Equal("BRA", team.name);
		Assert.Equal(6, team.pointss);
		Assert.Equal(2, GameConstants.tournamentMatchNumber);
		Assert.Equal("ESP", GameConstants.tournamentOppenentTeam);
		// The reset writes an empty tournament, so the team added to memory afterwards is not
		// loaded back.
		GameConstants.tournamentQuitAndResetStaticVariables();
		GameConstants.tournamentPlayingTeams.Add(team);
		Restart();
		GameConstants.LoadtournamentStaticVariablesValue();
		Assert.Empty(GameConstants.tournamentPlayingTeams);
		Assert.Equal(0, GameConstants.tournamentMatchNumber);
		Assert.Equal("", GameConstants.tournamentOppenentTeam);
	}

	[Fact]
	public void RestoreStringJoinsOwnedKeysByBarsAndUnpaidPurchasesOwnNothing(){
		StartBilling();
		GameBillingManager.purchase(GameConstants.INAPPKEY_UNLIMITED_ENERGY);
		// An unpaid purchase owns nothing, so this restore string is empty.
		GameBillingManager.RestoreProducts();
		AndroidInAppPurchaseManager.pay = true;
		GameBillingManager.purchase(GameConstants.INAPPKEY_UNLIMITED_ENERGY);
		GameBillingManager.purchase(GameConstants.INAPPKEY_500_COINS);
		GameBillingManager.RestoreProducts();
		foreach (string key in new[] { "buy_300_coins", "restart_match", "buy_100_coins", "remove_ads" }) GameBillingManager.purchase(key);
		GameBillingManager.RestoreProducts();
		// Keys come back in a fixed product order, not the order they were bought in, and while
		// remove_ads is not owned the string starts with a bar.
		Assert.Equal(new[] { "restored ", "restored ", "bought unlimited_energy", "bought buy_500_coins", "restored |unlimited_energy|buy_500_coins" }, events.GetRange(0, 5));
		// Index 9 is the third restore, coming after five entries and four purchase events.
		Assert.Equal("restored remove_ads|unlimited_energy|restart_match|buy_100_coins|buy_300_coins|buy_500_coins", events[9]);
	}

	[Fact]
	public void AdManagerShowsOnEveryNthCallUntilAdsAreRemovedAndSkipsAnUnreadyUnityAd(){
		GameObject ui = new GameObject();
		ui.SetActive(false);
		AdManager ads = ui.AddComponent<AdManager>();
		ui.AddComponent<UnityAdUIManager>();
		// "1" turns each network on for its state; main-menu ads show on every second call and
		// game-over ads on every call.
		AdConstants.fOnMainMenuChartbhoost = AdConstants.fOnGameoverUnityAdVideo = AdConstants.fOnGameoverAdColonyVideo = "1";
		AdConstants.fOnMainMenuShowAfterCount = 2;
		AdConstants.fOnGameoverShowAfterCount = 1;
		List<int> shown = new List<int>();
		foreach (AdConstants.States state in new[] { AdConstants.States.OnMainMenu, AdConstants.States.OnGameOver, AdConstants.States.OnMainMenu, AdConstants.States.OnMainMenu, AdConstants.States.OnMainMenu }) {
			Show(ads, state);
			shown.Add(Count("Chartboost interstitial"));
		}
		// Only the second and fourth main-menu calls show an ad.
		Assert.Equal(new[] { 0, 0, 1, 1, 2 }, shown);
		Assert.Equal(0, Count("Unity Ads video"));
		// With the object inactive, the game-over Unity video is skipped and AdColony plays
		// instead.
		Assert.Equal(1, Count("AdColony video"));
		ui.SetActive(true);
		Show(ads, AdConstants.States.OnGameOver);
		Assert.Equal(1, Count("Unity Ads video"));
		Assert.Equal(1, Count("AdColony video"));
		// Once ads are turned off, neither state shows anything more.
		StoreItemsManagerScript.turnOffAds();
		Show(ads, AdConstants.States.OnMainMenu);
		Show(ads, AdConstants.States.OnMainMenu);
		Show(ads, AdConstants.States.OnGameOver);
		Assert.Equal(2, Count("Chartboost interstitial"));
		Assert.Equal(1, Count("Unity Ads video"));
	}

	[Fact]
	public void ScoreIsDroppedWhileDisconnected(){
		GoogleDataSave.submitScoreToLeaderBoard(7, "top_scores");
		ControllerScript.submitScoreToLeaderBoard(9, "top_scores");
		Assert.DoesNotContain("score", log.ToString());
		Assert.Null(GooglePlayManager.instance.GetLeaderBoard("top_scores"));
	}

	[Fact]
	public void AchievementDialogsOpenOnceAtTenWonAndFiveInARow(){
		string opened = "";
		for (int won = 1; won <= 12; won++) {
			ControllerScript.recordAMatchWon();
			GameObject dialog = EngineHost.Find("AchievementDialog(Clone)");
			if (dialog) opened += won + " ";
			Object.Destroy(dialog);
			Frames();
		}
		// The dialogs open at five wins in a row and again at ten wins, and at no other count.
		Assert.Equal("5 10 ", opened);
		// Reaching these counts a second time opens no dialog, because each achievement dialog
		// opens only once.
		PlayerPrefs.SetInt("MatchedWon", 9);
		PlayerPrefs.SetInt("ContinounsMatchedWon", 4);
		ControllerScript.recordAMatchWon();
		Assert.False(IsOpen("AchievementDialog(Clone)"));
	}

	[Fact]
	public void FacebookPageOpensTheAppOnlyWhenItsPackageIsInstalled(){
		AndroidJavaObject.installedPackages.Add("com.facebook.orca");
		GoogleDataSave.OpenFacebookPage();
		// Only the messenger package is installed here, so the web page opens; with the main app
		// installed the profile link opens instead.
		Assert.StartsWith("https://www.facebook.com/", EngineHost.LastOpenedUrl);
		AndroidJavaObject.installedPackages.Add("com.facebook.katana");
		GoogleDataSave.OpenFacebookPage();
		Assert.StartsWith("fb://profile/", EngineHost.LastOpenedUrl);
	}
}
