/*
 * Cycles through CarList's player cars in a showroom. Each switch replaces the Player-tagged
 * object with an instance of the chosen prefab, and SelectedCar saves the choice to PlayerPrefs. A
 * cooldown grows every frame, and NextCar, PrevCar and SpawnCar do nothing until half a second has
 * passed since the last switch.
 */
using UnityEngine;

public class ShowroomHandler : MonoBehaviour {

    private GameObject[] cars;
    internal int carIndex;
    private float coolDownTime;

    GameObject currentCar;

	// Use this for initialization
	private void Start () {

        cars = CarList.Instance.playerCars;

        currentCar = GameObject.FindGameObjectWithTag("Player");
        carIndex = PlayerPrefs.GetInt("SelectedCarIndex");
        // Starting at 6 lets the first SpawnCar pass its 0.5 second check.
        coolDownTime = 6f;

        SpawnCar();

	}

    private void Update() {

        coolDownTime += Time.deltaTime;

    }

    public void NextCar() {


        if (coolDownTime < 0.5f)
            return;

        // Wraps from the last index back to 0. PrevCar wraps the other way, from 0 to the last
        // index.
        if (carIndex < cars.Length - 1)
            carIndex++;
        else
            carIndex = 0;

        SpawnCar();

        // Reset only after SpawnCar, because SpawnCar checks the same cooldown and would otherwise
        // return early.
        coolDownTime = 0f;

    }

    public void PrevCar() {

        if (coolDownTime < 0.5f)
            return;

        if (carIndex > 0)
            carIndex--;
        else
            carIndex = cars.Length - 1;

        SpawnCar();

        coolDownTime = 0f;

    }

    public void SpawnCar () {

        if (coolDownTime < 0.5f)
            return;

        // Looks up the tagged car again so the instance spawned last time is the one destroyed.
        currentCar = GameObject.FindGameObjectWithTag("Player");

        if (currentCar)
            Destroy(currentCar);

        currentCar = Instantiate(cars[carIndex], transform.position, transform.rotation);

        currentCar.AddComponent<MainMenuCarMovement>();

        FindObjectOfType<CameraOriantetionForAnimation>().FindTarget(currentCar);

    }

    public void SelectedCar () {
        
        PlayerPrefs.SetInt("SelectedCarIndex", carIndex);

    }

}
