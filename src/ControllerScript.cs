/*
 * Holds match state shared between scenes in static fields and wraps PlayerPrefs for persisted
 * settings, progress counters, and stadium and uniform choices. Each setter writes its key and
 * calls PlayerPrefs.Save at once, so the value is on disk right away. Each getter supplies a
 * default for a missing key. Recording a win also unlocks achievements, and score submission and
 * leaderboard display go through GooglePlayManager.
 */
using UnityEngine;


public class ControllerScript : MonoBehaviour {
	/// <summary>
	/// These fields are static, so values set during a match outlive the scene load and can be read
	/// from the menus afterwards.
	/// </summary>
	public static string winningTeam;
	public static bool matchDraw = false;
	
	
	public static string team1 = string.Empty;
	public static string team2 = string.Empty;
	public static string tournamentPlaayingTeam = string.Empty;
	public static bool isTorunament = false;
	public static bool isRatesUS = false;
	public static bool isGameEnd = false;
	public static int rateCount = 1;
	public static int timeFactor = 1;
	public static bool sprintEnabled = false;
	public static bool playerKickEnabled = false;
	public static bool playerPassEnabled = false;
	public static bool playerForceSnatchEnabled = false;

	public static bool playerGoldenShoeEnabled = false; 

	/// <summary>
	/// Spawns the loading overlay first, then starts the asynchronous load of the match scene, so
	/// the overlay is up while loading runs.
	/// </summary>
	public static void LoadGamePlayScene(){
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync("Football_match");
	}
	public static string[] getArrayOfTeams()
	{
		// A fresh array is built on every call, so a caller may reorder or change it without
		// affecting other callers.
		return new string[]{"PAK","BRA","CAN","CHN","COL","ESP","GER","IND","ITA","JPN","KOR","MAS","MEX","BEL","QAT","THA","TUR","USA","VIE"};
	}
	public static bool isFacebookSharingEnabled(){
		// A missing key counts as enabled. Only a stored 1 reads as on, so passing 2 to the toggle
		// below turns sharing off.
		return PlayerPrefs.GetInt("FacebookSharing",1)==1;
	}
	public static void toggleFacebookSharingOnOff(int flag){
		PlayerPrefs.SetInt("FacebookSharing",flag);
		PlayerPrefs.Save();
	}
	public static bool isRadarOn(){
		// The radar defaults to on until it is explicitly disabled.
		return 1 == PlayerPrefs.GetInt("radarEnabled", 1);
	}
	public static void toggleRadarOnOff(bool shouldRadarEnabled){
		if (shouldRadarEnabled) {
			PlayerPrefs.SetInt("radarEnabled", 1);
		} else {
			PlayerPrefs.SetInt("radarEnabled", 0);
		}
		PlayerPrefs.Save();
	}
	public static bool isSoundOn(){
		return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
	}
	public static void toggleSoundOnOff(bool shouldSoundEnabled){
		if (shouldSoundEnabled) {
			PlayerPrefs.SetInt("soundEnabled", 1);
			// The case-insensitive compare matches the scene that LoadGamePlayScene loads as
			// "Football_match". Turning sound on resumes crowd sound in a match and menu music
			// elsewhere.
			if(Application.loadedLevelName.Equals("Football_Match", System.StringComparison.OrdinalIgnoreCase)){
				SoundEffectManager.instance.playCrowdSound();
			}else{
				MenuMusicController.instance.play();
			}
		} else {
			// Turning sound off always stops menu music, and in the match scene it also stops the
			// crowd sound.
			PlayerPrefs.SetInt("soundEnabled", 0);
			MenuMusicController.instance.stop();
			if(Application.loadedLevelName.Equals("Football_Match", System.StringComparison.OrdinalIgnoreCase)){
				SoundEffectManager.instance.stopCrowdSound();
			}else{
				MenuMusicController.instance.stop();
			}
		}
		PlayerPrefs.Save();
	}
	public static MenuMusicController getBGMController(){
		// This needs an active object tagged BGMController that carries a MenuMusicController.
		// Without one, the lookup yields null and GetComponent throws.
		return GameObject.FindGameObjectWithTag("BGMController").GetComponent<MenuMusicController>();
	}
	public static void userHasRatedApp()		
	{
		PlayerPrefs.SetInt("isRatesUS",1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserRatedApp()	
	{
		// This defaults to false, as does the tutorial flag below, so a fresh install reads as not
		// rated.
		return PlayerPrefs.GetInt("isRatesUS",0)==1;
	}
	public static void userHasViewedTutorial()		
	{
		PlayerPrefs.SetInt("ViewedTutorial",1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserViewedTutorial()	
	{
		return PlayerPrefs.GetInt("ViewedTutorial",0)==1;
	}
	public static void submitScoreToLeaderBoard(int score, string leaderboard_key)	
	{

		// Scores are sent only while connected; otherwise the score is dropped rather than queued.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			Singletone<GooglePlayManager>.instance.submitScore(leaderboard_key, score);
		}
		
		return;
	}
	
	public static void displayLeaderBoard(string leaderboard_key)	
	{	
		GooglePlayManager.instance.showLeaderBoardById(leaderboard_key);
		return;
	}
	public static int totalNumberOfMatchesPlayed()	
	{
		return PlayerPrefs.GetInt("MatchedPlayed",0);
	}
	public static void recordAMatchComplete()	
	{
		// The count is read, incremented and written back, so a stored 4 becomes 5.
		int number = totalNumberOfMatchesPlayed();
		number = number + 1;
		PlayerPrefs.SetInt("MatchedPlayed",number);
		PlayerPrefs.Save();
	}
	public static int totalNumberOfMatchesWon()	
	{
		return PlayerPrefs.GetInt("MatchedWon",0);
	}
	public static int totalNumberOfContinounsMatchesWon()	
	{
		return PlayerPrefs.GetInt("ContinounsMatchedWon",0);
	}
	public static void recordAMatchWon()	
	{
		int number = totalNumberOfMatchesWon();
		number = number + 1;
		// This fires only on the exact step to 10. A stored 9 becomes 10, the dialog is spawned
		// and WIN10MATCHES is unlocked unless it already is; later wins skip this.
		if(number == 10 && !AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WIN10MATCHES) )
		{
			
			Instantiate(Resources.Load("SubMenus/AchievementDialog"));
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WIN10MATCHES);
		}
		PlayerPrefs.SetInt("MatchedWon",number);		
		// The streak counter rises on every win in the same way, and reaching exactly 5 unlocks
		// WIN5CONTINOUSMATHCES once.
		number = totalNumberOfContinounsMatchesWon();
		number = number + 1;
		if(number == 5 && !AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WIN5CONTINOUSMATHCES) )
		{
			
			Instantiate(Resources.Load("SubMenus/AchievementDialog"));		
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WIN5CONTINOUSMATHCES);
		}
		PlayerPrefs.SetInt("ContinounsMatchedWon",number);				
		// A single Save persists both counters set above.
		PlayerPrefs.Save();
	}
	public static string getSocialSharingMessage()
	{
		// Uses team2 as the beaten side; if no team was set, the message carries the empty
		// default.
		return "WOW.. I just beat " + team2 + " in #Footccer Real Football 2014 iPhone 3d Game " + GameConstants.ratepopubUrl;
	}
	public static void setGamePlayTimeFactor(int factor)
	{
		PlayerPrefs.SetInt("GamePlayTimeCounter",factor);
		PlayerPrefs.Save();
	}
	public static int getGamePlayTimeFactor()
	{
		// Defaults to 3 when never set.
		return PlayerPrefs.GetInt("GamePlayTimeCounter",3);
	}
	public static void setCurrentSelectedStadium(int stadium)
	{
		PlayerPrefs.SetInt("CurrentSelectedStadium",stadium);
		PlayerPrefs.Save();
	}
	public static int getCurrentSelectedStadium()
	{
		// Stadium and uniform selections both default to 1.
		return PlayerPrefs.GetInt("CurrentSelectedStadium",1);
	}
	public static bool isStadiumUnlock(string stadium)
	{
		// The argument is itself the PlayerPrefs key, so callers must pass the same key strings
		// that unlockStadium and lockStadiums use.
		return PlayerPrefs.GetInt(stadium,0) == 1;
	}
	public static void unlockStadium(string stadium)
	{
		PlayerPrefs.SetInt(stadium,1);
		PlayerPrefs.Save();
	}
	public static void lockStadiums()
	{
		// Only stadium2 and stadium3 are reset; any other stadium key keeps its value.
		PlayerPrefs.SetInt("stadium2",0);
		PlayerPrefs.SetInt("stadium3",0);
		PlayerPrefs.Save();
	}
	public static void setCurrentSelectedUniform(int uniform)
	{
		PlayerPrefs.SetInt("CurrentSelectedUniform",uniform);
		PlayerPrefs.Save();
	}
	public static int getCurrentSelectedUniform()
	{
		return PlayerPrefs.GetInt("CurrentSelectedUniform",1);
	}
}
