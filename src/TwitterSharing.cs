/*
 * Opens a tweet intent URL, with the share message percent-encoded as its text.
 */
using UnityEngine;

public class TwitterSharing : MonoBehaviour {
	public void ShareStatus(){
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(ControllerScript.getSocialSharingMessage()));
	}
}
