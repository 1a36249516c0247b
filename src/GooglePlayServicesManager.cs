/*
 * Connects to Google Play games services and keeps the connection and score listeners attached.
 * Start connects by itself only when the signup flag equals 1; otherwise the connection waits for
 * another script to call intializeGooglePlayServices. When a score request completes, the
 * configured leaderboard is cached in loadedLeaderBoard.
 */
using UnityEngine;

public class GooglePlayServicesManager : MonoBehaviour {

	private GPLeaderBoard loadedLeaderBoard;

	private string playerLabel = "Player disconnected";
	private int score = 100;

	// Use this for initialization
	void Start () {
		
		if(GameConstants.signupGooglePlayServices == 1) {
			intializeGooglePlayServices(string.Empty);
		}
		

	}


	public void intializeGooglePlayServices(string task){


		// Taken off before they are added, so each call leaves them on once.
		GooglePlayConnection.instance.removeEventListener("player_connected", OnAuth);
		GooglePlayConnection.instance.removeEventListener("player_disconnected", OnAuthFailed);
		GooglePlayManager.instance.removeEventListener ("score_request_received", OnScoreListLoaded);
		GooglePlayConnection.instance.addEventListener("player_connected", OnAuth);
		GooglePlayConnection.instance.addEventListener("player_disconnected", OnAuthFailed);
		GooglePlayManager.instance.addEventListener ("score_request_received", OnScoreListLoaded);
		GooglePlayConnection.instance.connect();

	}
	/// <summary>
	/// Always looks up the fixed leaderboard key, whichever score request finished.
	/// </summary>
	private void OnScoreListLoaded() {


		
		loadedLeaderBoard =  GooglePlayManager.instance.GetLeaderBoard (GameConstants.leaderBoardKey);
	
	}
	

	
	
	private void OnAuth() {
		
		
		Debug.Log("Player Authed");
	}
	private void OnAuthFailed() {
		
		Debug.Log("Player auntification failed");
	}
}
