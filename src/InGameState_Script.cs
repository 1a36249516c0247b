using UnityEngine;

// Match state on the main camera; only what the menus and the camera read.
public class InGameState_Script : MonoBehaviour {
	public enum InGameState { PREPARE_TO_KICK_OFF, RUNNING, GOAL_KICK_RUNNING, GOAL_KICK_KICKING, CORNER_CHASING, CORNER_DOING, BREAK_TIME }
	public InGameState state;
	public GameObject candidateToThrowIn;
	public Transform cornerSource;
	public GameObject goalKeeper;
	public int score_local;
	public int score_visiting;
	public static float gameTime;

	public void PlayHalfTimeAnimation(){
		state = InGameState.BREAK_TIME;
	}
	public void setupGameAfterHalfTime(){
		GameConstants.isHalfTimeAnimationRunning = false;
		state = InGameState.PREPARE_TO_KICK_OFF;
	}
}
