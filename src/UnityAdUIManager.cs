/*
 * Wraps Unity Ads: it initializes the service on wake with the app ID from AdConstants, and plays
 * a video on request, clearing the shared shouldAdDisplay flag when one starts.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdUIManager : MonoBehaviour {
                
     
 
    void Awake() {
	    if(Advertisement.isSupported) {
            Advertisement.allowPrecache = true;
		    // AdConstants.unityAdsAppID must already be filled before this object wakes; the false
		    // argument leaves test mode off.
		    Advertisement.Initialize(AdConstants.unityAdsAppID, false);        
	    } else {
	        Debug.Log("Platform not supported");
	    }
    } 

    public void PlayAVideo()
    {
        Debug.Log("///////////////// ad  unity ad  3 ");

        if (Advertisement.isReady())
        {
             AdConstants.shouldAdDisplay = false;
            Debug.Log("///////////////// ad  unity ad  4 ");

            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = result =>
            {
                OnVideoFinish(result.ToString());
            };
            Advertisement.Show(null, options);
        }
        else
        {
            Debug.Log("///////////////// ad  unity ad  5 ");
        }
    }

    public void OnVideoFinish(String result)
    {
        Debug.Log("///////////////// ad  unity ad  6 ");
    }
}
