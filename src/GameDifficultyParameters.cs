/*
 * Static difficulty settings: an own-play ball flag and minimum ball distance.
 */
using UnityEngine;

public class GameDifficultyParameters  {


	public static bool OwnPlayGetBall = true;
	public static float minDistanceFromBall = 4;
}
