using UnityEngine;

public class ShieldMenu : MonoBehaviour {

	/// <summary>
	/// Set from the inspector. Nothing in this class reads it.
	/// </summary>
	public string nameTeam;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
