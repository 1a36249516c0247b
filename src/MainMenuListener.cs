using UnityEngine;

// Base of the menu listeners that offer the rate-us button.
public class MainMenuListener : MonoBehaviour {
	public void RateUsButtonClicked(){
		ControllerScript.userHasRatedApp();
		Application.OpenURL(GameConstants.ratepopubUrl);
	}
}
