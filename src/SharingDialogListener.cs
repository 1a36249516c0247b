using UnityEngine;

/// <summary>
/// Share dialog buttons. Close destroys only this dialog object.
/// </summary>
public class SharingDialogListener : MonoBehaviour {

	private int score;
	

	
	
	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void Close()
	{
		Destroy(gameObject);
	}

	public void ShareOnTwitter()
	{
		// Needs an object tagged UI that has a TwitterSharing component.
		GameObject.FindGameObjectWithTag ("UI").GetComponent<TwitterSharing> ().ShareStatus();
		
	}

	public void ShareOnGooglePlus()
	{
		
	}

	public void ShareOnFacebook()
	{
			
	}








	



}
