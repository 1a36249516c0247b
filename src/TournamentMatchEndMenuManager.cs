/*
 * Settles a finished tournament match. It awards coins by outcome, books the player's result,
 * makes up results for the other teams, re-sorts the table and, after the last fixture, shows the
 * victory or loss menu. Start first copies every team so restartButtonClicked can put the table
 * back and step the match number down before the replay. Between fixtures it raises and saves
 * GameConstants.tournamentMatchNumber; after the last fixture it resets the tournament state
 * instead.
 */
using UnityEngine;
using System.Collections;
using System;

public class TournamentMatchEndMenuManager : MonoBehaviour
{
		public UILabel goalsLabel;
		public UILabel team1Label;
		public UILabel team2Label;
		public UILabel coinsEarn;
		public UISprite team1Sprite;
		public UISprite team2Sprite;
		
		public GameObject nextMatchButton;
		public GameObject restartButton;
		
		
		private bool isPlayerWonMatch = false;
		// The table as it stood before this result, for a restart to put back.
		private ArrayList teamsBeforeMatch;
		
		void Start ()
	{
				// Each team is rebuilt as a new tournamentTeam, so the points and counts changed
				// below alter only the live list and not this copy.
				teamsBeforeMatch = new ArrayList ();
				foreach (tournamentTeam t in GameConstants.tournamentPlayingTeams) {
						teamsBeforeMatch.Add (new tournamentTeam (t.name, t.pointss, t.matchNumber, t.playing, t.win, t.lose, t.draw, t.alreadyPlayedWithHost));
				}
				// The draw test comes before isPlayerWonMatch, so the draw reward applies whatever
				// winningTeam holds. Each branch shows the amount, sets it as the counting label's
				// target and adds it to the saved coins.
				if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {
						
						isPlayerWonMatch = true;
						
				}
				
				if (ControllerScript.matchDraw) {
						coinsEarn.text = GameConstants.coinsEarntournamentMatchDraw.ToString ();
						coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchDraw;
						GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchDraw);
						
				} else if (isPlayerWonMatch) {
						
						int goalDifference = Camera.main.GetComponent<InGameState_Script>().score_local - Camera.main.GetComponent<InGameState_Script>().score_visiting;
						
						coinsEarn.text = GameConstants.coinsEarntournamentMatchWin.ToString ();
						coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchWin;
						GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchWin);
						
