// Stand-in for the RCC car controller, written from its callers: no engine, gears or wheels. It
// hands the on-screen pedals (RCCUIController on RCCMobileButtons' gas and brake buttons) on as
// motorInput while the car has control.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public bool headLightsOn;
    public float motorInput;
    public bool reversing;

    Rigidbody rigid;

    void Awake()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void Update()
    {
        RCCMobileButtons buttons = FindObjectOfType<RCCMobileButtons>();
        motorInput = canControl && buttons ? Pedal(buttons.gasButton) - Pedal(buttons.brakeButton) : 0f;
        reversing = Vector3.Dot(rigid.velocity, transform.forward) < 0f;
    }

    static float Pedal(GameObject button) => button ? button.GetComponent<RCCUIController>().input : 0f;
}
