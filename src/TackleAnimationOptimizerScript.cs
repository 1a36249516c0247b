using UnityEngine;

public class TackleAnimationOptimizerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Fetches Player_Script from the parent every frame, so the parent needs one.
	if (transform.parent.gameObject.GetComponent<Player_Script>().state == Player_Script.Player_State.TACKLE){
		}
	}
}
