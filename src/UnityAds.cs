/*
 * Shows an advertisement five seconds after Start, using a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Invoke("showads", 5f);

	}

    private void showads()
    {

        Advertisement.Show();

    }
}
