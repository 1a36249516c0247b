using UnityEngine;

public class SetShield : MonoBehaviour {
	public string localOrVisiting;
	// Use this for initialization
	void Start () {
		// The PlayerPrefs key is localOrVisiting. An unknown name loads a null sprite.
		string name = PlayerPrefs.GetString(localOrVisiting);
		Sprite img = Resources.Load<Sprite>("Textures/Shield_"+name);
		SpriteRenderer renderer = (SpriteRenderer)GetComponent<Renderer>();
		renderer.sprite = img;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
