/*
 * On start, sets the shared ad state to OnBecomeActive, then has the AdManager on the UI-tagged
 * object apply it; this is skipped if no such object exists.
 */
using UnityEngine;

public class PromotionAd : MonoBehaviour
{ 
    void Start()
    {
        GameObject adManagerReference = GameObject.FindGameObjectWithTag("UI");

        if (adManagerReference != null)
        {
            AdConstants.currentState = AdConstants.States.OnBecomeActive;
            adManagerReference.GetComponent<AdManager>().ChangeState();
        }
    } 
    
	void Update () 
    {
	
	}
}
