using UnityEngine;

public class Waypoint : MonoBehaviour {

    public WaypointsContainer wpContainer;
    public bool isFinish;
    public int waypointNo;

	// Use this for initialization
	void Start () {

	}

    void OnTriggerEnter (Collider col) {

        // The finish trigger does not count while fewer waypoints are marked than the current lap
        // value, capped at the number of other waypoints.
        if (isFinish && wpContainer.total < Mathf.Min(wpContainer.laps, wpContainer.wp.Length - 1))
            return;

        // Only colliders on the "Vehicle" layer mark a waypoint.
        if (col.gameObject.layer != LayerMask.NameToLayer("Vehicle"))
            return;

        // Marking is a flag, so touching the same waypoint again adds nothing.
        wpContainer.wp[waypointNo] = 1;

    }
}
