using UnityEngine;

public class ScoreHUD : MonoBehaviour {

	private InGameState_Script inGame;
	// Use this for initialization
	void Start () {
		// Needs an InGameState_Script in the scene. The label is rewritten every frame.
		inGame = GameObject.FindObjectOfType<InGameState_Script>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		gameObject.GetComponent<UILabel>().text	=	inGame.score_local +" - "+		inGame.score_visiting;
	}
}
