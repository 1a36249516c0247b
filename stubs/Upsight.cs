// Stand-in for the Upsight (PlayHaven) plugin: logs what the game asks of the service.
using UnityEngine;

public static class Upsight {
	public static void init(string appToken, string appSecret){
		Debug.Log("Upsight init with token " + appToken + " and secret " + appSecret);
	}

	public static void requestAppOpen(){
		Debug.Log("Upsight app open request");
	}

	public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate){
		Debug.Log("Upsight content shown for placement " + placement);
	}

	public static void preloadContentRequest(string placement){
		Debug.Log("Upsight content preloaded for placement " + placement);
	}
}
