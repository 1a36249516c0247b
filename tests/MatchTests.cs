/*
 * xUnit tests that drive the game's menus, HUD and match scripts through EngineHost. Each test
 * builds plain objects or registers prefabs, opens copies, and steps frames with Frames. It then
 * checks fields, saved flags, the last opened URL, the log, and which clones are still open. The
 * helpers at the top build the shared fixtures: tagged objects, labels with a script beside them,
 * and the HUD, store, shop dialog and more-games prefabs. Purchases go through GameBillingManager
 * and AndroidInAppPurchaseManager, whose pay flag decides whether a buy succeeds.
 */
using UnityEngine;
using Xunit;

public class MatchTests : GameTest {
	/// <summary>
	/// Names the object after its tag, so one string both tags it for the game scripts that look it
	/// up and names it for IsOpen.
	/// </summary>
	static GameObject Tagged(string tag){
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Puts the UILabel and script T on one object, for scripts that write their text into the
	/// label beside them.
	/// </summary>
	static UILabel Label<T>(string name) where T : Component {
		UILabel label = new GameObject(name).AddComponent<UILabel>();
		label.gameObject.AddComponent<T>();
		return label;
	}

	/// <summary>
	/// The golden shoe gets a known starting sprite, and both buttons get a UIButton, because the
	/// HUD tests read or swap their sprites. Frames then runs Start before any test presses a
	/// button.
	/// </summary>
	static HudButtonListener Hud(){
		Prefab<HudButtonListener>("Menus/HUD", h => {
			h.goldenShoeButton.spriteName = "goldenShoeNormal";
			h.goldenShoeButton.gameObject.AddComponent<UIButton>();
			h.sprintButton.gameObject.AddComponent<UIButton>();
		});
		HudButtonListener hud = Open<HudButtonListener>("Menus/HUD");
		Frames();
		return hud;
	}

	static StoreMenuListener Store(){
		Prefab<StoreMenuListener>("Menus/StoreMenu");
		return Open<StoreMenuListener>("Menus/StoreMenu");
	}

	/// <summary>
	/// The listener sits on a child named Body under a root named after the dialog. Checking IsOpen
	/// on the root's clone name therefore proves that closing removes the whole dialog, not just
	/// the listener's object.
	/// </summary>
	static ShopDialogListener Shop(string name){
		EngineHost.Prefab("SubMenus/" + name, () => {
			GameObject body = new GameObject("Body");
			body.AddComponent<ShopDialogListener>();
			body.transform.parent = new GameObject(name).transform;
			return body.transform.root.gameObject;
		});
		return Open<Transform>("SubMenus/" + name).gameObject.GetComponentInChildren<ShopDialogListener>();
	}

	static MoreGamesSlidingMenuManager MoreGames(){
		Prefab<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesMenu");
		return Open<MoreGamesSlidingMenuManager>("SubMenus/MoreGamesMenu");
	}

	[Fact]
	public void VictoryMenuSilencesTheMusicForItsSoundUntilClosed(){
		// The controller gets one clip so that play() has something to start; music is the
		// AudioSource the victory sound must silence.
		GameObject bgm = new GameObject("BGMController");
		AudioSource music = bgm.AddComponent<AudioSource>();
		bgm.AddComponent<MenuMusicController>().menuMusicLoop = new[] { new AudioClip() };
		MenuMusicController.instance.play();
		// The victory prefab carries its own AudioSource, which is expected to play while the menu
		// is up.
		Prefab<VictoryMenuListener>("Menus/VictoryMenu", v => v.gameObject.AddComponent<AudioSource>());
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		VictoryMenuListener victory = Open<VictoryMenuListener>("Menus/VictoryMenu");
		Frames();
		Assert.Equal("TOURNAMENT WON", victory.text.text);
		Assert.False(music.isPlaying);
		Assert.True(victory.GetComponent<AudioSource>().isPlaying);
		// After the menu's Destroy and one frame, the music must play again and the clone must be
		// gone.
		victory.Destroy();
		Frames();
		Assert.True(music.isPlaying);
		Assert.False(IsOpen("VictoryMenu(Clone)"));
	}

	[Fact]
	public void StorePurchasesGrantTheirItemsAndBackReturnsToTheLastMenu(){
		// Billing is set up before the store opens, and pay makes every buy in this test succeed.
		GameBillingManager.init();
		AndroidInAppPurchaseManager.pay = true;
		StoreMenuListener store = Store();
		store.Coins100ButtonClicked();
		store.Coins300ButtonClicked();
		store.Coins500ButtonClicked();
		store.RemoveAdsButtonClicked();
		store.UnlimitedEnergyButtonClicked();
		// 100 + 300 + 500 from the three coin packs gives 900; remove-ads and unlimited energy add
		// no coins.
		Assert.Equal(900, GameConstants.getCoins());
		Assert.Equal("900", store.coinsCounter.text);
		Assert.False(StoreItemsManagerScript.shouldDisplayAds());
		// Clearing both flags leaves only the billing inventory's record of the buys. Restore must
		// then log all five SKUs in this order and set both flags again.
		PlayerPrefs.SetInt("AdsRemoved", 0);
		PlayerPrefs.SetInt("UnlimitedEnergyUnlocked", 0);
		store.restorePurchasesButtonClicked();
		Assert.Contains("restoreSuccessfull -> remove_ads|unlimited_energy|buy_100_coins|buy_300_coins|buy_500_coins", log.ToString());
		Assert.False(StoreItemsManagerScript.shouldDisplayAds());
		Assert.True(StoreItemsManagerScript.isUnlimitedEnergyUnlocked());
		// previousState decides where Back goes; the result is checked both by the open clone and
		// by MenuManager.state.
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		store.BackButtonClicked();
		Frames();
		Assert.True(IsOpen("SelectionMenu(Clone)"));
		Assert.False(IsOpen("StoreMenu(Clone)"));
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
	}

	[Fact]
	public void ShopDialogsBuyTheirItemAndClose(){
		GameBillingManager.init();
		AndroidInAppPurchaseManager.pay = true;
		// The frame after confirming lets the end of frame remove the destroyed dialog.
		Shop("UnlimitedEnergyDialog").confirmPurchaseButtonClicked();
		Frames();
		Assert.True(StoreItemsManagerScript.isUnlimitedEnergyUnlocked());
		Assert.False(IsOpen("UnlimitedEnergyDialog(Clone)"));
		ShopDialogListener removeAds = Shop("RemoveAdsDialog");
		// The pro-version link opens a fixed store page, which is recorded in LastOpenedUrl and
		// never launched.
		removeAds.OpenProVersion();
		Assert.Equal("market://details?id=com.example.premiumapp", EngineHost.LastOpenedUrl);
		removeAds.confirmPurchaseButtonClicked();
		Frames();
		Assert.False(StoreItemsManagerScript.shouldDisplayAds());
		Assert.False(IsOpen("RemoveAdsDialog(Clone)"));
	}

	[Fact]
	public void AlertDialogRaisesItsAnswerAndCoinsDialogShowsTheCost(){
		// These count the two static events; each must fire exactly once across the two dialogs
		// below.
		int yes = 0, no = 0;
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => yes++;
		AlertDialogManager.AlertDialogCancelButtonClicked += () => no++;
		// Both values are static and set before the dialog opens, so the dialog reads them at
		// start.
		AlertDialogManager.descriptionText = "Reset the league?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager alert = Open<AlertDialogManager>("SubMenus/AlertDialog");
		Frames();
		Assert.True(alert.closeButton.activeSelf);
		Assert.Equal("Reset the league?", Answer(true));
		// The second dialog is answered without a frame in between; the counts below show that its
		// cancel still reached the event.
		Open<AlertDialogManager>("SubMenus/AlertDialog");
		Answer(false);
		Assert.Equal(1, yes);
		Assert.Equal(1, no);
		Assert.False(IsOpen("AlertDialog(Clone)"));
		// The description is expected to combine this cost and name once a frame has run.
		CoinsAlertMenuListener.itemCost = 500;
		CoinsAlertMenuListener.itemName = "Tournament";
		CoinsAlertMenuListener coins = Open<CoinsAlertMenuListener>("SubMenus/CoinsAlertDialog");
		Frames();
		Assert.Equal("Tournament needs 500 bucks", coins.descriptionLabel.text);
		coins.closeDialogButtonClicked();
		Frames();
		Assert.False(IsOpen("CoinsAlertDialog(Clone)"));
	}

	[Fact]
	public void MoreGamesMenuSlidesOpenAndClosedAndGivesTheJoystickBack(){
		// The match scene makes the menu act as it does in a match: opening it stops time and
		// hides the joystick. The rate-us test below runs from the main menu instead.
		EngineHost.Load("Football_Match");
		GameObject joystick = Tagged("MobileJoystick");
		MoreGamesSlidingMenuManager menu = MoreGames();
		// The menu starts closed, with its buttons hidden.
		Assert.False(menu.facebookButton.activeSelf);
		menu.knobArrowButtonClicked();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x);
		Assert.True(menu.facebookButton.activeSelf && menu.rateUsButton.activeSelf);
		Assert.False(joystick.activeSelf);
		menu.facebookButtonClicked();
		Assert.StartsWith("https://www.facebook.com/", EngineHost.LastOpenedUrl);
		menu.knobArrowButtonClicked();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.rateUsButton.activeSelf);
		Assert.True(joystick.activeSelf);
		// The third click opens the menu again. Destroying it while it is open must still give the
		// joystick back, which proves the menu restores it on removal and not only through its
		// close button.
		menu.knobArrowButtonClicked();
		Object.Destroy(menu.gameObject);
		Frames();
		Assert.True(joystick.activeSelf);
	}

	[Fact]
	public void SharingDialogTweetsTheSharingMessageAndCloses(){
		// TwitterSharing goes on a UI-tagged object; the dialog's tweet is expected to pass
		// through it.
		Tagged("UI").AddComponent<TwitterSharing>();
		ControllerScript.team2 = "BRA";
		Prefab<SharingDialogListener>("SubMenus/SharingDialog");
		SharingDialogListener dialog = Open<SharingDialogListener>("SubMenus/SharingDialog");
		dialog.ShareOnTwitter();
		// The tweet text is URL-encoded (spaces become %20) and names team2; only its start is
		// checked.
		Assert.StartsWith("https://twitter.com/intent/tweet?text=WOW..%20I%20just%20beat%20BRA%20in%20", EngineHost.LastOpenedUrl);
		dialog.Close();
		Frames();
		Assert.False(IsOpen("SharingDialog(Clone)"));
	}

	[Fact]
	public void OpenUrlButtonOpensItsStorePage(){
		OpenUrlOnButtonClick button = new GameObject("MoreGames").AddComponent<OpenUrlOnButtonClick>();
		button.androidURL = "market://details?id=com.example.other";
		// SendMessage runs the OnClick handler, as a UI click would.
		button.SendMessage("OnClick");
		Assert.Equal(button.androidURL, EngineHost.LastOpenedUrl);
	}

	[Fact]
	public void HudButtonsSetTheMatchFlagsAndOpenTheirMenus(){
		// The HUD starts with these fixtures: a HudScores object to hide, an AdManager and ad
		// settings for the pause, a replay in progress, and Perfect Snatch owned.
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		GameObject scores = Tagged("HudScores");
		Tagged("UI").AddComponent<AdManager>();
		AdConstants.fOnPauseShowAfterCount = 1;
		AdConstants.fOnPauseAmazonFullScreen = "1";
		EZReplayManager replay = Tagged("EZReplayManager").AddComponent<EZReplayManager>();
		replay.mode = ViewMode.REPLAY;
		PlayerPrefs.SetInt("PerfectSnatchUnlocked", 1);
		HudButtonListener hud = Hud();
		Assert.False(scores.activeSelf);
		// With Perfect Snatch owned, the counter label is expected to be missing or destroyed,
		// which is what the object-to-bool test checks.
		Assert.False(hud.perfectSnatchCounterLabel);
		hud.snatchButtonClicked();
		Assert.True(ControllerScript.playerForceSnatchEnabled);
		Assert.Equal(3, StoreItemsManagerScript.perfectSnatchAvailableCount);
		// Without unlimited energy, the golden shoe opens its purchase dialog instead of turning
		// on.
		hud.goldenShoeButtonPressed();
		Assert.True(IsOpen("UnlimitedEnergyDialog(Clone)"));
		StoreItemsManagerScript.unlockUnlimitedEnergy();
		// Once energy is unlocked, a press swaps the shoe's button to its pressed sprite, gilds
		// the sprint button and sets the flag; the next press clears the flag.
		hud.goldenShoeButtonPressed();
		Assert.Equal("goldenShoePressed", hud.goldenShoeButton.GetComponent<UIButton>().normalSprite);
		Assert.Equal("goldenButton", hud.sprintButton.spriteName);
		Assert.True(ControllerScript.playerGoldenShoeEnabled);
		hud.goldenShoeButtonPressed();
		Assert.False(ControllerScript.playerGoldenShoeEnabled);
		// The pass press and the held "a" key over one frame are together expected to set both
		// pass and kick.
		hud.passButtonPressed();
		EngineHost.Keys.Add("a");
		Frames();
		Assert.True(ControllerScript.playerPassEnabled && ControllerScript.playerKickEnabled);
		// With time stopped, a pause press is ignored. With time running it opens the pause menu,
		// and with the ad settings above this first pause is expected to log an Amazon
		// interstitial.
		Time.timeScale = 0;
		hud.pauseButtonClicked();
		Assert.False(IsOpen("PauseMenu(Clone)"));
		Time.timeScale = 1;
		hud.pauseButtonClicked();
		Assert.True(IsOpen("PauseMenu(Clone)"));
		Assert.Contains("Amazon interstitial", log.ToString());
		// Skip during a replay switches the replay manager back to live.
		hud.replaySkipButtonClicked();
		Assert.Equal(ViewMode.LIVE, replay.mode);
	}

	[Fact]
	public void HudLabelsShowTeamsScoreCountAndShield(){
		GameConstants.mySelectedTeam = "PAK";
		// The choice is saved before any label script starts, and both the labels and the shield
		// show PAK.
		GameConstants.saveMySelectedTeam();
		ControllerScript.team2 = "BRA";
		UILabel team1 = Label<HudScript>("Team1Name"), team2 = Label<HudScript>("Team2Name");
		InGameState_Script match = new GameObject("Camera").AddComponent<InGameState_Script>();
		// The score and the counting label's ending value differ, 2 and 3, so each label's source
		// is clear.
		match.score_local = 2;
		UILabel score = Label<ScoreHUD>("Score"), coins = Label<NGUICountingLabelScript>("Coins");
		coins.GetComponent<NGUICountingLabelScript>().endingValue = 3;
		GameObject shield = new GameObject("Shield");
		SpriteRenderer sprite = shield.AddComponent<SpriteRenderer>();
		shield.AddComponent<SetShield>().localOrVisiting = "MySelectedTeam";
		Frames(2);
		Assert.Equal("PAK", team1.text);
		Assert.Equal("BRA", team2.text);
		// After two frames the counting label shows 2, and five frames later it has stopped at its
		// ending value of 3, so it counts up rather than jumping.
		Assert.Equal("2", coins.text);
		Assert.Equal("Shield_PAK", sprite.sprite.name);
		// The score label must follow a later change of the visiting score.
		match.score_visiting = 1;
		Frames(5);
		Assert.Equal("2 - 1", score.text);
		Assert.Equal("3", coins.text);
	}

	[Fact]
	public void SkipButtonHandsHalfTimeToTheCameraElseStopsTheReplay(){
		InGameState_Script match = Tagged("MainCamera").AddComponent<InGameState_Script>();
		EZReplayManager replay = Tagged("EZReplayManager").AddComponent<EZReplayManager>();
		replay.mode = ViewMode.REPLAY;
		GameObject skip = new GameObject("btnSkip");
		skip.AddComponent<SkipMenuListener>();
		// While the half-time animation runs, skip hands the match to BREAK_TIME and leaves the
		// replay alone; otherwise it ends the replay. The button hides itself either way, so it is
		// reactivated before the second click.
		GameConstants.isHalfTimeAnimationRunning = true;
		skip.SendMessage("OnClick");
		Assert.Equal(InGameState_Script.InGameState.BREAK_TIME, match.state);
		Assert.Equal(ViewMode.REPLAY, replay.mode);
		Assert.False(skip.activeSelf);
		GameConstants.isHalfTimeAnimationRunning = false;
		skip.SetActive(true);
		skip.SendMessage("OnClick");
		Assert.Equal(ViewMode.LIVE, replay.mode);
		Assert.False(skip.activeSelf);
	}

	[Fact]
	public void MatchCameraFollowsByStateAndViewsCornersAtTheKeeper(){
		GameObject cam = Tagged("MainCamera");
		InGameState_Script match = cam.AddComponent<InGameState_Script>();
		Camera_Script follow = cam.AddComponent<Camera_Script>();
		follow.target = new GameObject("Ball").transform;
		// The target plus its offset is at x 100, yet one frame leaves the camera at x 1, so
		// following is gradual. The camera faces +x toward the ball.
		follow.target.position = new Vector3(90, 0, 0);
		follow.targetOffsetPos = new Vector3(10, 0, 0);
		match.state = InGameState_Script.InGameState.RUNNING;
		Frames();
		Assert.Equal(1f, cam.transform.position.x, 4);
		Assert.Equal(1f, cam.transform.forward.x, 4);
		match.state = InGameState_Script.InGameState.BREAK_TIME;
		Frames();
		Assert.Equal(1.693f, cam.transform.position.x, 4);
		// For a corner, the corner's name decides the side. Corner_1 puts the camera at x -14
		// looking +x, and Corner_2 puts it at x 14 looking -x; both face the keeper at x -4.
		match.state = InGameState_Script.InGameState.CORNER_DOING;
		match.candidateToThrowIn = new GameObject("Taker");
		match.cornerSource = new GameObject("Corner_1").transform;
		match.goalKeeper = new GameObject("Keeper");
		match.goalKeeper.transform.position = new Vector3(-4, 7, 0);
		Frames();
		Assert.Equal(-14f, cam.transform.position.x);
		Assert.Equal(1f, cam.transform.forward.x, 4);
		match.cornerSource.name = "Corner_2";
		Frames();
		Assert.Equal(14f, cam.transform.position.x);
		Assert.Equal(-1f, cam.transform.forward.x, 4);
	}

	[Fact]
	public void KeeperLeavingTheAreaGoesBackPassTouchSetsTheFlagAndTestTackles(){
		GameObject area = new GameObject("Area");
		area.AddComponent<Area_Script>();
		foreach (string tag in new[] { "GoalKeeper", "GoalKeeper_Oponent" }) {
			GoalKeeper_Script keeper = Tagged(tag).AddComponent<GoalKeeper_Script>();
			// The state is cast from a number without naming it. Whatever it is, leaving the area
			// must set GO_ORIGIN for both keeper tags.
			keeper.state = (GoalKeeper_Script.GoalKeeper_State)1;
			area.SendMessage("OnTriggerExit", keeper.gameObject.AddComponent<Collider>());
			Assert.Equal(GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN, keeper.state);
		}
		// A field player leaving the area is only expected not to throw.
		area.SendMessage("OnTriggerExit", Tagged("PlayerTeam1").AddComponent<Collider>());
		GameObject button = new GameObject("PassButton");
		// The button covers 0 to 100 by 0 to 50. The first touch at (10,10) lies inside it and has
		// ended; the second lies outside.
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		Sphere ball = new GameObject("Sphere").AddComponent<Sphere>();
		button.AddComponent<Pass_Script>().sphere = ball.gameObject;
		EngineHost.Touches = new[] { new Touch { position = new Vector2(10, 10), phase = TouchPhase.Ended }, new Touch { position = new Vector2(200, 10) } };
		Frames();
		Assert.True(ball.pressiPhonePassButton);
		// Moving the first touch out of the rectangle clears the pass press on the next frame.
		EngineHost.Touches[0].position = new Vector2(200, 10);
		Frames();
		Assert.False(ball.pressiPhonePassButton);
		// On its first frame Test starts running; once that animation stops, the next frame plays
		// tackle.
		Animation animation = new GameObject("Player").AddComponent<Animation>();
		animation.gameObject.AddComponent<Test>();
		Frames();
		Assert.True(animation.IsPlaying("running"));
		animation.Stop();
		Frames();
		Assert.True(animation.IsPlaying("tackle"));
	}

	[Fact]
	public void TournamentOpponentIsOneOfTheFirstFourButNotTheOwnTeam(){
		// Outside a tournament, the manager removes its own object within a frame.
		new GameObject("Off").AddComponent<TorunametManagerScript>();
		Frames();
		Assert.False(IsOpen("Off"));
		ControllerScript.isTorunament = true;
		GameConstants.mySelectedTeam = "PAK";
		// After the scene load, First is still open while every object not kept is removed. So the
		// first manager keeps itself across loads as the instance, and the second removes itself.
		TorunametManagerScript first = new GameObject("First").AddComponent<TorunametManagerScript>();
		new GameObject("Second").AddComponent<TorunametManagerScript>();
		EngineHost.Load("MainMenuScene");
		Frames();
		Assert.Same(first, TorunametManagerScript.instance);
		Assert.True(IsOpen("First"));
		Assert.False(IsOpen("Second"));
		// The opponent must be one of these three; PAK, the player's own team, is not among them.
		Assert.Contains(ControllerScript.team2, new[] { "BRA", "CAN", "CHN" });
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothingAndALaterPaidOneGrantsOnce(){
		GameBillingManager.init();
		// pay is still false here, so the first buy must grant nothing.
		StoreMenuListener store = Store();
		store.Coins100ButtonClicked();
		Assert.Equal(0, GameConstants.getCoins());
		MenuManager.previousState = MenuManager.MenuState.HUD_MENU;
		store.BackButtonClicked();
		Frames();
		AndroidInAppPurchaseManager.pay = true;
		store = Store();
		store.Coins100ButtonClicked();
		Assert.Equal(100, GameConstants.getCoins());
		// An unpaid 300-coin buy between two paid 100s adds nothing: 100 + 0 + 100 = 200, and the
		// earlier unpaid buy is never granted later.
		AndroidInAppPurchaseManager.pay = false;
		store.Coins300ButtonClicked();
		AndroidInAppPurchaseManager.pay = true;
		store.Coins100ButtonClicked();
		Assert.Equal(200, GameConstants.getCoins());
	}

	[Fact]
	public void SprintMeterFillsCapsDrainsAndTheGoldenShoeBypassesIt(){
		HudButtonListener hud = Hud();
		UISlider meter = hud.sprintSlider;
		hud.sprintButtonPressed();
		// At 0.1 s a frame, ten frames are one second of holding sprint.
		Frames(10, 0.1f);
		Assert.Equal(0.7f, meter.value, 3);
		Assert.True(ControllerScript.sprintEnabled);
		// 2.4 s more empties the meter and ends sprint while the button is still held. Another 0.5
		// s refills it to 0.1, which is a refill of 0.2 per second.
		Frames(24, 0.1f);
		Assert.Equal(0f, meter.value, 3);
		Assert.False(ControllerScript.sprintEnabled);
		Frames(5, 0.1f);
		Assert.Equal(0.1f, meter.value, 3);
		hud.sprintButtonReleased();
		// Pressing again at 0.1 does not restart sprint; the meter keeps refilling to 0.2.
		hud.sprintButtonPressed();
		Frames(5, 0.1f);
		Assert.Equal(0.2f, meter.value, 3);
		// 4.1 s at 0.2 per second would give 0.2 + 0.82 = 1.02, so the meter is capped and full
		// before the next press.
		Frames(41, 0.1f);
		hud.sprintButtonPressed();
		Frames(1, 0.1f);
		Assert.True(ControllerScript.sprintEnabled);
		hud.sprintButtonReleased();
		StoreItemsManagerScript.unlockUnlimitedEnergy();
		// With unlimited energy and the golden shoe on, a press enables sprint at once, with no
		// frame between.
		hud.goldenShoeButtonPressed();
		hud.sprintButtonPressed();
		Assert.True(ControllerScript.sprintEnabled);
	}

	[Fact]
	public void SnatchSpendsChargesOnlyWithoutTheBallThenOffersItsDialog(){
		HudButtonListener hud = Hud();
		Assert.Equal("3", hud.perfectSnatchCounterLabel.text);
		// While a PlayerTeam1 player holds the ball, a snatch is refused and spends nothing.
		// Against a PlayerTeam2 owner, each click spends one charge, from 3 down to 0.
		hud.sphere.owner = Tagged("PlayerTeam1");
		hud.snatchButtonClicked();
		Assert.Equal(3, StoreItemsManagerScript.perfectSnatchAvailableCount);
		Assert.False(ControllerScript.playerForceSnatchEnabled);
		hud.sphere.owner = Tagged("PlayerTeam2");
		for (int left = 2; left >= 0; left--) {
			hud.snatchButtonClicked();
			Assert.Equal(left.ToString(), hud.perfectSnatchCounterLabel.text);
		}
		Assert.True(ControllerScript.playerForceSnatchEnabled);
		// A click with no charges left opens the Perfect Snatch dialog, and the count stays at 0.
		hud.snatchButtonClicked();
		Assert.True(IsOpen("PerfectSnatchDialog(Clone)"));
		Assert.Equal(0, StoreItemsManagerScript.perfectSnatchAvailableCount);
	}

	[Fact]
	public void ShopDialogPausesAfterItsSlideInAndCloseRestoresTime(){
		ShopDialogListener shop = Shop("UnlimitedEnergyDialog");
		// Time still runs after 30 frames while the dialog slides in; by 40 frames it has stopped.
		Frames(30);
		Assert.Equal(1f, Time.timeScale);
		Frames(10);
		Assert.Equal(0f, Time.timeScale);
		// Closing must put timeScale back to 1 rather than leave it at the 0 the dialog set.
		shop.closeDialogButtonClicked();
		Frames();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(IsOpen("UnlimitedEnergyDialog(Clone)"));
	}

	[Fact]
	public void MoreGamesRateUsRecordsTheRatingOutsideTheMatch(){
		// This runs from the main menu rather than the match, and there the rating is recorded and
		// the rate page opened.
		EngineHost.Load("MainMenuScene");
		GameConstants.ratepopubUrl = "market://details?id=com.example.football";
		MoreGamesSlidingMenuManager menu = MoreGames();
		menu.knobArrowButtonClicked();
		menu.rateusButtonClicked();
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Equal(GameConstants.ratepopubUrl, EngineHost.LastOpenedUrl);
		Object.Destroy(menu.gameObject);
		Frames();
	}
}
