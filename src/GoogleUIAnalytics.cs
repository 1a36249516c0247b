/*
 * Singleton wrapper over the Android analytics plugin. Tracking starts in Awake, before any Start
 * runs, and the public methods send screen views, events and a sample transaction.
 */
using UnityEngine;

public class GoogleUIAnalytics : Singletone<GoogleUIAnalytics> {	
	
	
	void Awake () {
		AndroidGoogleAnalytics.instance.StartTracking();
		
		
	}
	
	
	// Use this for initialization
	void Start () {	
	
	}
	

	public void PurchaseTackingExample() {
		
		AndroidGoogleAnalytics.instance.CreateTransaction("0_123456", "In-app Store", 2.10f, 0.17f, 0.00f, "USD");
		AndroidGoogleAnalytics.instance.CreateItem("0_123456", "Level Pack: Space", "L_789", "Game expansions", 1.99f, 1, "USD");
		
	}
	
	
	public void LogScreen(string ScreenName) {
		AndroidGoogleAnalytics.instance.SendView(ScreenName);
	}
	

	public void LogEvent(string LogEvent) {
		// Only the label varies; category, action, value 100 and the screen dimension are fixed.
		AndroidGoogleAnalytics.instance.SendEvent("Category", "Action", LogEvent, 100, "screen", "main");
	}

}
