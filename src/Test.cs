using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play("running");
	}
	
	// Update is called once per frame
	void Update () {
		// Switches to tackle once running stops; running is never started again.
		if (!GetComponent<Animation>().IsPlaying("running")){
				GetComponent<Animation>().Play ("tackle");
		}
	}
}
