/*
 * Drives a panel that slides in and out from a knob button and pauses the game while it is open.
 * knobArrowButtonClicked switches between openSlidingMenu and closeSlidingMenu according to
 * isMenuOpen. Opening sets Time.timeScale to 0, so every tween passes ignoretimescale to keep
 * playing while paused. The two link buttons appear only after the slide-in tween has finished,
 * through its oncomplete callback, and closing hides them at once. In the Football_Match scene the
 * tagged joystick is hidden while the panel is open and shown again on close and on destroy.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour
{

	//Status Buttons
	public GameObject facebookButton;
	public GameObject rateUsButton;

	//Knob to open and cloose
	public UISprite knobArrowSprite;

	//Sliding BG
	public	GameObject slidingBackground;
	public 	GameObject transparentBackgroudImage;

	//lock status 
	private bool isMenuOpen;

	//to disable joystick
	private GameObject joystick;

	// Use this for initialization
	void Awake ()
	{
		Debug.Log ("--->>> " + Application.loadedLevelName);
		//getting reference of mobile joystick
		if (Application.loadedLevelName.Equals ("Football_Match", System.StringComparison.OrdinalIgnoreCase)) {
			joystick = GameObject.FindGameObjectWithTag ("MobileJoystick");
		}

		facebookButton.SetActive (false);
		rateUsButton.SetActive (false);

		// Starting closed also resets Time.timeScale to 1 and slides the panel to its hidden x of
		// -334.9.
		closeSlidingMenu (true);
	}

	void Start ()
	{
	}

	public void knobArrowButtonClicked ()
	{
		if (isMenuOpen) {
			closeSlidingMenu (true);

		} else {	
			openSlidingMenu (true);
		}
	}

	public void facebookButtonClicked ()
	{
		GoogleDataSave.OpenFacebookPage();
	}

	public void rateusButtonClicked ()
	{
		ControllerScript.userHasRatedApp ();
		Application.OpenURL (GameConstants.ratepopubUrl);
	}

	private void openSlidingMenu (bool animated)
	{
		
		// Pausing the game here is undone only by closeSlidingMenu.
		Time.timeScale = 0;
		isMenuOpen = true;              

		transparentBackgroudImage.SetActive (true);
		
		float timeToReachSlidingMenu = 0.7f;
		
		if (!animated) {
			timeToReachSlidingMenu = 0f;
		}
	

		iTween.RotateTo (knobArrowSprite.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 180, "Time", 1, "isLocal", true, "ignoretimescale", true));

		// The open position is x 28.18 with a bounce ease. When the slide ends, iTween calls
		// displayOtherButtons on this object, so the buttons stay hidden until then.
		iTween.MoveTo (slidingBackground, iTween.Hash ("x", 28.18f, "y", 0, "z", 0, "Time", timeToReachSlidingMenu, "isLocal", true, "EaseType", "easeOutBounce", "oncomplete", "displayOtherButtons", "oncompletetarget", gameObject, "ignoretimescale", true));

		if (Application.loadedLevelName.Equals ("Football_Match", System.StringComparison.OrdinalIgnoreCase))
			joystick.SetActive (false);
	}

	void closeSlidingMenu (bool animated)
	{
		Time.timeScale = 1;
		isMenuOpen = false;

		transparentBackgroudImage.SetActive (false);

		facebookButton.SetActive (false);
		
		rateUsButton.SetActive (false);

		float timeToReachSlidingMenu = 0.7f;
		if (!animated) {
			timeToReachSlidingMenu = 0f;
		}

		iTween.RotateTo (knobArrowSprite.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1, "isLocal", true, "ignoretimescale", true));

		iTween.MoveTo (slidingBackground, iTween.Hash ("x", -334.9f, "y", 0, "z", 0, "Time", timeToReachSlidingMenu, "isLocal", true, "EaseType", "easeOutBounce", "ignoretimescale", true));

		if (Application.loadedLevelName.Equals ("Football_Match", System.StringComparison.OrdinalIgnoreCase))
			joystick.SetActive (true);
	}

	void displayOtherButtons ()
	{
		facebookButton.SetActive (true);
		rateUsButton.SetActive (true);

		// ScaleFrom makes each button grow from zero to its set scale over 0.6 seconds.
		iTween.ScaleFrom (facebookButton, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
		iTween.ScaleFrom (rateUsButton, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
	}

	void OnDestroy ()
	{
		if (Application.loadedLevelName.Equals ("Football_Match", System.StringComparison.OrdinalIgnoreCase))
			joystick.SetActive (true);
	}


}
