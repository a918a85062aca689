/*
 * Destroys its own GameObject when DestroyButton is called, or ten seconds after Start, whichever
 * comes first.
 */
using UnityEngine;
using System.Collections;

public class SkipIntro : MonoBehaviour {

    private void Start () {
        
        StartCoroutine("DestroyTimer");

    }

    private IEnumerator DestroyTimer () {
     
        yield return new WaitForSeconds(10f);
        DestroyButton();

    }

    public void DestroyButton () {
        
        // Stops by name, matching the string form used to start the coroutine.
        StopCoroutine("DestroyTimer");
        Destroy(gameObject);

    }
    
}