						if (goalDifference > 3) {
								goalDifference = 3;
						}
						
				} else {
						coinsEarn.text = GameConstants.coinsEarntournamentMatchLose.ToString ();
						coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchLose;
						GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarntournamentMatchLose);
				}
				
				// Points for the played match are booked before the other results because the
				// second call sorts the whole table, and FindWinner below relies on that order.
				assigntournamentPoints ();
				assigntournamentPointsToOtherTeams ();
				
				team1Label.text = GameConstants.mySelectedTeam;
				team2Label.text = ControllerScript.team2;
				team1Sprite.spriteName = GameConstants.mySelectedTeam;
				team2Sprite.spriteName = ControllerScript.team2;
				
				goalsLabel.text = "" + Camera.main.GetComponent<InGameState_Script> ().score_local + " - " + Camera.main.GetComponent<InGameState_Script> ().score_visiting;
				
				
				dispayStoreItemDialog ();
				
				// Numbering starts at 0, so match 8 is the ninth and last fixture. In that case
				// the table is judged, the replay and next buttons are removed and the tournament
				// state is reset. Otherwise the number is raised and saved here.
				if (GameConstants.tournamentMatchNumber == 8) {
						GameAnalyticsManager.SendCustomEvent ("tournament:win");
						FindWinner ();
						
						Destroy (nextMatchButton);
						Destroy (restartButton);
						GameConstants.tournamentQuitAndResetStaticVariables();
				} else {
						GameAnalyticsManager.SendCustomEvent ("tournament:matchesplay:"+GameConstants.tournamentMatchNumber );
						GameConstants.tournamentMatchNumber++;
						GameConstants.SavetournamentStaticVariablesValue();
						// Animates the next button's first child from local y 73 to its place,
						// repeating every second.
						iTween.MoveFrom (nextMatchButton.gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", 73, "loopType", "loop", "isLocal", true, "Time", 1.0f));
				}
				
				
				
		}
		
		/// <summary>
		/// The player's team and tournamentOppenentTeam are matched by name. The winner gets
		/// tournamentMatchWinPoints and a win, the loser gets tournamentMatchLosePoints and a loss,
		/// and a draw gives both teams tournamentMatchDrawPoints and a draw.
		/// </summary>
		public void assigntournamentPoints ()
		{
				// here we are checking the match result and the incrementing the tournament playing teams wins. 
				
				if (ControllerScript.matchDraw) {		
                		
						
						for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
								tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];			
								if(team.name==GameConstants.mySelectedTeam){
										team.pointss+=GameConstants.tournamentMatchDrawPoints;
										team.draw++;
								}else if(team.name ==GameConstants.tournamentOppenentTeam){
										team.pointss+=GameConstants.tournamentMatchDrawPoints;
										team.draw++;
								}
						}
						
						
				} else if (isPlayerWonMatch) {		
						
						for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
								
								tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];			
								if(team.name==GameConstants.mySelectedTeam){
										team.pointss+=GameConstants.tournamentMatchWinPoints;
										team.win++;
								}else if(team.name ==GameConstants.tournamentOppenentTeam){
										team.pointss+=GameConstants.tournamentMatchLosePoints;
										team.lose++;
								}
						}
						
				} else {
						
						for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
								tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];
								if(team.name==GameConstants.mySelectedTeam){
										team.pointss+=GameConstants.tournamentMatchLosePoints;
										team.lose++;
								}else if(team.name ==GameConstants.tournamentOppenentTeam){
										team.pointss+=GameConstants.tournamentMatchWinPoints;
										team.win++;
								}	
						}
				}
				
		}
		
		/// <summary>
		/// Every team except the two that just played gets one made-up result. Random.Range(0, 2)
		/// with ints gives 0 or 1, so each pair of slots is either a loss and a win (0 and 2) or
		/// two draws (1 and 1). With ten teams, the eight slots form four pairs.
		/// </summary>
		private void assigntournamentPointsToOtherTeams(){


				
				int[] randomResult=new int[GameConstants.tournamentPlayingTeams.Count-2];
				
				Debug.Log("tournament playing team total "+GameConstants.tournamentPlayingTeams.Count);
	
				for(int index=0;index<randomResult.Length;index=index+2){ 
						
						
						int random=UnityEngine.Random.Range (0, 2);
						switch(random){
						case 0 :
								randomResult[index]=0;
								randomResult[index+1]=2;
								break;
						case 1:
								randomResult[index]=1;
								randomResult[index+1]=1;
								break;
						case 2:
								randomResult[index]=2;
								randomResult[index+1]=1;
								break;		
						}
						
				}
			
		
		
			for(int index=0;index<randomResult.Length;index++){
				Debug.Log("the random array value is. "+randomResult[index]);
			}
			
			int numbering=0;
			for (int index = 0; index < GameConstants.tournamentPlayingTeams.Count; index++) {
				
				   tournamentTeam team=(tournamentTeam)GameConstants.tournamentPlayingTeams[index];
				   Debug.Log("tournament teamm "+team+"  "+GameConstants.mySelectedTeam+"   "+GameConstants.tournamentOppenentTeam);
				            // numbering advances only for the other teams, so consecutive slots go
				            // to consecutive other teams in list order. The slot value is also the
				            // points added: 0 for a loss, 1 for a draw, 2 for a win.
				            if(team.name==GameConstants.mySelectedTeam ||team.name ==GameConstants.tournamentOppenentTeam){
					continue;
					}
					
					switch(randomResult[numbering]){
							case 0 :
									team.lose++;
									break;
							case 1:
									team.draw++;;
									break;
							case 2:
									team.win++;
									break;		
					}
					
				
						
						
						team.pointss+=randomResult[numbering];
						numbering++;
						
				}
		
				
				// sortTeamsByPoints sorts by ascending points, so the leader ends up last in the
				// list.
				GameConstants.tournamentPlayingTeams.Sort(new sortTeamsByPoints());

				
				
		}
		
		/// <summary>
		/// Puts back the copy taken in Start and lowers the match number to undo the raise Start
		/// made, then saves before the match loads again. The button only exists when Start raised
		/// the number, because it is destroyed after the last fixture.
		/// </summary>
		public void restartButtonClicked(){
				Time.timeScale=1;
				// The replay counts this fixture again, so the result counted in Start is taken back.
				GameConstants.tournamentPlayingTeams = teamsBeforeMatch;
				GameConstants.tournamentMatchNumber--;
				GameConstants.SavetournamentStaticVariablesValue();
				ControllerScript.LoadGamePlayScene();
		}
		
		public void nextMatchButtonClicked(){
				Time.timeScale=1;
				MenuManager.state=MenuManager.MenuState.TOURNAMENT_MENU;
				// Saves the raised match number before the main menu scene loads in the tournament
				// menu state.
				GameConstants.SavetournamentStaticVariablesValue();
				Application.LoadLevel ("MainMenuScene");
		}
		
		public void tellFriendButtonClicked(){
				
		}
		
		/// <summary>
		/// Returns 1 when a has more points, -1 when it has fewer and 0 on a tie, which gives an
		/// ascending order.
		/// </summary>
		private class sortTeamsByPoints : IComparer
		{
				int IComparer.Compare (System.Object a, System.Object b)
		{
						tournamentTeam t1 = (tournamentTeam)a;
						tournamentTeam t2 = (tournamentTeam)b;
						if (t1.pointss > t2.pointss)
								return 1;
						if (t1.pointss < t2.pointss)
								return -1;
						else
								return 0;
				}
		}
		

		
		
		public void QuitMatchButtonClicked ()
		{
				Time.timeScale=1;
				if (GameConstants.tournamentMatchNumber == 8) {
						QuitTournament();
				}else{
						QuitTournament();
				}
		}
		
		
		private void dispayStoreItemDialog ()
		{
				if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)) {
						return;
				}
				
		}
		
		private void QuitTournament ()
		{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				
				Application.LoadLevel ("MainMenuScene");
				
		}
		
		
		
		private void AlertDialogConfirmButtonClicked ()
		{
				Debug.Log ("onclick Event recieved in button listener");
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				GameConstants.SavetournamentStaticVariablesValue();
				Application.LoadLevel ("MainMenuScene");
		}
		
		private void AlertDialogCancelButtonClicked ()
		{

				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				GameConstants.tournamentQuitAndResetStaticVariables();
				Application.LoadLevel ("MainMenuScene");
		}
		
		private void AlertDialogDeductCoinsConfirmButonClicked ()
		{
		}
		
		private void AlertDialogDeductCoinsCancelButtonClicked ()
		{
		}
		
		/// <summary>
		/// Removes this menu's handlers from the static AlertDialogManager events. Removing a
		/// handler that was never added leaves an event unchanged.
		/// </summary>
		void OnDestroy ()
		{
				Debug.Log ("Removed From Listener");
				AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
				AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogDeductCoinsCancelButtonClicked;
		}
		
		/// <summary>
		/// With one leader, the player wins only if that leader is the player's team. With a tie at
		/// the top, the player wins if its team is any of the tied teams.
		/// </summary>
		private void FindWinner(){
			Debug.Log("my selected team is "+GameConstants.mySelectedTeam);
				ArrayList	winnerList=TournamentWinners(GameConstants.tournamentPlayingTeams);
				
				if(winnerList.Count==1){
						tournamentTeam winner=(tournamentTeam)winnerList[0];
						if(winner.name==GameConstants.mySelectedTeam){
								YouWon();
						}else{
								YouLose ();
								
						}
						
				}else{
						bool isPlayerWon=false;
						String winnerString="Winners are ";
						for(int i=0;i<winnerList.Count;i++){
								tournamentTeam winner=(tournamentTeam)winnerList[i];
								Debug.Log(" team "+winner.name+"  "+GameConstants.mySelectedTeam);
								if(winner.name==GameConstants.mySelectedTeam){
										isPlayerWon=true;
								}
								winnerString=winnerString+winner.name+"  ";
						}
								if(isPlayerWon){
										YouWon();
								}else{
										YouLose ();
								}
						
				}
		}
		
		private void YouWon ()
		{
				// The achievement dialog appears only while this achievement is still locked; the
				// victory menu is shown every time.
				if(!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINTOURNAMENT)){
						Instantiate(Resources.Load("SubMenus/AchievementDialog"));
						AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINTOURNAMENT);
				}

				
				Instantiate (Resources.Load ("Menus/VictoryMenu"));
		}
		
		private void YouLose ()
		{
				Instantiate (Resources.Load ("SubMenus/LostMenu"));
				
		}
		
		/// <summary>
		/// Needs a non-empty list sorted by ascending points. It starts from the last team, walks
		/// back adding teams with the same points, and stops at the first lower score. For example,
		/// a list ending 10, 12, 12 gives both teams on 12.
		/// </summary>
		private ArrayList TournamentWinners(ArrayList tournamentPlayingTeams){
				ArrayList winnerList=new ArrayList();
				
				tournamentTeam team=(tournamentTeam) tournamentPlayingTeams[tournamentPlayingTeams.Count-1];
				winnerList.Add(team);
				Debug.Log("first winner is "+team.name+" "+team.pointss);
				for(int i=tournamentPlayingTeams.Count-2;i>=0;i--){
					tournamentTeam team2=(tournamentTeam) tournamentPlayingTeams[i];
				
						if(team.pointss==team2.pointss){
								winnerList.Add(team2);
								Debug.Log("other winner is "+team2.name+"  "+team2.pointss);
						}else{
								Debug.Log("other losers is "+team2.name+"  "+team2.pointss);
							break;
						}
						
				}
				
						
				return winnerList;
				
		}
		
		

		
}
