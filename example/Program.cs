// The start: does the engine's part (scenes, the ads manager prefab, the first scene's objects, the frames) and boots
// the game. Given a URL, the config comes from that server through WWW instead of the shipped file.
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program {
	public static void Main(string[] args){
		EngineHost.Scene("Boot", () => BuildBootScene(args.Length > 0 ? args[0] : null));
		EngineHost.Scene("MainMenuScene", () => new GameObject("MenuManager").AddComponent<MenuManager>());
		EngineHost.Scene("Football_Match");
		EngineHost.Prefab("AdsManager/adsManager", () => {
			GameObject adsManager = new GameObject("adsManager");
			adsManager.tag = "UI";
			adsManager.AddComponent<AdManager>();
			adsManager.AddComponent<UnityAdUIManager>();
			adsManager.AddComponent<UpSightUIManger>();
			adsManager.AddComponent<GooglePlayServicesManager>();
			adsManager.AddComponent<TwitterSharing>();
			return adsManager;
		});
		EngineHost.Load("Boot");
		DateTime giveUp = DateTime.Now.AddSeconds(30);
		while (Application.loadedLevelName != "MainMenuScene" && DateTime.Now < giveUp) {
			EngineHost.Frame();
			Thread.Sleep(10);
		}
		// One more frame starts the ads manager's scripts in the new scene.
		EngineHost.Frame();
	}

	static void BuildBootScene(string configUrl){
		GameObject controller = new GameObject("BGMController");
		controller.tag = "BGMController";
		LoadPlistData plist = controller.AddComponent<LoadPlistData>();
		plist.androidXmlDataFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AndroidConfig.plist")));
		plist.isLocalXML = configUrl == null;
		plist.androidLinkXML = configUrl;
		controller.AddComponent<AndroidInapp>();
		controller.AddComponent<AudioSource>();
		MenuMusicController music = controller.AddComponent<MenuMusicController>();
		music.menuMusicLoop = new AudioClip[] { new AudioClip(), new AudioClip() };
	}
}
