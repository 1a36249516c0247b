// Stand-in for the Unity Ads plugin: keeps whether it was initialised and logs the videos a device would play.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		static bool initialized;

		static Advertisement(){
			EngineHost.Resetting += () => { initialized = false; allowPrecache = false; };
		}

		public static void Initialize(string appId, bool testMode){
			initialized = true;
			Debug.Log("Unity Ads initialised for game " + appId + (testMode ? " (test mode)" : ""));
		}

		public static bool isReady(){
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options){
			Debug.Log("Unity Ads video shown in zone " + (zoneId ?? "default") + (options.pause ? ", game paused" : ""));
			options.resultCallback(ShowResult.Finished);
		}
	}

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Finished }
}
