/*
 * Static helpers for small platform tasks. A PlayerPrefs flag records that the user rated the app.
 * Leaderboard scores are submitted and shown through the Google Play plugin. A social profile
 * opens either in its installed app or in the browser, chosen by scanning the device's installed
 * packages over the Android Java bridge.
 */
using UnityEngine;
public class GoogleDataSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void userHasRatedApp(){
		PlayerPrefs.SetInt ("isRatesUS",1);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// GetInt returns 0 when the key was never set, so this is true only after userHasRatedApp has
	/// run.
	/// </summary>
	public static bool hasUserRatedApp(){
		return PlayerPrefs.GetInt ("isRatesUS",0)==1;
	}
	/// <summary>
	/// A score is dropped, not queued, when Google Play is not connected.
	/// </summary>
	public static void submitScoreToLeaderBoard(int score,string leaderboard_key){

		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
						GooglePlayManager.instance.submitScore (leaderboard_key, score);
				}
	}
	public static void displayLeaderBoard(string leaderboard_key){
		GooglePlayManager.instance.showLeaderBoardById(leaderboard_key);

	}
	/// <summary>
	/// Walks the whole installed-package list and needs an exact name match.
	/// </summary>
	private static bool checkPackageAppIsPresent(string package) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject packages = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
		int count = packages.Call<int>("size");
		for (int i = 0; i < count; i++)
		{
			AndroidJavaObject apps = packages.Call<AndroidJavaObject>("get", i);
			string packageNew = apps.Get<string>("packageName");
			apps.Dispose();
			if(packageNew.CompareTo(package)==0){
				return true;
			}
		}

		return false;
	}

	public static void OpenFacebookPage(){

		if(checkPackageAppIsPresent("com.facebook.katana")){

			Application.OpenURL("fb://profile/100000000000001");
		}else{

			Application.OpenURL("https://www.facebook.com/zalbevel");
		}
		
	}


	
}
