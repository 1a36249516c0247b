// Stand-in for the EZ Replay Manager plugin: a component that keeps its view mode.
using UnityEngine;

public enum ViewMode { LIVE, REPLAY }

public class EZReplayManager : MonoBehaviour {
	public ViewMode mode = ViewMode.LIVE;

	public static EZReplayManager get { get { return FindObjectOfType<EZReplayManager>(); } }

	public void stop() { switchModeTo(ViewMode.LIVE); }

	public void switchModeTo(ViewMode mode) {
		Debug.Log("Replay: " + mode);
		this.mode = mode;
	}
}
