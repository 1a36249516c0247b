/*
 * A player component whose only possible state, TACKLE, is also its default.
 */
using UnityEngine;

public class Player_Script : MonoBehaviour {
	public enum Player_State { TACKLE }
	public Player_State state;
}
