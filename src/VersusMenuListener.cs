/*
 * Shows the two teams and the match-length factor before kick-off. In quick match, Awake draws a
 * random opponent into ControllerScript.team2. In tournament mode that field already holds the
 * opponent chosen on the levels menu. The arrows step the factor between 1 and 5, and the start
 * button loads the gameplay scene.
 */
using UnityEngine;

public class VersusMenuListener : MonoBehaviour
{
		public UILabel team1Name;
		public UILabel team2Name;
		public UISprite team1Flag;
		public UISprite team2Flag;
		public GameObject time;
		public GameObject menuItemsWidget;
		
		void Awake ()
		{
				/// if game mode is quick match then only we are randomly selecting the opponent team. 
				if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
						selectRandomnTeamForQuickMatch ();
				}else if( GameModeManager.mode ==GameModeManager.GameMode.TOURNAMENT ){
						//do nothing just fetch the saved team from the team2 string.
						Debug.Log("tournaments visignt team "+ControllerScript.team2);
				}
				
				team1Name.text = GameConstants.mySelectedTeam;
				team2Name.text = ControllerScript.team2;
				team1Flag.spriteName = GameConstants.mySelectedTeam;
				team2Flag.spriteName = ControllerScript.team2;
				
				time.GetComponent<UILabel>().text = ControllerScript.getGamePlayTimeFactor().ToString();
				
				MenuManager.setVisibleAnimated (menuItemsWidget);
		}
		
		public void backButtonClicked ()
		{
				Instantiate (Resources.Load ("Menus/UniformSelectMenu"));
				Destroy (transform.root.gameObject);
		}
		
		public void startMatchButtonClicked ()
		{
				// The ad state changes only when an object tagged UI exists; the menu state is set
				// to HUD before the gameplay scene loads.
				GameObject adsManager=GameObject.FindGameObjectWithTag("UI");
				if(adsManager!=null){
					AdConstants.currentState = AdConstants.States.OnPlaying;
					GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
				}
				MenuManager.state = MenuManager.MenuState.HUD_MENU;
				ControllerScript.LoadGamePlayScene ();
		}
		
		
		/// <summary>
		/// Retries by recursion until the name differs from the player's team, so the list needs at
		/// least one other team.
		/// </summary>
		private void selectRandomnTeamForQuickMatch ()
		{
				string[] array = ControllerScript.getArrayOfTeams ();
				int random = Random.Range (0, array.Length);
				string randomOpponent = array [random];
				Debug.Log ("Random-> " + randomOpponent + " Own-> " + GameConstants.mySelectedTeam);
				if (randomOpponent.Equals (GameConstants.mySelectedTeam)) {
						selectRandomnTeamForQuickMatch ();
				} else {
						ControllerScript.team2 = randomOpponent;
						
				}
		}
		
		
		public void LeftArrowClick ()
		{
				// Reads the current factor back from the label tagged TimeLabel, which must hold
				// an integer for int.Parse. At 1 the left arrow changes nothing, and at 5 the
				// right arrow changes nothing.
				UILabel label=GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel> ();
				int time = int.Parse (label.text);
				if (time > 1) {
						time--;
						ControllerScript.setGamePlayTimeFactor(time);
						label.text = "" + time;
				}
		}
		
		public void RightArrowClick ()
		{
				UILabel label=GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel> ();
				int time = int.Parse (label.text);
				if (time < 5) {
						time++;
						ControllerScript.setGamePlayTimeFactor(time);
						label.text = "" + time;
				}
		}
		
		
}
