/*
 * A keeper component with one state value, GO_ORIGIN by default.
 */
using UnityEngine;

public class GoalKeeper_Script : MonoBehaviour {
	public enum GoalKeeper_State { GO_ORIGIN }
	public GoalKeeper_State state;
}
