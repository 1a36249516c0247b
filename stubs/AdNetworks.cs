// Stand-in for the ad network SDKs that AdManager shows directly (Chartboost, AdColony, Amazon, AdMob, Vungle, AppLovin): each show call logs the ad a device would show.
using UnityEngine;

public static class Chartboost {
	public static void ShowInterstitial(string appId){ Debug.Log("Chartboost interstitial shown for app " + appId); }
	public static void ShowVideo(string appId){ Debug.Log("Chartboost video shown for app " + appId); }
}

public static class AdColony {
	public static void ShowVideo(string zoneId){ Debug.Log("AdColony video shown in zone " + zoneId); }
}

public static class AmazonAds {
	public static void ShowInterstitial(string appId){ Debug.Log("Amazon interstitial shown for app " + appId); }
}

public static class AdMob {
	public static void ShowInterstitial(string adUnitId){ Debug.Log("AdMob interstitial shown for ad unit " + adUnitId); }
}

public static class Vungle {
	public static void PlayAd(string appId){ Debug.Log("Vungle video shown for app " + appId); }
}

public static class AppLovin {
	public static void ShowInterstitial(){ Debug.Log("AppLovin interstitial shown"); }
}
