/*
 * A toggle button for the LensFlare setting. Unlike bloom it defaults to on; a click flips the
 * value, and the button turns white while the setting is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageEffects_LensFlare: MonoBehaviour {
	
	UIButton button;
	Color defCol;
	
	void Awake () {
		button = GetComponent<UIButton>();
		// The original colour is kept so it can be restored when the setting is off.
		defCol = button.defaultColor;
		if (!PlayerPrefs.HasKey ("LensFlare")) {
			PlayerPrefs.SetInt("LensFlare", 1);
		}
	}
	
	void OnClick()
	{
		if (PlayerPrefs.GetInt("LensFlare") == 0) {
			PlayerPrefs.SetInt("LensFlare", 1);
		}else if(PlayerPrefs.GetInt("LensFlare") == 1){
			PlayerPrefs.SetInt("LensFlare", 0);
		}
	}
	
	void Update() {
		if(PlayerPrefs.GetInt("LensFlare") == 1)
		{
			button.defaultColor = new Color(1,1,1,1);
		}
		if(PlayerPrefs.GetInt("LensFlare") == 0)
		{
			button.defaultColor = defCol;
		}
	}
}
