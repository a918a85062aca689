using UnityEngine;

public class MainMenuCarMovement : MonoBehaviour {

    public float speed = 5f;

    /// <summary>
    /// Rolls the showroom car along its own forward axis, so the camera has something to follow.
    /// </summary>
    private void Update () {

        transform.position += transform.forward * speed * Time.deltaTime;

    }
}
