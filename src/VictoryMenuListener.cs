/*
 * Sets the title for a knockout or tournament win and swaps the menu music for this menu's own
 * audio; Destroy restarts the menu music before removing the menu.
 */
using UnityEngine;

public class VictoryMenuListener : MonoBehaviour
{
		public UILabel text;	
		
		// Use this for initialization
		void Start ()
		{
				if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
						text.text = "KNOCKOUT WON";
				} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
						text.text = "TOURNAMENT WON";
				}
				MenuMusicController.instance.stop();
				GetComponent<AudioSource> ().Play ();
				
		}

		public void Destroy(){
				MenuMusicController.instance.play();
		    Destroy (transform.root.gameObject);
		}
}
