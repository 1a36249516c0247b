using UnityEngine;

public class MenuManager : MonoBehaviour {
	public enum MenuState { MAIN_MENU, SELECTION_MENU, STADIUM_SELECTION_MENU, KNOCKOUT_MENU, TOURNAMENT_MENU, TEAM_SELECTION_MENU, VERSUS_MENU, SETTING_MENU, HUD_MENU }
	public static MenuState state;
	public static MenuState previousState;

	// MainMenuScene holds this script: it opens the menu of the state set before the scene was loaded.
	void Start(){
		if (state == MenuState.MAIN_MENU) {
			Instantiate(Resources.Load("Menus/MainMenu"));
		} else if (state == MenuState.TOURNAMENT_MENU) {
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		}
	}

	public static void setVisibleAnimated(GameObject menuItems){
		iTween.ScaleFrom(menuItems,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true));
	}
}
