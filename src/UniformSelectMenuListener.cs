/*
 * Lets the player page through five uniforms, numbered 1 to 5 and loaded as Textures/Player_N onto
 * localMaterial, then gives the opponent a different one on leaving. Awake starts from the saved
 * choice. The arrows change it only locally; nextButtonClicked saves it.
 */
using UnityEngine;

public class UniformSelectMenuListener : MonoBehaviour
{
		public GameObject menuItemsWidget;
		public GameObject mascotCartoonGameObject;
		public Material localMaterial;
		public Material visitMaterial;
		
		int totalNumberOfUniforms=5;
		int currentUniformNumber=1;
		
		void Awake ()
		{
				MenuManager.setVisibleAnimated (menuItemsWidget);
				currentUniformNumber=ControllerScript.getCurrentSelectedUniform();
				localMaterial.mainTexture=Resources.Load("Textures/Player_"+currentUniformNumber) as Texture2D;
				
		}
		
		void Update ()
		{
		}
		
		public void backButtonClicked ()
		{
				MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
				Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
				
				Destroy (transform.root.gameObject);
		}
		
		public void nextButtonClicked ()
		{
				selectRandomUniformForOpponentTeam ();
				MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
				Instantiate (Resources.Load ("Menus/VersusMenu"));
				Destroy (transform.root.gameObject);
		}
		
		private void selectRandomUniformForOpponentTeam(){
				// Random.Range with int bounds excludes the top, so this gives 1 to 5; drawing the
				// player's own number retries by recursion.
				int random=Random.Range(1,totalNumberOfUniforms+1);
				if(random==currentUniformNumber){
						selectRandomUniformForOpponentTeam();	
				}else{
						visitMaterial.mainTexture=Resources.Load("Textures/Player_"+random) as Texture2D;
						ControllerScript.setCurrentSelectedUniform(currentUniformNumber);
						Debug.Log("Own-"+currentUniformNumber+"   Other-"+random);
				}
		}
		
		
		public void previousUniformArrowClick(){
				currentUniformNumber--;
				// Wraps at both ends: going back from 1 gives 5, and going forward from 5 gives 1.
				if(currentUniformNumber<1){
						currentUniformNumber=totalNumberOfUniforms;		
				}
				
				localMaterial.mainTexture=Resources.Load("Textures/Player_"+currentUniformNumber) as Texture2D;
		}
		
		public void nextUniformArrowClick(){
				currentUniformNumber++;
				if(currentUniformNumber>totalNumberOfUniforms){
						currentUniformNumber=1;		
				}
				
				localMaterial.mainTexture=Resources.Load("Textures/Player_"+currentUniformNumber) as Texture2D;
		}
}
