/*
 * Plays the attached AudioSource every 30 seconds while the object lives, the first time 30
 * seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class ThunderSound : MonoBehaviour {

    private AudioSource aS;

    private void Start () {
        
        aS = GetComponent<AudioSource>();
        StartCoroutine(Thunder());

    }

    private IEnumerator Thunder() {
     
        while (true) {

            yield return new WaitForSeconds(30f);
            aS.Play();

        }

    }

}
