/*
 * Records which achievements are unlocked as PlayerPrefs ints keyed "Achievement_" plus the enum
 * name, such as "Achievement_WINTOURNAMENT": 1 means unlocked, and a missing key means locked.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {
	public enum AchievementNames { WIN10MATCHES, WIN5CONTINOUSMATHCES, UNLOCKKNOCKOUT, UNLOCKTOURNAMENT, WINTOURNAMENT }

	public static bool IsAchievementUnlock(AchievementNames achievement){
		return PlayerPrefs.GetInt("Achievement_"+achievement,0)==1;
	}
	public static void UnlockAchievement(AchievementNames achievement){
		PlayerPrefs.SetInt("Achievement_"+achievement,1);
		PlayerPrefs.Save();
	}
}
