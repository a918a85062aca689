/*
 * Eases this object's z position toward the spawner-to-target distance minus firstDistance. It
 * runs only once FindTarget has set a car and orianteteNow is true.
 */
using UnityEngine;

public class CameraOriantetionForAnimation : MonoBehaviour {

	public Transform spawner;

	internal Transform target;

	public float firstDistance;
	public float distance;

	public bool orianteteNow;

	public void FindTarget(GameObject car)
	{
		target = car.transform;
	}

	void Update () 
	{

		if (!target || !orianteteNow)
			return;

		distance = Vector3.Distance (spawner.position, target.position);

		// Mathf.Lerp clamps its t value, so the speed factor grows from 0 to 1 over the first 20
		// units of distance. For example, a distance of 10 gives 0.5.
		float followSpeed = Mathf.Lerp (0f, 1f, distance / 20f);

		transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Lerp (transform.position.z, distance-firstDistance, Time.deltaTime * followSpeed));
	}

}
