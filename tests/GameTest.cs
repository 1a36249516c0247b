// Base of every test: a reset engine stand-in with its own persistentDataPath, the game's static state as at start,
// the game's scenes and dialogs, and the log that the game and the stand-ins write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	static readonly List<KeyValuePair<FieldInfo, object>> startValues;
	protected readonly StringWriter log = new StringWriter();

	static GameTest(){
		NewEngine();
		startValues = typeof(ControllerScript).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).SelectMany(t => {
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		}).Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
	}

	static void NewEngine(){
		EngineHost.Reset();
		EngineHost.PersistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
	}

	protected GameTest(){
		NewEngine();
		foreach (KeyValuePair<FieldInfo, object> start in startValues) {
			ICloneable copy = start.Value as ICloneable;
			start.Key.SetValue(null, copy == null || start.Value is string ? start.Value : copy.Clone());
		}
		Console.SetOut(log);
		EngineHost.Scene("MainMenuScene", () => new GameObject("MenuManager").AddComponent<MenuManager>());
		EngineHost.Scene("Football_Match");
		Prefab<AlertDialogManager>("SubMenus/AlertDialog");
		Prefab<CoinsAlertMenuListener>("SubMenus/CoinsAlertDialog");
	}

	/// <summary>Registers a prefab whose root carries T, with a child object for each GameObject or component field of T.</summary>
	protected static GameObject Prefab<T>(string path, Action<T> wire = null) where T : Component {
		return EngineHost.Prefab(path, () => {
			GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			T script = root.AddComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.FieldType == typeof(Material)) f.SetValue(script, new Material());
				else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)) {
					GameObject child = new GameObject(f.Name);
					child.transform.parent = root.transform;
					f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(f.FieldType));
				}
			}
			if (wire != null) wire(script);
			return root;
		});
	}

	/// <summary>Opens a registered prefab as the game does (Instantiate of Resources.Load) and gives its script.</summary>
	protected static T Open<T>(string path) where T : Component {
		return ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(path))).GetComponent<T>();
	}

	protected static void Frames(int count = 1, float deltaTime = 1f / 60){
		for (int i = 0; i < count; i++) EngineHost.Frame(deltaTime);
	}

	protected static bool IsOpen(string objectName){
		return EngineHost.Find(objectName) != null;
	}

	/// <summary>The open alert dialog: its text, then confirm (true) or cancel (false).</summary>
	protected static string Answer(bool confirm){
		Frames();
		AlertDialogManager dialog = UnityEngine.Object.FindObjectOfType<AlertDialogManager>();
		string text = dialog.descriptionLabel.text;
		if (confirm) dialog.confirmButtonClicked(); else dialog.cancelButtonClicked();
		Frames();
		return text;
	}
}
