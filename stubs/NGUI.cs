// Stand-in for the NGUI widgets the game uses: components that hold their values; a click is the wired handler or SendMessage("OnClick").
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public string pressedSprite;
}
