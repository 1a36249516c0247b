// Stand-in for the Unity player loop: the host (the start or a test) steps frames, registers assets and scenes,
// and drives input; the engine's own rules (Awake, Start, Update, Invoke, coroutines, Destroy, scene loads) run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static event Action Resetting;
		public static string LastOpenedUrl;
		public static Touch[] Touches = new Touch[0];
		public static readonly HashSet<string> Keys = new HashSet<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static bool buildingAsset;
		internal static string pressedLabel, pendingLevel, levelName = string.Empty, dataPath;
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, string> sceneNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Clears the whole engine: objects, assets, scenes, prefs, time and input; then stand-ins clear theirs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); doomed.Clear(); invokes.Clear(); coroutines.Clear(); assets.Clear(); scenes.Clear(); sceneNames.Clear();
			Keys.Clear();
			Touches = new Touch[0];
			pressedLabel = pendingLevel = LastOpenedUrl = dataPath = null;
			levelName = string.Empty;
			Time.timeScale = 1; Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			GUI.matrix = default(Matrix4x4);
			PlayerPrefs.values = null;
			if (Resetting != null) Resetting();
		}

		public static string PersistentDataPath { set { dataPath = value; PlayerPrefs.values = null; } }

		/// <summary>Registers a prefab under a Resources path; objects made by build are assets, outside the scene.</summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			buildingAsset = true;
			try { GameObject go = build(); assets[path] = go; return go; }
			finally { buildingAsset = false; }
		}

		public static void Scene(string name, Action build = null) { scenes[name] = build; sceneNames[name] = name; }

		public static GameObject Find(string name) { return objects.FirstOrDefault(go => go && go.name == name); }

		/// <summary>Presses an IMGUI button: GUILayout.Button with this label returns true in the next OnGUI.</summary>
		public static void Press(string label) { pressedLabel = label; }

		public static void Pause(bool paused) { foreach (MonoBehaviour b in Behaviours<MonoBehaviour>().ToList()) Call(b, "OnApplicationPause", paused); }

		public static void Frame(float deltaTime = 1f / 60)
		{
			// The step is used as given, with no cap, whereas Unity limits deltaTime to
			// Time.maximumDeltaTime.
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (MonoBehaviour b in Behaviours<MonoBehaviour>().Where(b => !b.started).ToList())
				if (b && !b.started) { b.started = true; Call(b, "Start"); }
			// OnGUI runs once per frame after every LateUpdate, whereas Unity calls it once per
			// GUI event, at least for layout and repaint.
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour b in Behaviours<MonoBehaviour>().Where(b => b.started).ToList())
					if (b && b.gameObject.activeInHierarchy) Call(b, message);
			pressedLabel = null;
			foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.Item1) Call(due.Item1, due.Item2);
			}
			// Coroutines resume after OnGUI and due Invokes, whereas Unity resumes a yield null
			// after Update and before LateUpdate. Any yielded value except an unfinished WWW waits
			// one frame, so a WaitForSeconds here does not wait out its time as in Unity.
			foreach (var routine in coroutines.ToList())
			{
				WWW www = routine.Value.Current as WWW;
				if (www != null && !www.isDone) continue;
				if (!routine.Key || !routine.Value.MoveNext()) coroutines.Remove(routine);
			}
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object obj in doomed.ToList()) Kill(obj);
			doomed.Clear();
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
		}

		/// <summary>Loads a declared scene at once: every object not kept by DontDestroyOnLoad goes, then its builder runs.</summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects.Where(go => go && !go.kept && go.transform.parent == null).ToList()) Kill(go);
			levelName = sceneNames[name];
			if (scenes[name] != null) scenes[name]();
		}

		internal static void LoadLater(string name)
		{
			if (sceneNames.ContainsKey(name)) pendingLevel = name;
			else Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		static void Kill(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (GameObject part in go.Tree(false).ToList())
			{
				foreach (MonoBehaviour b in part.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Call(b, "OnDestroy");
				part.destroyed = true;
				foreach (Component c in part.components) c.destroyed = true;
				objects.Remove(part);
			}
			go.transform.parent = null;
		}

		internal static IEnumerable<T> Behaviours<T>() where T : Component
		{
			return objects.ToList().Where(go => go && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).Where(c => c);
		}

		internal static void AwakeTree(GameObject root)
		{
			foreach (MonoBehaviour b in root.Tree(true).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		/// <summary>Calls a script's method by name, whatever its access, as the engine sends its messages.</summary>
		internal static void Call(object target, string method, object value = null)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				if (m == null) continue;
				// An exception from a script is rethrown with its own stack trace and ends the
				// frame, whereas Unity logs it and goes on with the other scripts.
				try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return;
			}
		}

		/// <summary>Instantiate: copies a hierarchy with its components, pointing references inside it at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						Object target = value as Object;
						Array array = value as Array;
						if (target != null && map.ContainsKey(target)) f.SetValue(c, map[target]);
						else if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
						{
							Array mapped = (Array)array.Clone();
							for (int i = 0; i < mapped.Length; i++)
							{
								Object item = (Object)mapped.GetValue(i);
								if (item != null && map.ContainsKey(item)) mapped.SetValue(map[item], i);
							}
							f.SetValue(c, mapped);
						}
					}
			if (copy.activeInHierarchy) AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			bool building = buildingAsset;
			buildingAsset = false;
			GameObject copy = new GameObject(original.name);
			buildingAsset = building;
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.Copy();
				clone.gameObject = copy;
				clone.destroyed = false;
				MonoBehaviour b = clone as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static Object Load(string path, Type type)
		{
			string key = type == typeof(Object) ? path : path + ":" + type.Name;
			Object asset;
			if (assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset)) return asset;
			if (assets.TryGetValue(key, out asset)) return asset;
			if (type == typeof(Object)) type = path.StartsWith("Textures/") ? typeof(Texture2D) : typeof(GameObject);
			string name = path.Substring(path.LastIndexOf('/') + 1);
			buildingAsset = true;
			// A path with nothing registered gives a new blank asset, cached under its key,
			// whereas Unity's Resources.Load returns null.
			asset = type == typeof(GameObject) ? new GameObject(name) : (Object)Activator.CreateInstance(type);
			buildingAsset = false;
			asset.name = name;
			return assets[key] = asset;
		}
	}
}
