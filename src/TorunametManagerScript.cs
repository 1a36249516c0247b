/*
 * Keeps one object alive across scene loads in tournament mode and picks a random opponent,
 * different from the player's team and earlier picks, into ControllerScript.team2.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {

    private static TorunametManagerScript mInstance = null;
    private ArrayList arrayOfTeams;
    public int tournamentProgressStatus = 1;
    public static int depthOfTournament = 3;//how many levels are left


    public static TorunametManagerScript instance{
		get{
			if ( mInstance == null){ 
				Debug.Log("Instance is null");
			}
			
			return mInstance;
		}
	}

	// Use this for initialization
		public void Awake(){
		
		// Outside tournament mode the object removes itself before it can register as the
		// instance.
		if (!ControllerScript.isTorunament) {
			Destroy (gameObject);
			return;
		}
		
			if ( mInstance == null){
				
				mInstance = this;
				arrayOfTeams = new ArrayList();
				Debug.Log ("DontDestroyOnLoad");
				DontDestroyOnLoad(gameObject);
				selectRandomTeamsForTournament();
			}
			else{
				Debug.Log ("DESTROY");
				Destroy(gameObject);
				
			}
		}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void selectRandomTeamsForTournament() {
		string[] listOfTeams = ControllerScript.getArrayOfTeams();
		// Random.Range with integers excludes the upper bound, so only the first four entries of
		// the team list can be drawn.
		int randomResult = Random.Range(0,4);
		string randomTeam = listOfTeams[randomResult];

		// An accepted pick is remembered, so later calls skip it, while a rejected pick recurses
		// and draws again.
		if (!arrayOfTeams.Contains (randomTeam) && !randomTeam.Equals(GameConstants.mySelectedTeam)) {
		
			arrayOfTeams.Add (randomTeam);
			ControllerScript.team2 = randomTeam;
			Debug.Log (GameConstants.mySelectedTeam + " VS " + ControllerScript.team2);
				
		} else {
			selectRandomTeamsForTournament ();
		}

	}

}
