/*
 * Links a slider to a saved volume. Awake reads MusicVolume or MasterVolume from PlayerPrefs, and
 * OnChangeValue writes the slider value back under the same key.
 */
using UnityEngine;

public class SetVolume : MonoBehaviour {

    private UISlider slider;
    public bool isMusic;

	private void Awake () {

        slider = GetComponent<UISlider>();

        // GetFloat returns 0 for a key that was never saved, so the slider then starts at zero.
        if (isMusic)
            slider.value = PlayerPrefs.GetFloat("MusicVolume");
        else
            slider.value = PlayerPrefs.GetFloat("MasterVolume");

	}

    public void OnChangeValue () {
        
        if (isMusic)
            PlayerPrefs.SetFloat("MusicVolume", slider.value);
        else
            PlayerPrefs.SetFloat("MasterVolume", slider.value);

    }

    private void Update () {
        
    }

}
