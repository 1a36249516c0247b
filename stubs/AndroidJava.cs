// Stand-in for Unity's JNI bridge to the Android device: only the package-manager calls, answering from the installed packages that ANDROID_INSTALLED_PACKAGES (comma-separated) or a test gives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AndroidJavaObject : IDisposable {
	public static List<string> installedPackages;
	static AndroidJavaObject() {
		EngineHost.Resetting += fromSetting;
		fromSetting();
	}
	static void fromSetting() {
		installedPackages = (Environment.GetEnvironmentVariable("ANDROID_INSTALLED_PACKAGES") ?? "").Split(',').Where(p => p != "").ToList();
	}

	object value;
	protected AndroidJavaObject(object value) { this.value = value; }

	public T Call<T>(string method, params object[] args) {
		string[] list = value as string[];
		switch (method) {
			case "getInstalledPackages": return (T)(object)new AndroidJavaObject(installedPackages.ToArray());
			case "size": return (T)(object)list.Length;
			case "get": return (T)(object)new AndroidJavaObject(list[(int)args[0]]);
			default: return (T)(object)new AndroidJavaObject(method);
		}
	}

	public T GetStatic<T>(string field) { return (T)(object)new AndroidJavaObject(field); }
	public T Get<T>(string field) { return (T)value; }
	public void Dispose() { value = null; }
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass(string className) : base(className) { }
}
