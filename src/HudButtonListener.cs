/*
 * Turns HUD button presses into static flags on ControllerScript, runs a sprint meter, toggles
 * golden shoe mode and spends perfect snatch charges. Update fills sprintCounter at 30 per second
 * while sprint is held, ends the hold at sprintDuration, and drains it at 20 per second otherwise.
 * In golden shoe mode sprint press and release set sprintEnabled directly and skip the meter.
 */
using UnityEngine;

public class HudButtonListener : MonoBehaviour
{
	public Sphere sphere;
	/// <summary>
	/// Sprint meter level; a new metered sprint may start only once it has drained to zero or
	/// below.
	/// </summary>
	private float sprintCounter;
	public float sprintDuration = 100f;
	private bool isSprintButtonPressed;
	public UILabel perfectSnatchCounterLabel;

	public UISlider sprintSlider;

	public UISprite sprintButton;

	public UISprite goldenShoeButton;

	private void Start()
	{
		if (GameModeManager.mode == GameModeManager.GameMode.TRAINING)
		{
			HideHudScoresInTrainingMode();
		}

		if (perfectSnatchCounterLabel)
		{
			// Shows remaining charges; when perfect snatch is unlocked the label is destroyed
			// right after, since no charges are spent then.
			perfectSnatchCounterLabel.text = string.Empty + StoreItemsManagerScript.perfectSnatchAvailableCount;
		}

		if (StoreItemsManagerScript.isPerfectSnatchUnlocked() && perfectSnatchCounterLabel != null)
		{
			Destroy(perfectSnatchCounterLabel.gameObject);
		}
	}

	private void Update()
	{
		if (sprintCounter <= sprintDuration && isSprintButtonPressed == true)
		{
			sprintCounter = sprintCounter + 30.0f * Time.deltaTime;
			ControllerScript.sprintEnabled = true;
		}

		// Reaching the cap ends the hold, so the drain branch below already runs in this same
		// frame.
		if (sprintCounter >= sprintDuration)
			isSprintButtonPressed = false;

		if (sprintCounter > 0 && isSprintButtonPressed == false)
		{
			sprintCounter = sprintCounter - 20.0f * Time.deltaTime;
			ControllerScript.sprintEnabled = false;
		}
		// The slider shows what is left against a fixed 100: counter 25 gives 0.75, an empty meter
		// gives 1.
		sprintSlider.value = 1.0f - (sprintCounter / 100);

		// Holding the A key triggers a kick again on every frame.
		if (Input.GetKey("a"))
		{
			kickButtonPressed();
		}
	}

	public void replaySkipButtonClicked()
	{
		Debug.Log("Jane Doe");
		GameObject.FindGameObjectWithTag("EZReplayManager").GetComponent<EZReplayManager>().switchModeTo(ViewMode.LIVE);
	}

	public void pauseButtonClicked()
	{
		// A zero time scale keeps another pause menu from opening.
		if (Time.timeScale > 0)
		{
			Instantiate(Resources.Load("SubMenus/PauseMenu"));

			GameObject uiView = GameObject.FindGameObjectWithTag("UI");
			if (uiView != null)
			{
				AdConstants.currentState = AdConstants.States.OnPause;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
		}
	}
	public void passButtonPressed()
	{
		ControllerScript.playerPassEnabled = true;
	}

	public void passButtonReleased()
	{
	}

	public void kickButtonPressed()
	{
		Debug.Log("----->>>   kickButtonPressed");
		ControllerScript.playerKickEnabled = true;
	}

	public void kickButtonReleased()
	{
		Debug.Log("----->>>   kickButtonReleased");
	}

	public void sprintButtonPressed()
	{
		// In golden shoe mode sprint follows the button directly; otherwise a press only starts a
		// sprint from an empty meter, so a press at counter 40 is ignored.
		if (ControllerScript.playerGoldenShoeEnabled)
		{
			ControllerScript.sprintEnabled = true;
		}
		else if (sprintCounter <= 0)
		{
			isSprintButtonPressed = true;
		}
	}

	public void sprintButtonReleased()
	{
		if (ControllerScript.playerGoldenShoeEnabled)
		{
			ControllerScript.sprintEnabled = false;
		}
		else
			isSprintButtonPressed = false;
	}

	public void goldenShoeButtonPressed()
	{
		// The current sprite name decides the toggle direction; the UIButton normal and pressed
		// sprites are set too so the button keeps the chosen look while pressed.
		if (goldenShoeButton.spriteName == "goldenShoeNormal")
		{
			if (StoreItemsManagerScript.isUnlimitedEnergyUnlocked())
			{
				goldenShoeButton.spriteName = "goldenShoePressed";
				goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoePressed";
				goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoePressed";
				sprintButton.spriteName = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenButton";
				ControllerScript.playerGoldenShoeEnabled = true;
			}
			else
			{
				// Without the unlimited energy purchase, the purchase dialog opens instead of
				// toggling.
				Instantiate(Resources.Load("SubMenus/UnlimitedEnergyDialog"));
			}
		}
		else
		{
			goldenShoeButton.spriteName = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoeNormal";
			sprintButton.spriteName = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "normalButton";
			ControllerScript.playerGoldenShoeEnabled = false;
		}
	}


	public void snatchButtonClicked()
	{
		// No snatch while a PlayerTeam1 player holds the ball.
		if (sphere.owner && sphere.owner.gameObject.tag == "PlayerTeam1")
		{
			return;
		}

		// An unlocked snatch is free; otherwise one charge is spent, and with none left the
		// purchase dialog opens.
		if (StoreItemsManagerScript.isPerfectSnatchUnlocked())
		{
			ControllerScript.playerForceSnatchEnabled = true;
		}
		else if (StoreItemsManagerScript.perfectSnatchAvailableCount > 0)
		{
			StoreItemsManagerScript.perfectSnatchAvailableCount--;
			if (perfectSnatchCounterLabel)
			{
				perfectSnatchCounterLabel.text = string.Empty + StoreItemsManagerScript.perfectSnatchAvailableCount;
			}

			ControllerScript.playerForceSnatchEnabled = true;
		}
		else
		{
			Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));
		}

		Debug.Log("Enable Snatch");
	}

	private void HideHudScoresInTrainingMode()
	{
		GameObject obj = GameObject.FindGameObjectWithTag("HudScores");

		if (obj != null)
		{
			obj.SetActive(false);
		}
	}
}
