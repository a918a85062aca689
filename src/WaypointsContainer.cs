/*
 * Tracks lap progress in a four-slot array that waypoints set to 1. When every slot is set, Update
 * counts a lap and clears the array. Once laps exceed targetLapCount, it tells GameplayHandler the
 * level is finished and destroys itself.
 */
using UnityEngine;

public class WaypointsContainer : MonoBehaviour {

    public int targetLapCount = 1;
    internal int laps = 1;
    internal int total;
    public int[] wp;
    public bool canFinish;

    void Start()
    {
        
        // Always four slots, replacing any value set in the inspector.
        wp = new int[4];

    }

    void Update()
    {

        total = 0;
        for (int i = 0; i < wp.Length; i++)
        {
            
            total += wp[i];
        }

        if (total == wp.Length)
        {
            
            laps++;
            for (int i = 0; i < wp.Length; i++)
            {
                
                wp[i] = 0;
                total = 0;
            }
            
        }

        // Example: with targetLapCount 1, laps starts at 1 and the first full set raises it to 2,
        // so Finished runs after one completed lap.
        if (laps > targetLapCount) {

            Finished();

        }

    }

    public void Finished() {

        if(laps >= targetLapCount) {

            GameplayHandler gameplay = FindObjectOfType<GameplayHandler>();

            gameplay.FinishedLevel();

            Destroy(this.gameObject);

        }

    }

}
