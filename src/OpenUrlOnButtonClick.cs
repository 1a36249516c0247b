using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {

	public string appleId;
	public string androidURL;
	
	/// <summary>
	/// The click handler is empty, so the stored ids are never used here.
	/// </summary>
	void OnClick () {
		}
	
	
}
