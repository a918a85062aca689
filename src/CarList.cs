/*
 * A lazily found singleton that loads one player car prefab per CarsList value from Resources when
 * it awakes.
 */
using UnityEngine;

public class CarList : MonoBehaviour {

	static		CarList	_Instance;

	public static	CarList		Instance
	{
		get{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(CarList)) as CarList;
			}
			return _Instance;	
		}
	}

	internal enum CarsList {Car1, Car2, Car3, Car4, Car5, Car6, Car7, Car8, Car9};

	internal GameObject[]		playerCars;

	internal CarsList _CarsList;

	void Awake()
	{
		playerCars = new GameObject[System.Enum.GetValues(typeof(CarsList)).Length];

		// Enum values run 0 to 8, so index i maps to the name Car(i+1). Each prefab loads from
		// PlayerCars/Car1 through PlayerCars/Car9.
		for(int i=0; i<playerCars.Length; i++)
		{
			playerCars[i] = (GameObject)Resources.Load("PlayerCars/"+(System.Enum.GetName(typeof(CarsList), i)), typeof(GameObject));
		}
	}

}
