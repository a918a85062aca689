/*
 * Every frame it applies the saved Bloom, LensFlare and HQLights settings to the bloom effect, the
 * flare layer and the pixel light count. Saved values other than 0 or 1 leave the current state
 * unchanged.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class ImageEffects : MonoBehaviour {
	
	BloomOptimized bloom;
	FlareLayer flare;
	
	void Start(){
		bloom = GetComponent<BloomOptimized>();
		flare = GetComponent<FlareLayer>();
	}
	
	void Update()
	{

		//bloom
		if (PlayerPrefs.GetInt ("Bloom") == 0 && bloom.enabled)
			bloom.enabled = false;
		if (PlayerPrefs.GetInt ("Bloom") == 1 && !bloom.enabled)
			bloom.enabled = true;

		//flares
		if (PlayerPrefs.GetInt ("LensFlare") == 0 && flare.enabled)
			flare.enabled = false;
		if (PlayerPrefs.GetInt ("LensFlare") == 1 && !flare.enabled)
			flare.enabled = true;

		//lights
		if (PlayerPrefs.GetInt("HQLights") == 0 && QualitySettings.pixelLightCount != 0) 
			QualitySettings.pixelLightCount = 0;
		if (PlayerPrefs.GetInt("HQLights") == 1  && QualitySettings.pixelLightCount != 1) 
			QualitySettings.pixelLightCount = 1;
	}
}
