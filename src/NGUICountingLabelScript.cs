/*
 * Counts the label up from 0 by one per frame until it reaches endingValue, then moves index far
 * past endingValue so neither branch runs again and the optional bounce-in scale plays only once.
 */
using UnityEngine;

public class NGUICountingLabelScript : MonoBehaviour
{
	public bool endingAnimation;
	[HideInInspector] public int endingValue;
	private int index = 0;
	
	// Use this for initialization
	void Start ()
	{
				gameObject.GetComponent<UILabel>().text="" + 0;	
	}
	
	
	void Update ()
	{
	if(index<endingValue){
					index++;	
					gameObject.GetComponent<UILabel>().text="" + index;	
		}else if(index==endingValue){
						index=99999999;
						if(endingAnimation){
							iTween.ScaleFrom(gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));	
						}
				
			
				}
	}
}
