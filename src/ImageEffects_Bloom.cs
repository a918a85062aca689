/*
 * A toggle button for the Bloom setting. Bloom defaults to off, a click flips it between 0 and 1,
 * and the button turns white while bloom is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageEffects_Bloom : MonoBehaviour {

	UIButton button;
	Color defCol;

	void Awake () {
		button = GetComponent<UIButton>();
		// The original colour is kept so it can be restored when bloom is switched off.
		defCol = button.defaultColor;
		if (!PlayerPrefs.HasKey ("Bloom")) {
			PlayerPrefs.SetInt("Bloom", 0);
		}
	}

	void OnClick()
	{
		if (PlayerPrefs.GetInt("Bloom") == 0) {
			PlayerPrefs.SetInt("Bloom", 1);
		}else if(PlayerPrefs.GetInt("Bloom") == 1){
			PlayerPrefs.SetInt("Bloom", 0);
		}
	}

	void Update() {
		if(PlayerPrefs.GetInt("Bloom") == 1)
		{
			button.defaultColor = new Color(1,1,1,1);
		}
		if(PlayerPrefs.GetInt("Bloom") == 0)
		{
			button.defaultColor = defCol;
		}
	}
}
