/*
 * Handles clicks on the skip button. During the half-time animation it hides itself and calls
 * PlayHalfTimeAnimation on the main camera's InGameState_Script; otherwise it stops the replay and
 * hides itself.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SkipMenuListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick() {
		
		// Objects with any other name ignore the click.
		if (name.Equals ("btnSkip")) {


			if(GameConstants.isHalfTimeAnimationRunning){
				gameObject.SetActive(false);
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<InGameState_Script> ().PlayHalfTimeAnimation();
			}else{
				EZReplayManager.get.stop ();
				gameObject.SetActive(false);
			}
			
		}
		

	
	}

	

}
