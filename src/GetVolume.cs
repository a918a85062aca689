/*
 * Copies the saved music volume onto this object's AudioSource every frame.
 */
using UnityEngine;

public class GetVolume : MonoBehaviour {

	float volume;

	AudioSource aS;

	void Awake () {
		aS = GetComponent<AudioSource> ();
	}


	void Update () {
		volume = PlayerPrefs.GetFloat ("MusicVolume");
		if (aS.volume != volume) {
			aS.volume = volume;
		}
	}
}
