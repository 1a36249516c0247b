/*
 * Shows full-screen ads when the game state changes. Each ChangeState call counts one call for
 * AdConstants.currentState and goes on only at every ShowAfterCount-th call. It then walks the
 * networks in a fixed order and asks testAds to show each network whose flag is "1", until one of
 * them clears AdConstants.shouldAdDisplay. testAds shows an ad either through a static ad SDK call
 * or through a sibling component on the same object.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
	// The nag-screen networks in the order they are tried: the order of each state's settings in the config.
	static string[] networks = {"Applovin", "Chartbhoost", "ChartbhoostVideo", "Amazon", "Admob", "Vungle", "Playhaven", "Unity", "AdColony"};
	/// <summary>
	/// Per-state call counts, indexed by the States value. They are instance fields on a component
	/// that survives scene loads, so the counts carry across scenes but start at zero on each
	/// launch.
	/// </summary>
	int[] calls = new int[6];

	void Awake(){
		// Keeps the ads manager when scenes change, so the counts and the sibling ad components
		// persist.
		DontDestroyOnLoad(gameObject);
	}

	public void ChangeState(){
		// The check comes before the count, so calls made while ads are removed are not counted.
		if (!StoreItemsManagerScript.shouldDisplayAds()) return;
		string[] on = null;
		float showAfterCount = 0;
		switch (AdConstants.currentState) {
		case AdConstants.States.OnBecomeActive:
			on = new string[] {AdConstants.fOnBecomeActiveApplovin, AdConstants.fOnBecomeActiveChartbhoost, AdConstants.fOnBecomeActiveChartbhoostVideoAd, AdConstants.fOnBecomeActiveAmazonFullScreen, AdConstants.fOnBecomeActiveAdmobFullScreen, AdConstants.fOnBecomeActiveVungleVideo, AdConstants.fOnBecomeActivePlayhaven, AdConstants.fOnBecomeActiveUnityAdVideo, AdConstants.fOnBecomeActiveAdColonyVideo};
			showAfterCount = AdConstants.fOnBecomeActiveShowAfterCount; break;
		case AdConstants.States.OnMainMenu:
			on = new string[] {AdConstants.fOnMainMenuApplovin, AdConstants.fOnMainMenuChartbhoost, AdConstants.fOnMainMenuChartbhoostVideoAd, AdConstants.fOnMainMenuAmazonFullScreen, AdConstants.fOnMainMenuAdmobFullScreen, AdConstants.fOnMainMenuVungleVideo, AdConstants.fOnMainMenuPlayhaven, AdConstants.fOnMainMenuUnityAdVideo, AdConstants.fOnMainMenuAdColonyVideo};
			showAfterCount = AdConstants.fOnMainMenuShowAfterCount; break;
		case AdConstants.States.OnLevelsMenu:
			on = new string[] {AdConstants.fOnLevelsMenuApplovin, AdConstants.fOnLevelsMenuChartbhoost, AdConstants.fOnLevelsMenuChartbhoostVideoAd, AdConstants.fOnLevelsMenuAmazonFullScreen, AdConstants.fOnLevelsMenuAdmobFullScreen, AdConstants.fOnLevelsMenuVungleVideo, AdConstants.fOnLevelsMenuPlayhaven, AdConstants.fOnLevelsMenuUnityAdVideo, AdConstants.fOnLevelsMenuAdColonyVideo};
			showAfterCount = AdConstants.fOnLevelsMenuShowAfterCount; break;
		case AdConstants.States.OnPause:
			on = new string[] {AdConstants.fOnPauseApplovin, AdConstants.fOnPauseChartbhoost, AdConstants.fOnPauseChartbhoostVideoAd, AdConstants.fOnPauseAmazonFullScreen, AdConstants.fOnPauseAdmobFullScreen, AdConstants.fOnPauseVungleVideo, AdConstants.fOnPausePlayhaven, AdConstants.fOnPauseUnityAdVideo, AdConstants.fOnPauseAdColonyVideo};
			showAfterCount = AdConstants.fOnPauseShowAfterCount; break;
		case AdConstants.States.OnPlaying:
			on = new string[] {AdConstants.fOnPlayingApplovin, AdConstants.fOnPlayingChartbhoost, AdConstants.fOnPlayingChartbhoostVideoAd, AdConstants.fOnPlayingAmazonFullScreen, AdConstants.fOnPlayingAdmobFullScreen, AdConstants.fOnPlayingVungleVideo, AdConstants.fOnPlayingPlayhaven, AdConstants.fOnPlayingUnityAdVideo, AdConstants.fOnPlayingAdColonyVideo};
			showAfterCount = AdConstants.fOnPlayingShowAfterCount; break;
		case AdConstants.States.OnGameOver:
			on = new string[] {AdConstants.fOnGameoverApplovin, AdConstants.fOnGameoverChartbhoost, AdConstants.fOnGameoverChartbhoostVideoAd, AdConstants.fOnGameoverAmazonFullScreen, AdConstants.fOnGameoverAdmobFullScreen, AdConstants.fOnGameoverVungleVideo, AdConstants.fOnGameoverPlayhaven, AdConstants.fOnGameoverUnityAdVideo, AdConstants.fOnGameoverAdColonyVideo};
			showAfterCount = AdConstants.fOnGameoverShowAfterCount; break;
		}
		// Example: with currentState OnPause and fOnPauseShowAfterCount 2, the first call makes
		// calls[3] equal 1 (1 % 2 = 1, so it returns), and the second makes it 2 (2 % 2 = 0, so it
		// goes on).
		int state = (int)AdConstants.currentState;
		calls[state]++;
		if (calls[state] % showAfterCount != 0) return;
		// Set before the loop so that testAds can clear it, which ends the loop at the first
		// network that does.
		AdConstants.shouldAdDisplay = true;
		for (int i = 0; i < networks.Length && AdConstants.shouldAdDisplay; i++) {
			if (on[i] == "1") testAds(networks[i]);
		}
	}

	/// <summary>
	/// Public, so a network can be shown by name. A name that matches no case still clears
	/// shouldAdDisplay.
	/// </summary>
	public void testAds(string network){
		switch (network) {
		// These two return before the flag is cleared, so ChangeState's loop goes on to any later
		// network whose flag is "1".
		case "Playhaven": GetComponent<UpSightUIManger>().ShowPlayhavenInterstital(); return;
		case "Unity": GetComponent<UnityAdUIManager>().PlayAVideo(); return;
		case "Chartbhoost": Chartboost.ShowInterstitial(AdConstants.chartbhoostAppID); break;
		case "ChartbhoostVideo": Chartboost.ShowVideo(AdConstants.chartbhoostAppID); break;
		case "AdColony": AdColony.ShowVideo(AdConstants.adColonyZone1); break;
		case "Amazon": AmazonAds.ShowInterstitial(AdConstants.amazonAppID); break;
		case "Admob": AdMob.ShowInterstitial(AdConstants.admobIntersitialId); break;
		case "Vungle": Vungle.PlayAd(AdConstants.vungleAppID); break;
		case "Applovin": AppLovin.ShowInterstitial(); break;
		}
		AdConstants.shouldAdDisplay = false;
	}
}
