using UnityEngine;

public class RCCDriftController : MonoBehaviour {

    public bool startedLevel;
    public bool finishedLevel;

    public float totalDriftPoints;
    public float currentTime;

    private Rigidbody rigid;

    private void Awake () {

        rigid = GetComponent<Rigidbody>();

    }

    /// <summary>
    /// Counts only between the green light and the finish. A slide is the speed along the car's
    /// right axis; above 1 it earns 10 points a second per unit of that speed.
    /// </summary>
    private void Update () {

        if (!startedLevel || finishedLevel)
            return;

        currentTime += Time.deltaTime;

        float slide = System.Math.Abs(Vector3.Dot(rigid.velocity, transform.right));

        if (slide > 1f)
            totalDriftPoints += 10f * slide * Time.deltaTime;

    }
}
