using UnityEngine;

public class MenuMusicController : MonoBehaviour
{
		
		private static MenuMusicController mInstance = null;
		
		public static MenuMusicController instance {
				get { 
						return mInstance;
				}
		}
		
		
		public AudioClip[] menuMusicLoop;
		
		// Use this for initialization
		public void Awake ()
	{	
				
				// keep tabs on the player instance
				
				if (mInstance == null) {
						
						// the first instance of the player, store it and 
						// make it persist between scene loads 
						
						mInstance = this;		
						DontDestroyOnLoad (gameObject);
						
						Instantiate(Resources.Load("SubMenus/LoadingMenu"));
				} else {
						// another player?! look.. its a shadow!  KILL IT!
						Debug.Log ("DESTROY");
						Destroy (this.gameObject);
				}
				
		}
		
		void Start ()
		{
				
		}
		
		void Update ()
		{ 
		}
		
		
		public void play ()
		{
				Debug.Log ("PLAYyyyy.....");
				if(ControllerScript.isSoundOn()){
						// A clip is picked only while nothing is playing, so calling play again
						// leaves the current track going.
						int random = UnityEngine.Random.Range (0, menuMusicLoop.Length);
						
						if(!GetComponent<AudioSource>().isPlaying){
								GetComponent<AudioSource> ().clip = menuMusicLoop [random];
								GetComponent<AudioSource> ().Play ();
						}
				}

			
		}
		
		public void stop ()
		{
				GetComponent<AudioSource> ().Stop ();
		}
		
		
		
}
