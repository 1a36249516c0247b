/*
 * Drives the Upsight SDK with the PlayHaven ID and secret from AdConstants: it reports an app open
 * on start and on every resume, and offers three methods that request named content placements,
 * each clearing AdConstants.shouldAdDisplay.
 */
using UnityEngine;

public class UpSightUIManger : MonoBehaviour
{    
            
	void Start ()
    	{ 
		Upsight.init(AdConstants.playhavenAppID, AdConstants.playhavenAppSecret); 
		Upsight.requestAppOpen(); 
	} 
  
	 
	void OnApplicationPause(bool pauseStatus)
	{ 
		// A pauseStatus of false means the app is resuming, so a new app open is reported.
		if(pauseStatus == false) Upsight.requestAppOpen();
	} 
	
 

    

     public void ShowPlayhavenInterstital()
    { 
	    Upsight.sendContentRequest("interstital_ad", true, true);  
        Debug.Log("///////////////// ad playhaven   4 ");
        Upsight.preloadContentRequest("interstital_ad"); 
        Debug.Log("///////////////// ad playhaven   5 ");

        AdConstants.shouldAdDisplay = false;                

    }

    public void ShowPlayhavenMoreGames()
    {				
		Upsight.sendContentRequest("more_games", true, true); 
		Upsight.preloadContentRequest("more_games"); 

        AdConstants.shouldAdDisplay = false;
    }

    public void ShowPlayhavenOnBecomeActive()
    {			
		Upsight.sendContentRequest("onbecomeactive_ad", true, true);   
        AdConstants.shouldAdDisplay = false;
    }  
  
    
 void OnGUI() 
 {
        
    }

}
