/*
 * Draws a debug panel with one button per ad network; each click passes that network's name to
 * testAds on the AdManager of the object tagged UI. The component persists across scene loads, so
 * the panel stays visible in every scene.
 */
using UnityEngine;
 
public class UIHandling : MonoBehaviour
{
	 
	void Awake()
	{
		DontDestroyOnLoad(this); 
	} 
	
	void Start()
	{		 
	} 
	 
	void Update()
	{
		 
	}     
	    
	void OnGUI()
	{
		// Scales every later GUI control by four on both axes, so a button laid out at 100x20
		// pixels is drawn at 400x80.
		GUI.matrix = Matrix4x4.Scale(new Vector3(4, 4, 4));
		
		if (GUILayout.Button("Chartbhoost"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Chartbhoost");    
            // Logs the Vungle ID held in AdConstants, which LoadPlistData fills from the VungleAds
            // entry.
            Debug.Log("vungle id is "+AdConstants.vungleAppID);         
        }  
		
		if (GUILayout.Button("Playhaven"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Playhaven");              
        }
		
		if (GUILayout.Button("AdColony"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("AdColony");              
        }
		
		if (GUILayout.Button("Unity"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Unity");              
        }

		if (GUILayout.Button("Amazon"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Amazon");              
        }

		if (GUILayout.Button("Admob"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Admob");              
        } 
		
		if (GUILayout.Button("Vungle"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("Vungle");              
        }

		if (GUILayout.Button("ChartbhoostVideo"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().testAds("ChartbhoostVideo");              
        }     
}
}
