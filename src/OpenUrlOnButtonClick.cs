using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {

	public string appleId;
	public string androidURL;
	
	void OnClick () {
		#if UNITY_ANDROID
		Application.OpenURL(androidURL);
		#elif UNITY_IPHONE
		Application.OpenURL("https://itunes.apple.com/app/id" + appleId);
		#endif
		}
	
	
}
