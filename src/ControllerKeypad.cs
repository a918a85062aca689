/*
 * Its Start and Update methods hold no code, so the component adds no behaviour.
 */
using UnityEngine;

public class ControllerKeypad : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
