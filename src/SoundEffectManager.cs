using UnityEngine;

// Match sounds; the crowd loop plays on this object's AudioSource.
public class SoundEffectManager : MonoBehaviour {
	public static SoundEffectManager instance;

	void Awake(){
		instance = this;
	}
	public void playCrowdSound(){
		GetComponent<AudioSource>().Play();
	}
	public void stopCrowdSound(){
		GetComponent<AudioSource>().Stop();
	}
}
