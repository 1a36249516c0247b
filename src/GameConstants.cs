/*
 * Holds game state as statics, split between memory and PlayerPrefs. Coins, unlocks, the selected
 * team and tournament progress persist under fixed keys, and each setter calls PlayerPrefs.Save at
 * once. The tournament team list is stored through GameStorage instead. The static constructor
 * loads the selected team the first time the class is used, so mySelectedTeam is filled before any
 * read.
 */
using UnityEngine;
using System.Collections;

// Shared game state: own team, coins, unlocks, the tournament league, store keys and config values.
public class GameConstants : MonoBehaviour {
	public const int coinsToUnlockKnockOut = 500;
	public const int coinsToUnlockTournament = 500;
	public const int coinsToUnlockStadium2 = 200;
	public const int coinsToUnlockStadium3 = 200;

	public const int tournamentMatchWinPoints = 3;
	public const int tournamentMatchDrawPoints = 1;
	public const int tournamentMatchLosePoints = 0;
	public const int coinsEarntournamentMatchWin = 50;
	public const int coinsEarntournamentMatchDraw = 20;
	public const int coinsEarntournamentMatchLose = 5;

	public const string INAPPKEY_REMOVEADS = "remove_ads";
	public const string INAPPKEY_UNLIMITED_ENERGY = "unlimited_energy";
	public const string INAPPKEY_100_COINS = "buy_100_coins";
	public const string INAPPKEY_300_COINS = "buy_300_coins";
	public const string INAPPKEY_500_COINS = "buy_500_coins";
	public const string INAPPKEY_RESTART_MATCH = "restart_match";
	public const string leaderBoardKey = "top_scores";

	public const string comeBackTitle = "Your team misses you";
	public static readonly string[] comeBackMessages = {"Your team is waiting for you. Come back and play!"};
	/// <summary>
	/// 86400 seconds is one day.
	/// </summary>
	public const int comeBackMessageAfterSeconds = 86400;

	public static string mySelectedTeam;
	/// <summary>
	/// A non-generic list that GameStorage saves. tournamentQuitAndResetStaticVariables replaces it
	/// with a new empty list instead of clearing it, so references held elsewhere keep the old
	/// teams.
	/// </summary>
	public static ArrayList tournamentPlayingTeams = new ArrayList();
	public static int tournamentMatchNumber;
	public static string tournamentOppenentTeam = string.Empty;
	public static bool isHalfTimeAnimationRunning;

	// Set by LoadPlistData from the config.
	public static int ratepopubRateMeAfter;
	public static string ratepopubTitle;
	public static string ratepopubMessage;
	public static string ratepopubOkButtonText;
	public static string ratepopubLaterButtonText;
	public static string ratepopubMoreGamesButtonText;
	public static string ratepopubUrl;
	public static string ratepopubMoreGamesUrl;
	public static string shareFacebook;
	public static string shareTwitter;
	public static string shareGooglePlus;
	public static string shareWebsite;
	public static string googleAnalyticsKey;
	public static int getEmail;
	public static int signupGooglePlayServices;

	static GameConstants(){
		loadMySelectedTeam();
	}

	public static void saveMySelectedTeam(){
		PlayerPrefs.SetString("MySelectedTeam",mySelectedTeam);
		PlayerPrefs.Save();
	}
	public static void loadMySelectedTeam(){
		// A key that was never set gives an empty string, not null.
		mySelectedTeam = PlayerPrefs.GetString("MySelectedTeam",string.Empty);
	}
	public static int getCoins(){
		return PlayerPrefs.GetInt("Coins",0);
	}
	/// <summary>
	/// Stores a total, not a change: callers pass the new balance, for example 120 + 50 gives 170.
	/// </summary>
	public static void updateCoins(int coins){
		PlayerPrefs.SetInt("Coins",coins);
		PlayerPrefs.Save();
	}
	public static bool isKnockoutUnlocked(){
		return PlayerPrefs.GetInt("KnockoutUnlocked",0)==1;
	}
	public static void unlockKnockout(){
		PlayerPrefs.SetInt("KnockoutUnlocked",1);
		PlayerPrefs.Save();
	}
	public static bool isTournamentUnlock(){
		return PlayerPrefs.GetInt("TournamentUnlocked",0)==1;
	}
	public static void unLockTournament(){
		PlayerPrefs.SetInt("TournamentUnlocked",1);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Writes the match number and opponent to PlayerPrefs and saves them before the team list goes
	/// to GameStorage. If GameStorage fails, the PlayerPrefs part is already written.
	/// </summary>
	public static void SavetournamentStaticVariablesValue(){
		PlayerPrefs.SetInt("TournamentMatchNumber",tournamentMatchNumber);
		PlayerPrefs.SetString("TournamentOppenentTeam",tournamentOppenentTeam);
		PlayerPrefs.Save();
		GameStorage.Save(tournamentPlayingTeams);
	}
	public static void LoadtournamentStaticVariablesValue(){
		tournamentMatchNumber = PlayerPrefs.GetInt("TournamentMatchNumber",0);
		tournamentOppenentTeam = PlayerPrefs.GetString("TournamentOppenentTeam",string.Empty);
		GameStorage.Load();
	}
	/// <summary>
	/// Resets the fields in memory first and then saves, so the stored tournament is overwritten
	/// with match 0, an empty opponent and an empty list.
	/// </summary>
	public static void tournamentQuitAndResetStaticVariables(){
		tournamentMatchNumber = 0;
		tournamentPlayingTeams = new ArrayList();
		tournamentOppenentTeam = string.Empty;
		SavetournamentStaticVariablesValue();
	}
	/// <summary>
	/// Only the stored KnockoutLevel goes back to 0; no static field changes.
	/// </summary>
	public static void KnockoutQuitAndResetStaticVariables(){
		PlayerPrefs.SetInt("KnockoutLevel",0);
		PlayerPrefs.Save();
	}
}
