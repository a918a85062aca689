/*
 * Holds the RPM, KMH and Gear values as public fields with no logic.
 */
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {

    public float RPM;
    public float KMH;
    public float Gear;

}
