/*
 * Drives trailer wheel visuals from their WheelColliders. Start sizes the spin accumulators and
 * sets the centre of mass. Update places and spins each wheel mesh, then gives grounded wheels a
 * small motor torque.
 */
using UnityEngine;

public class RCCTruckTrailer : MonoBehaviour {

    public Transform centerOfMass;

    public Transform[] wheelTransforms;
    public WheelCollider[] wheelColliders;
    float[] rotationValues;

    void Start() {
        rotationValues = new float[wheelColliders.Length];

        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;
        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

        // The marker's local position is scaled per axis by the trailer's scale. For example, (0,
        // 0.5, 1) with a scale of 2 becomes (0, 1, 2).
        GetComponent<Rigidbody>().centerOfMass = new Vector3(
            (centerOfMass.transform.localPosition.x * transform.localScale.x), 
            (centerOfMass.transform.localPosition.y * transform.localScale.y), 
            (centerOfMass.transform.localPosition.z * transform.localScale.z));
    }

    void Update () {

        if (wheelColliders.Length > 0) {

            // wheelTransforms must have at least as many entries as wheelColliders, since both use
            // the same index.
            for (int i = 0; i < wheelColliders.Length; i++) {

                Vector3 position = wheelColliders[i].transform.TransformPoint(wheelColliders[i].center);
                RaycastHit hit;
                // Casts down from the wheel centre as far as suspension plus radius. On a hit the
                // mesh sits one radius above the ground; otherwise it hangs at full suspension
                // extension.
                if (Physics.Raycast(position, -wheelColliders[i].transform.up, out hit, (wheelColliders[i].suspensionDistance + wheelColliders[i].radius) * transform.localScale.y)) {
                    wheelTransforms[i].transform.position = hit.point + (wheelColliders[i].transform.up * wheelColliders[i].radius * transform.localScale.y);
                } else {
                    wheelTransforms[i].transform.position = position - (wheelColliders[i].transform.up * wheelColliders[i].suspensionDistance * transform.localScale.y);
                }

                wheelTransforms[i].transform.rotation = wheelColliders[i].transform.rotation * Quaternion.Euler(rotationValues[i], 0, (wheelColliders[i].transform.rotation.z));
                // rpm × 6 converts revolutions per minute into degrees per second. For example,
                // 100 rpm adds 600° each second.
                rotationValues[i] += wheelColliders[i].rpm * (6 * Time.deltaTime);
            }

        }

        foreach(WheelCollider wheelCollider in wheelColliders) {

            if(wheelCollider.isGrounded) {
                wheelCollider.motorTorque = 0.1f;
            }else{
                wheelCollider.motorTorque = 0f;
            }

        }

    }

}
