// Stand-in for the RCC chase camera, written from its callers: while enabled it keeps the camera
// 6 behind and 2 above the player's car, along the car's axes.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public Rigidbody playerRigid;
    public RCCCarControllerV2 playerCarController;

    void LateUpdate()
    {
        if (playerCar)
            transform.position = playerCar.position - playerCar.forward * 6f + playerCar.up * 2f;
    }
}
