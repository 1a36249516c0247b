/// <summary>
/// Static store of the ad settings: per-state banner (b) and full-screen (f) flags, network ids,
/// show-after counts and more-games links. AdManager.ChangeState reads currentState, picks that
/// state's nine f flags and its f ShowAfterCount, and sets and clears shouldAdDisplay while it
/// tries the networks. Nothing here assigns the settings, so until other code sets them the strings
/// are null and the numbers are zero.
/// </summary>
public static class AdConstants {
	/// <summary>
	/// The int value of a state (0 to 5) indexes AdManager.calls, which has six slots, so a further
	/// state would also need a larger array there.
	/// </summary>
	public enum States { OnBecomeActive, OnMainMenu, OnLevelsMenu, OnPause, OnPlaying, OnGameOver }
	public static States currentState;
	/// <summary>
	/// ChangeState sets this to true before it walks the networks, and testAds sets it to false
	/// after most networks show. The walk stops once it is false, so in most cases one ad shows per
	/// call.
	/// </summary>
	public static bool shouldAdDisplay;

	public static string amazonAppID, chartbhoostAppID, chartbhoostAppSignature, flurryAppID, admobBannerId, admobIntersitialId;
	public static string playhavenAppID, playhavenAppSecret, unityAdsAppID, vungleAppID, tapjoyAppID, tapjoyAppSecret;
	public static string adColonyAppID, adColonyZone1, adColonyZone2, storeAppID;
	public static int AdColonyAdOnStart;
	public static float adVersion;

	public static string bOnBecomeActiveApplovin, bOnBecomeActiveAdmob, bOnBecomeActiveAmazon;
	public static string bOnGameoverApplovin, bOnGameoverAdmob, bOnGameoverAmazon;
	public static string bOnLevelsMenuApplovin, bOnLevelsMenuAdmob, bOnLevelsMenuAmazon;
	public static string bOnMainMenuApplovin, bOnMainMenuAdmob, bOnMainMenuAmazon;
	public static string bOnPauseApplovin, bOnPauseAdmob, bOnPauseAmazon;
	public static string bOnPlayingApplovin, bOnPlayingAdmob, bOnPlayingAmazon;
	public static float bOnBecomeActiveShowAfterCount, bOnGameoverShowAfterCount, bOnLevelsMenuShowAfterCount, bOnMainMenuShowAfterCount, bOnPauseShowAfterCount, bOnPlayingShowAfterCount;

	/// <summary>
	/// Each state's nine flags follow the order of AdManager.networks. ChangeState shows a network
	/// only where its flag is exactly "1", so null or any other text skips that network.
	/// </summary>
	public static string fOnBecomeActiveApplovin, fOnBecomeActiveChartbhoost, fOnBecomeActiveChartbhoostVideoAd, fOnBecomeActiveAmazonFullScreen, fOnBecomeActiveAdmobFullScreen, fOnBecomeActiveVungleVideo, fOnBecomeActivePlayhaven, fOnBecomeActiveUnityAdVideo, fOnBecomeActiveAdColonyVideo;
	public static string fOnGameoverApplovin, fOnGameoverChartbhoost, fOnGameoverChartbhoostVideoAd, fOnGameoverAmazonFullScreen, fOnGameoverAdmobFullScreen, fOnGameoverVungleVideo, fOnGameoverPlayhaven, fOnGameoverUnityAdVideo, fOnGameoverAdColonyVideo;
	public static string fOnLevelsMenuApplovin, fOnLevelsMenuChartbhoost, fOnLevelsMenuChartbhoostVideoAd, fOnLevelsMenuAmazonFullScreen, fOnLevelsMenuAdmobFullScreen, fOnLevelsMenuVungleVideo, fOnLevelsMenuPlayhaven, fOnLevelsMenuUnityAdVideo, fOnLevelsMenuAdColonyVideo;
	public static string fOnMainMenuApplovin, fOnMainMenuChartbhoost, fOnMainMenuChartbhoostVideoAd, fOnMainMenuAmazonFullScreen, fOnMainMenuAdmobFullScreen, fOnMainMenuVungleVideo, fOnMainMenuPlayhaven, fOnMainMenuUnityAdVideo, fOnMainMenuAdColonyVideo;
	public static string fOnPauseApplovin, fOnPauseChartbhoost, fOnPauseChartbhoostVideoAd, fOnPauseAmazonFullScreen, fOnPauseAdmobFullScreen, fOnPauseVungleVideo, fOnPausePlayhaven, fOnPauseUnityAdVideo, fOnPauseAdColonyVideo;
	public static string fOnPlayingApplovin, fOnPlayingChartbhoost, fOnPlayingChartbhoostVideoAd, fOnPlayingAmazonFullScreen, fOnPlayingAdmobFullScreen, fOnPlayingVungleVideo, fOnPlayingPlayhaven, fOnPlayingUnityAdVideo, fOnPlayingAdColonyVideo;
	/// <summary>
	/// Each value is the period of a state's full-screen ads. With 3, the 3rd, 6th and 9th calls
	/// for that state reach the networks. With 0, the modulo gives NaN, which never equals 0, so no
	/// call reaches them.
	/// </summary>
	public static float fOnBecomeActiveShowAfterCount, fOnGameoverShowAfterCount, fOnLevelsMenuShowAfterCount, fOnMainMenuShowAfterCount, fOnPauseShowAfterCount, fOnPlayingShowAfterCount;

	public static string moreScreensChartbhoost, moreScreensPlayhaven, moreScreensDeveloperAccountLink, moreScreensFeatureGameLink, moreScreensAdColonyVideo, moreScreensVungleVideo;
	public static float moreScreenShowAfterCount;
	public static string moreGamesFeatureLink, moreGamesLink1, moreGamesLink2, moreGamesLink3, moreGamesLink4, moreGamesLink5;
	public static string moreGamesHudSprite, moreGamesHudSpriteClickedOpen, moreGamesFeatureSprite, moreGamesDeveloperAccountLink;
}
