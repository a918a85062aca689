/*
 * Holds references to the mobile driving buttons and forwards a camera change to the scene's
 * RCCCamManager.
 */
using UnityEngine;

[AddComponentMenu("RCC/UI/RCC UI Mobile Buttons")]
public class RCCMobileButtons : MonoBehaviour {

    public GameObject gasButton;
    public GameObject brakeButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject handbrakeButton;
    public GameObject boostButton;

    public void ChangeCamera() {
        // Does nothing if no RCCCamManager exists in the scene.
        if (FindObjectOfType<RCCCamManager>()) FindObjectOfType<RCCCamManager>().ChangeCamera();
    }

}
