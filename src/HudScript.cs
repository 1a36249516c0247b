/*
 * Fills a team name label chosen by this object's name: Team1Name or Team2Name; other names are
 * left unchanged.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {	

	// Use this for initialization
	void Start () {
		if (name == "Team1Name"){
			gameObject.GetComponent<UILabel>().text =  GameConstants.mySelectedTeam;
		}
		else if(name == "Team2Name"){
            gameObject.GetComponent<UILabel>().text = ControllerScript.team2;
		}
	}
	
	void OnClick(){
	}
}
