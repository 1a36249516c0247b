/*
 * Positions the camera each frame after other updates run, choosing behaviour from the state held
 * by the InGameState_Script on the same object. In play, goal-kick and kickoff states it eases
 * toward the target plus an offset and faces the target. During break time it does the same more
 * slowly. During corners it jumps to a fixed spot beside the corner source and faces the
 * goalkeeper.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour {

	public Transform target;
	public Vector3 targetOffsetPos;
	Vector3 oldPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {

		// In these states the camera covers 1% of its remaining distance to the goal point each
		// frame.
		if(GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.RUNNING || GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_RUNNING || GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_KICKING || GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.PREPARE_TO_KICK_OFF)
		{
			oldPos = transform.position;
						
			// The goal point is the target's position shifted by targetOffsetPos on each axis.
			Vector3 targetPos = new Vector3(target.position.x + targetOffsetPos.x, target.position.y + targetOffsetPos.y, target.position.z + targetOffsetPos.z);
						
			// Lerp at 0.01 is per frame, so speed depends on frame rate: 100 units away gives a 1
			// unit step, then 0.99.
			float newXPos = Mathf.Lerp(oldPos.x, targetPos.x, 0.01f);
			float newYPos = Mathf.Lerp(oldPos.y, targetPos.y, 0.01f);
			float newZPos = Mathf.Lerp(oldPos.z, targetPos.z, 0.01f);

			transform.position = new Vector3(newXPos, newYPos, newZPos);
			transform.LookAt(target);
		}

		if(GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.BREAK_TIME)
		{
			oldPos = transform.position;
						
			Vector3 targetPos = new Vector3(target.position.x + targetOffsetPos.x, target.position.y + targetOffsetPos.y, target.position.z + targetOffsetPos.z);
						
			// At 0.007, 100 units away gives a 0.7 unit step, so the break-time drift is slower.
			float newXPos = Mathf.Lerp(oldPos.x, targetPos.x, 0.007f);
			float newYPos = Mathf.Lerp(oldPos.y, targetPos.y, 0.007f);
			float newZPos = Mathf.Lerp(oldPos.z, targetPos.z, 0.007f);

			transform.position = new Vector3(newXPos, newYPos, newZPos);
			transform.LookAt(target);
		}
		
		if(GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_CHASING || GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_DOING){
			GameObject ownFootballer = GetComponent<InGameState_Script>().candidateToThrowIn;
			
			// Without a throw-in candidate, the camera stays where it is during corners.
			if (ownFootballer)
			{

				Transform cornerSouce = GetComponent<InGameState_Script>().cornerSource;

				// Corner_1 and Corner_3 put the camera 14 units toward negative x, the other
				// corners 14 toward positive x, always 7 up: (50,0,30) gives (36,7,30).
				if(cornerSouce.gameObject.name == "Corner_3" || cornerSouce.gameObject.name == "Corner_1")
				{
					transform.position = new Vector3(cornerSouce.transform.position.x - 14, cornerSouce.transform.position.y + 7, cornerSouce.transform.position.z);
				}
				else
				{
					transform.position = new Vector3(cornerSouce.transform.position.x + 14, cornerSouce.transform.position.y + 7, cornerSouce.transform.position.z);
				}

				transform.LookAt(GetComponent<InGameState_Script>().goalKeeper.transform);
			}

		}

	}
}
