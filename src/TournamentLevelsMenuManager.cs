/*
 * Shows the tournament league table and sends the player on to the next fixture.
 * loadtournamentTeams calls GameConstants.LoadtournamentStaticVariablesValue and, on a fresh
 * tournament, builds a ten-team field. Start then fills one ranking row per team, hides spare rows
 * and flags the team whose matchNumber equals the current match number. nextButtonClicked picks
 * the first unplayed opponent, stores it in ControllerScript.team2 and swaps this menu for the
 * stadium menu.
 */
using UnityEngine;
using System.Collections;

public class TournamentLevelsMenuManager : MainMenuListener
{
		public UILabel matchesPlayedLabel;
		public UILabel matchesTotalCountLabel;
		public UILabel matchSubTitleLabel;
		public GameObject[] tournamentTeamsRankingArray;
		public GameObject menuItemsWidget;
		
		private void Awake(){
		}

		/// <summary>
		/// Must run before Start reads GameConstants.tournamentPlayingTeams. The total label reads
		/// 9 because the field holds nine opponents. Teams are drawn only when no match has been
		/// counted and the list is empty, so a resumed tournament keeps its table.
		/// </summary>
		public void	loadtournamentTeams(){
				GameConstants.LoadtournamentStaticVariablesValue ();
				matchesPlayedLabel.text = "" + GameConstants.tournamentMatchNumber;
				matchesTotalCountLabel.text =""+9;
				
				Debug.Log("enter in tournament playing teams.   2   ");
				///.. match completed count is only 0 , the ( we are going to start the tournament , that is round one ). 
				if (GameConstants.tournamentMatchNumber == 0 && GameConstants.tournamentPlayingTeams.Count <= 0) {
						Debug.Log ("checking tournament sledon ");
						tournamentRandomTeamSelection();
						
				}
		}
		

		
		private void Start ()
	    {
				loadtournamentTeams();
				Debug.Log("enter in tournament playing teams.  1 ");
				for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
						// Row i shows team i, so tournamentTeamsRankingArray needs at least as
						// many rows as there are teams, or the indexing throws.
						tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];
						tournamentTeamsRankingArray[index].GetComponentInChildren<UISprite>().spriteName = team.name;
						UILabel[] labelArray=tournamentTeamsRankingArray[index].GetComponentsInChildren<UILabel>();
						/// 0 Win, 1 Lose, 2 Draw, 3 Pts		
						labelArray[0].text=team.win.ToString();
						labelArray[1].text=team.lose.ToString();
						labelArray[2].text=team.draw.ToString();
						labelArray[3].text=team.pointss.ToString();			
				}

				/*	deactivating the teams boxes which are not the part of the groups */
				
				if (tournamentTeamsRankingArray.Length > GameConstants.tournamentPlayingTeams.Count) {
						// Walks down from the last row to the first row without a team; for
						// example, 12 rows and 10 teams hides rows 11 and 10.
						for (int index = tournamentTeamsRankingArray.Length-1; index >=GameConstants.tournamentPlayingTeams.Count; index--) {
								tournamentTeamsRankingArray[index].SetActive(false);
						}
				}

				/*	highlighting the current match box.		*/
				
				
				for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
						tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];		
						// Opponents carry matchNumber 0 to 8 and the player's team carries 10, so
						// match number n flags the nth drawn opponent; break leaves only one team
						// flagged.
						if(team.matchNumber==GameConstants.tournamentMatchNumber){
								team.playing=true;
								break;
						}
				}
				Debug.Log(" Result "+GameConstants.tournamentMatchNumber+"  "+9);
				
	    }
		
		public void nextButtonClicked(){
				Debug.Log("next button cliekd.ed ");
				
				// Match number 9 means all nine fixtures are counted, so the code only saves and
				// stays on this menu. Otherwise the first team that is neither already played nor
				// the player's own becomes the opponent, and it is marked played at once so a
				// later visit skips it.
				if(GameConstants.tournamentMatchNumber==9){
					GameConstants.SavetournamentStaticVariablesValue();
				}else{
						/* reading the current matches team and getting the team with witch we have to play the match.  */	
						
						for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {	
								tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];		
								
								if( !team.alreadyPlayedWithHost&& team.name!=GameConstants.mySelectedTeam){
										team.alreadyPlayedWithHost=true;
										GameConstants.tournamentOppenentTeam=team.name;
										Debug.Log("opponnet team is "+team.name+" myselectedteam "+GameConstants.mySelectedTeam);
										
               							               break;
								}
								
						}
						
						
						
						
						// VersusMenuListener shows ControllerScript.team2 unchanged in tournament
						// mode.
						ControllerScript.team2=GameConstants.tournamentOppenentTeam;
						MenuManager.state=MenuManager.MenuState.STADIUM_SELECTION_MENU; 
						Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
						Destroy(transform.root.gameObject);
						
				}


				
				
				
		}
		
		public void backButtonClicked(){
				MenuManager.state=MenuManager.MenuState.SELECTION_MENU;
				Instantiate(Resources.Load("Menus/SelectionMenu"));
				Destroy(transform.root.gameObject);
		}

		
		public void tournamentRandomTeamSelection(){
				
				// Adds the player's team first, then nine opponents with matchNumber 0 to 8 taken
				// from the shuffled names. counter steps over the player's own name when it meets
				// it, so the array needs ten names when it contains that name.
				string[] array = ControllerScript.getArrayOfTeams ();
				
				if(GameConstants.tournamentPlayingTeams==null){
						Debug.Log(" tournament playing teams was null . ");
						GameConstants.tournamentPlayingTeams=new ArrayList();
				}
				
				
				// Arguments run name, points, matchNumber, playing, win, lose, draw,
				// alreadyPlayedWithHost, the same order the copy in
				// TournamentMatchEndMenuManager.Start uses.
				tournamentTeam oneTeam=new tournamentTeam(GameConstants.mySelectedTeam,0,10,true,0,0,0,false);
				GameConstants.tournamentPlayingTeams.Add(oneTeam);
				array=reshuffle(array);
				int counter=0;
				for(int index=0;index<9;index++){
						if(array[counter].Equals(GameConstants.mySelectedTeam)){
								counter++;
						}
						oneTeam=new tournamentTeam(array[counter],0,index,false,0,0,0,false);
						GameConstants.tournamentPlayingTeams.Add(oneTeam);
						counter++;      
				}
				
				
		}
		
		
		/// <summary>
		/// Shuffles in place and returns the same array. Random.Range with int bounds excludes the
		/// upper bound, so r lies between t and Length-1 and each slot swaps with itself or a later
		/// slot.
		/// </summary>
		private string[] reshuffle(string[] names ){
				// Knuth shuffle algorithm
				for (int t = 0; t < names.Length; t++ )
				{
						string tmp = names[t];
						int r = Random.Range(t, names.Length);
						names[t] = names[r];
						names[r] = tmp;
				}
				
				return names;
		}
		
}
