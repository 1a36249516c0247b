// Stand-in for the Unity engine's services: application and scenes, assets, time, input, IMGUI, prefs, web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return EngineHost.levelName; } }
		public static void LoadLevel(string name) { EngineHost.LoadLater(name); }
		/// <summary>
		/// Loads the same way as LoadLevel and returns nothing, whereas Unity's version returns an
		/// AsyncOperation and loads in the background.
		/// </summary>
		public static void LoadLevelAsync(string name) { EngineHost.LoadLater(name); }

		/// <summary>The device's browser: the URL is logged and kept, nothing is launched.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			EngineHost.LastOpenedUrl = url;
		}

		/// <summary>EngineHost.PersistentDataPath, else UNITY_PERSISTENT_DATA_PATH, else a folder of the user's; created when missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = EngineHost.dataPath ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FootballGame");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class Resources
	{
		/// <summary>The asset the host registered under the path, else a blank placeholder (a prefab, or art under Textures/).</summary>
		public static Object Load(string path) { return EngineHost.Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)EngineHost.Load(path, typeof(T)); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time, realtimeSinceStartup;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return EngineHost.Touches; } }
		public static int touchCount { get { return EngineHost.Touches.Length; } }
		public static bool GetKey(string name) { return EngineHost.Keys.Contains(name); }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
	}

	public static class GUILayout
	{
		public static bool Button(string text)
		{
			if (text != EngineHost.pressedLabel) return false;
			EngineHost.pressedLabel = null;
			return true;
		}
	}

	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		internal static Store values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { int v; return Values.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values.ints[key] = value; }
		public static string GetString(string key, string defaultValue = "") { string v; return Values.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values.strings[key] = value; }
		/// <summary>
		/// Values reach the file only through Save; Unity also writes PlayerPrefs when the
		/// application quits.
		/// </summary>
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	/// <summary>A real HTTP GET; a coroutine that yields it waits until it is done. error is null on success.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage response = await client.GetAsync(url);
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			});
		}

		public bool isDone { get { return done; } }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }
}
