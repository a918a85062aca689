/*
 * Instantiates the car saved under SelectedCarIndex at this transform and adds a drift controller.
 * It sets headlights and child trail renderers from the Day or Night setting, then points the main
 * camera's RCCCarCamera at the new car.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public time _time;

	// Use this for initialization
	void Start () {

        Spawn();

	}

    void Spawn () {

        CarList carlist = FindObjectOfType<CarList>();

        // A missing key returns 0, so the first entry in playerCars is the default.
        int index = PlayerPrefs.GetInt("SelectedCarIndex");

        GameObject[] cars = carlist.playerCars;

        GameObject new_player = Instantiate(cars[index], transform.position, transform.rotation); // Spawn the car.

        new_player.AddComponent<RCCDriftController>();

        new_player.GetComponent<RCCCarControllerV2>().canControl = false;

        // Night turns on the headlights and each TrailRenderer found under the car; Day turns them
        // off.
        if (_time == time.Night)
        {

            new_player.GetComponent<RCCCarControllerV2>().headLightsOn = true;

            TrailRenderer[] trails = new_player.GetComponentsInChildren<TrailRenderer>();

            foreach (TrailRenderer trail in trails)

                trail.enabled = true;
        }

        if (_time == time.Day)
        {

            new_player.GetComponent<RCCCarControllerV2>().headLightsOn = false;

            TrailRenderer[] trails = new_player.GetComponentsInChildren<TrailRenderer>();

            foreach (TrailRenderer trail in trails)

                trail.enabled = false;

        }

        // Camera.main must carry an RCCCarCamera. All three fields are set from the same new
        // instance.
        Camera.main.GetComponent<RCCCarCamera>().playerCar = new_player.transform;
        Camera.main.GetComponent<RCCCarCamera>().playerRigid = new_player.GetComponent<Rigidbody>();
        Camera.main.GetComponent<RCCCarCamera>().playerCarController = new_player.GetComponent<RCCCarControllerV2>();

    }

    public enum time { Day, Night }
}
