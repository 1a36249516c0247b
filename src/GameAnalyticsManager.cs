/*
 * Tracks first-time play and the first completed match in PlayerPrefs, and forwards named events
 * to GoogleUIAnalytics.instance.
 */
using UnityEngine;

public class GameAnalyticsManager : MonoBehaviour {
	private static bool playingFirstTimeChecked;
	private static bool playingFirstTime;

	public static void SendCustomEvent(string eventName){
		GoogleUIAnalytics.instance.LogEvent(eventName);
	}
	public static bool isUserCompleteingMatchFirstTime(){
		return PlayerPrefs.GetInt("MatchCompletedOnce",0)==0;
	}
	public static void userCompleteingMatchFirstTime(){
		PlayerPrefs.SetInt("MatchCompletedOnce",1);
		PlayerPrefs.Save();
	}
	// The first check of a session decides the answer for the whole session.
	public static bool isUserPlayingFirstTime(){
		if(!playingFirstTimeChecked){
			playingFirstTimeChecked = true;
			// The code reads PlayedBefore before setting it, so only the first check on the first
			// launch sees 0. The cached value keeps that answer for the rest of the session.
			playingFirstTime = PlayerPrefs.GetInt("PlayedBefore",0)==0;
			PlayerPrefs.SetInt("PlayedBefore",1);
			PlayerPrefs.Save();
		}
		return playingFirstTime;
	}
}
