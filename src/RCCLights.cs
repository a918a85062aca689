/*
 * Sets the emission color of a stop light renderer each frame from the car controller's throttle,
 * reversing and headlight state, so the light brightens under braking.
 */
using UnityEngine;

/// <summary>
/// RCC Lights - Simple.
/// </summary>
public class RCCLights : MonoBehaviour {

    private RCCCarControllerV2 carController;    //	RCC.

    public Renderer stopLight;

    private float brakeLightInput;

    private void Awake() {

        carController = GetComponent<RCCCarControllerV2>();
        // Starts at full white until the first Update overwrites it.
        stopLight.material.SetColor("_EmissionColor", new Color(1f, 1f, 1f, 1f));

    }

    private void Update() {

        // A negative motorInput means braking, so -1 doubles and flips to 2. With headlights on,
        // the floor of 0.5 keeps a dim glow.
        if (carController.headLightsOn)
            brakeLightInput = Mathf.Clamp(-carController.motorInput * 2f, .5f, 5f);
        else
            brakeLightInput = Mathf.Clamp(-carController.motorInput * 2f, 0f, 5f);

        // When reversing, the brake value is ignored: the light is a fixed grey with headlights on
        // and black otherwise.
        if (!carController.reversing)
            stopLight.material.SetColor("_EmissionColor", new Color(brakeLightInput, brakeLightInput, brakeLightInput, 1f));
        else if (carController.headLightsOn)
            stopLight.material.SetColor("_EmissionColor", new Color(.35f, .35f, .35f, 1f));
        else
            stopLight.material.SetColor("_EmissionColor", new Color(0f, 0f, 0f, 1f));

    }

}
