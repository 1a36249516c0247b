// Stand-in for the iTween plugin: each tween applies its end state at once (a From tween leaves the object as it was), then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The To tweens take their final values from end, and every tween then calls done to send the
/// completion message.
/// </summary>
public static class iTween {
	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = end(target.transform.localScale, args); done(target, args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { done(target, args); }
	public static void RotateTo(GameObject target, Hashtable args) { target.transform.localEulerAngles = end(target.transform.localEulerAngles, args); done(target, args); }
	public static void MoveFrom(GameObject target, Hashtable args) { done(target, args); }

	public static void MoveTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		if (Equals(args["islocal"], true)) t.localPosition = end(t.localPosition, args);
		else t.position = end(t.position, args);
		done(target, args);
	}

	static Vector3 end(Vector3 v, Hashtable args) {
		if (args["x"] != null) v.x = Convert.ToSingle(args["x"]);
		if (args["y"] != null) v.y = Convert.ToSingle(args["y"]);
		if (args["z"] != null) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static void done(GameObject target, Hashtable args) {
		// This stub ignores oncompleteparams, which iTween sends along with the message.
		if (args["oncomplete"] != null) ((GameObject)args["oncompletetarget"] ?? target).SendMessage((string)args["oncomplete"]);
	}
}
