/*
 * Draws an immediate-mode test panel of buttons, each triggering one platform feature: leaderboard
 * and achievements UI, a purchase, a score submit, a local notification, rating and plain dialogs,
 * a share button and the profile page. The leaderboard and achievements buttons first check the
 * Google Play connection. When it is down, they ask the GooglePlayServicesManager on the tagged
 * object to connect instead of opening the UI, so a second press is needed once connected.
 */
using UnityEngine;

public class GooglePlayServicesHandling : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void OnGUI(){
		// The matrix doubles every GUILayout element's size and position, so the panel covers
		// twice its natural area on screen.
		GUI.matrix = Matrix4x4.Scale(new Vector3(2, 2, 2));



		if (GUILayout.Button ("Leaderboard")) {
			if(!GooglePlayConnection.CheckState()){
				
				GameObject.FindGameObjectWithTag ("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");;
				
				
			}else{
				GooglePlayManager.instance.showLeaderBoardById(GameConstants.leaderBoardKey);
			}
		}

		if (GUILayout.Button ("Achievments")) {
		
			
			if(!GooglePlayConnection.CheckState()){
				
				GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("achievements");;
				
			}else{
				GooglePlayManager.instance.showAchivmentsUI();
				
			}

				}

		if (GUILayout.Button ("In app")) {
			GameBillingManager.purchase(GameConstants.INAPPKEY_REMOVEADS);
		}
		if (GUILayout.Button ("Submit Score")) {
			
			// Submits a fixed score of 60 with no connection check, unlike the two buttons above.
			GooglePlayManager.instance.submitScoreById(GameConstants.leaderBoardKey, 60);
		
		}
	
		if (GUILayout.Button ("Local Notificatoins")) {
			// Uses the first come-back message and the configured delay, in seconds.
			AndroidNotificationManager.ScheduleLocalNotification(GameConstants.comeBackTitle,GameConstants.comeBackMessages[0], GameConstants.comeBackMessageAfterSeconds);
		
			
		}

		

		if (GUILayout.Button ("Rate Us Dialog")) {

			AndroidRateUsPopUp.Create(GameConstants.ratepopubTitle, GameConstants.ratepopubMessage, GameConstants.ratepopubOkButtonText, GameConstants.ratepopubLaterButtonText, GameConstants.ratepopubMoreGamesButtonText,GameConstants.ratepopubUrl);
				}

		if (GUILayout.Button (" Dialog")) {
			
			AndroidDialog.Create(GameConstants.ratepopubTitle, GameConstants.ratepopubMessage, GameConstants.ratepopubLaterButtonText, GameConstants.ratepopubMoreGamesButtonText);
		}


		
		
		if (GUILayout.Button ("Create Google Plus Button ")) {

			AndroidNative.CreateGooglePlusButton ("https://play.google.com/store/apps/details?id=com.welvitro.real.street.football.soccer");
				

	
		}
		
		if (GUILayout.Button ("Open Facebook")) {
			GoogleDataSave.OpenFacebookPage();
		}



	
	}
}
