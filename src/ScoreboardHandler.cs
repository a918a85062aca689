/*
 * Copies medal targets, lap times and point totals from the scene's GameplayHandler and writes
 * them into UI labels as text. Nothing is filled until GetValues is called. GetValues then calls
 * DisplayScores, which formats each time through Timer as minutes, seconds and hundredths.
 */
using UnityEngine;

public class ScoreboardHandler : MonoBehaviour {

    public UILabel bronzeTargetTimeLabel, silverTargetTimeLabel, goldTargetTimeLabel;
    public UILabel bronzeTargetPointsLabel, silverTargetPointsLabel, goldTargetPointsLabel;

    public UILabel currentLapTimeLabel, fastestLapTimeLabel, currentDriftPointsLabel, currentTimePointsLabel;
    public UILabel totalDriftCoinsLabel;

    public float bronzeTargetTime, silverTargetTime, goldTargetTime;
    public float bronzeTargetPoints, silverTargetPoints, goldTargetPoints;

    public float currentLapTime, fastestLapTime, currentDriftPoints, currentTimePoints;

    public float totalDriftCoins;

	// Use this for initialization
	void Start () {
        

	}

    /// <summary>
    /// Indexes 0, 1 and 2 of medalTimes and medalRewards map to bronze, silver and gold, so both
    /// arrays need at least three entries. FindObjectOfType gives null if no GameplayHandler
    /// exists.
    /// </summary>
    public void GetValues () {

        GameplayHandler gameplay = FindObjectOfType<GameplayHandler>();

        bronzeTargetTime = gameplay.medalTimes[0];
        silverTargetTime = gameplay.medalTimes[1];
        goldTargetTime = gameplay.medalTimes[2];

        bronzeTargetPoints = gameplay.medalRewards[0];
        silverTargetPoints = gameplay.medalRewards[1];
        goldTargetPoints = gameplay.medalRewards[2];

        currentLapTime = gameplay.currentLapTime;
        fastestLapTime = gameplay.fastestLapTime;

        currentDriftPoints = gameplay.currentDriftPoints;
        currentTimePoints = gameplay.currentTimePoints;

        // The coin total is drift points plus time points: for example, 1200 + 300 gives 1500.
        totalDriftCoins = currentDriftPoints + currentTimePoints;


        DisplayScores();

    }

    void DisplayScores () {

        bronzeTargetTimeLabel.text = Timer(bronzeTargetTime);
        silverTargetTimeLabel.text = Timer(silverTargetTime);
        goldTargetTimeLabel.text = Timer(goldTargetTime);

        // The "0" format rounds to a whole number with no decimal places.
        bronzeTargetPointsLabel.text = bronzeTargetPoints.ToString("0");
        silverTargetPointsLabel.text = silverTargetPoints.ToString("0");
        goldTargetPointsLabel.text = goldTargetPoints.ToString("0");

        currentLapTimeLabel.text = Timer(currentLapTime);
        fastestLapTimeLabel.text = Timer(fastestLapTime);

        currentDriftPointsLabel.text = currentDriftPoints.ToString("0");
        currentTimePointsLabel.text = currentTimePoints.ToString("0");

        totalDriftCoinsLabel.text = totalDriftCoins.ToString("0");

    }


    /// <summary>
    /// Example: 75.456 gives minutes 1, seconds 15 and hundredths 7545.6 mod 100 = 45.6, which
    /// displays as 01:15:46.
    /// </summary>
    public string Timer(float time)
    {

        float minutes = 0f;
        float seconds = 0f;
        float hundredths = 0f;

        // Casting to int drops the fraction before the division and modulo, so minutes and seconds
        // are whole numbers. Hundredths keep their fraction and are rounded only by the format
        // string.
        minutes = (int)time / 60;
        seconds = (int)time % 60;
        hundredths = time * 100f;
        hundredths %= 100f;

        return string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);

    }
}
