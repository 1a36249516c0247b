using UnityEngine;

// What the store sells, kept in PlayerPrefs; perfect snatch charges last for the session.
public class StoreItemsManagerScript : MonoBehaviour {
	public static int perfectSnatchAvailableCount = 3;

	public static void turnOffAds(){
		PlayerPrefs.SetInt("AdsRemoved",1);
		PlayerPrefs.Save();
	}
	public static bool shouldDisplayAds(){
		return PlayerPrefs.GetInt("AdsRemoved",0)==0;
	}
	public static void unlockUnlimitedEnergy(){
		PlayerPrefs.SetInt("UnlimitedEnergyUnlocked",1);
		PlayerPrefs.Save();
	}
	public static bool isUnlimitedEnergyUnlocked(){
		return PlayerPrefs.GetInt("UnlimitedEnergyUnlocked",0)==1;
	}
	public static bool isPerfectSnatchUnlocked(){
		return PlayerPrefs.GetInt("PerfectSnatchUnlocked",0)==1;
	}
}
