/*
 * Holds the current game mode as one static, which is QUICK_MATCH until something sets it.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour {
	public enum GameMode { QUICK_MATCH, KNOCKOUT, TOURNAMENT, TRAINING }
	public static GameMode mode;

}
