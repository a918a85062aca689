/*
 * Runs a level from start to finish. Start plays an optional camera intro and then a timed
 * countdown with start lights, after which the player car gets control. FinishedLevel turns the
 * drift and medal points into coins, updates the saved records, switches the camera, shows the
 * scoreboard and plays an ad. Options pauses the game, and Update applies the saved volume
 * settings every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.Audio;

[AddComponentMenu("RCC/Game/Controllers/RCC Gameplay Handler")]
public class GameplayHandler : MonoBehaviour
{

	private GameObject player;
	private Camera mainCamera;
	private bool countDownStarted;

	public string animationStateName;

	public float countDown;

	public int[] medalTimes;
	public int[] medalRewards;

	public GameObject UIRoot;
	public GameObject ScoreboardUIRoot;

	public GameObject redLight;
	public GameObject yellowLight;
	public GameObject greenLight;

	public float currentLapTime;
	public float fastestLapTime;

	public float currentDriftPoints;
	public float currentTimePoints;

	public bool isPaused;
	public GameObject OptionsMenu;

	public AudioMixer mixer;

	/// <summary>
	/// Without an intro animation the countdown delay is zeroed, so CountDown starts straight away.
	/// </summary>
	void Start()
	{

		Time.timeScale = 1f;
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

		if (!string.IsNullOrEmpty(animationStateName))
		{
			mainCamera.GetComponent<Animator>().enabled = true;
			mainCamera.GetComponent<Animator>().Play(animationStateName);
		}else{
			countDown = 0f;
			mainCamera.GetComponent<Animator>().enabled = false;
		}

		mainCamera.GetComponent<RCCCarCamera>().enabled = false;

		UIRoot.SetActive(false);
		StartCoroutine("CountDownTimer");
	}

	IEnumerator CountDownTimer(){

		yield return new WaitForSeconds(countDown);

		StartCoroutine("CountDown");

	}

	IEnumerator CountDown ()
	{

		// Runs once, whether the intro timer or SkipIntro starts it first.
		if (countDownStarted) yield break;
		countDownStarted = true;

		player = GameObject.FindGameObjectWithTag("Player");

		mainCamera.GetComponent<Animator>().enabled = false;
		mainCamera.GetComponent<RCCCarCamera>().enabled = true;
		
		UIRoot.SetActive(true);
		
		// The lights start 1 second into the countdown. Control is handed over 3 seconds later, at
		// the moment the green light comes on (red for 1 s, yellow for 2 s).
		yield return new WaitForSeconds(1f);
		
		StartCoroutine("StartLights");
		
		yield return new WaitForSeconds(3f);
		
		player.GetComponent<RCCCarControllerV2>().canControl = true;
		player.GetComponent<RCCDriftController>().startedLevel = true;
	}
	
	IEnumerator StartLights ()
	{

		redLight.SetActive(true);
		yield return new WaitForSeconds(1f);
		yellowLight.SetActive(true);
		redLight.SetActive(false);
		yield return new WaitForSeconds(2f);
		greenLight.SetActive(true);
		yellowLight.SetActive(false);
		yield return new WaitForSeconds(1f);
		greenLight.SetActive(false);

	}
	
	public void SkipIntro()
	{
		// Stopping the timer and the countDownStarted guard together keep CountDown from running
		// twice.
		StopCoroutine("CountDownTimer");
		StartCoroutine("CountDown");
	}
	
	void CheckMedalTimes()
	{
		// Every medal time the lap beats overwrites the reward, so the last matching index wins.
		// For times {60, 90, 120} and a lap of 80, the result is medalRewards[2]. If no time
		// matches, the previous value stays.
		for(int i = 0; i < medalTimes.Length; i++)
		{
			if(currentLapTime < medalTimes[i])
			{
				currentTimePoints = medalRewards[i];
			}
		}
	}

	public void Options()
	{
		// Pausing sets the time scale to 0 and mutes the listener. Update leaves the volume alone
		// while paused.
		isPaused = !isPaused;
		if (isPaused) {
			OptionsMenu.SetActive (true);
			Time.timeScale = 0f;
			AudioListener.volume = 0f;
		} else {
			OptionsMenu.SetActive (false);
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
		}
	}

	float masterVolume;
	float musicVolume;

	void Update()
	{
		masterVolume = PlayerPrefs.GetFloat ("MasterVolume");
		musicVolume = PlayerPrefs.GetFloat ("MusicVolume");
		if (AudioListener.volume != masterVolume&&!isPaused) {
			AudioListener.volume = masterVolume;
		}
		// Maps a 0–1 music setting onto -80 to 0 dB. For example, 0.5 gives -40.
		mixer.SetFloat ("MusicVolume", Mathf.Lerp (-80, 0, musicVolume));
	}
	
	/// <summary>
	/// The player is looked up in CountDown, so this method needs the countdown to have started
	/// first.
	/// </summary>
	public void FinishedLevel ()
	{
		
		player.GetComponent<RCCCarControllerV2>().canControl = false;

		RCCDriftController driftCont = player.GetComponent<RCCDriftController>();
		driftCont.finishedLevel = true;
		
		currentDriftPoints = driftCont.totalDriftPoints;
		currentLapTime = driftCont.currentTime;
		
		CheckMedalTimes();
		
		int coins = PlayerPrefs.GetInt("PlayerCoins");
		// Earned coins are the drift and medal points added together, then truncated to an int.
		PlayerPrefs.SetInt ("PlayerCoins", coins+(int)(currentDriftPoints+currentTimePoints));

		float record = PlayerPrefs.GetInt("RecordDriftPoints");
		float totalRecord = PlayerPrefs.GetInt("RecordTotalPoints");
		fastestLapTime = PlayerPrefs.GetFloat("RecordFastestTime");

		if(currentDriftPoints > record)
		{
			PlayerPrefs.SetInt("RecordDriftPoints", (int)currentDriftPoints);
		}
		
		// The first finish is stored without a comparison, because a missing key reads back as 0
		// and could never be beaten.
		if(PlayerPrefs.HasKey("RecordFastestTime"))
		{
			if(currentLapTime < fastestLapTime)
			{
				PlayerPrefs.SetFloat("RecordFastestTime", currentLapTime);
			}
		}
		else
		{
			PlayerPrefs.SetFloat("RecordFastestTime", currentLapTime);
		}

		if((int)(currentDriftPoints + currentTimePoints) > totalRecord)
		{
			PlayerPrefs.SetInt ("RecordTotalPoints", (int)(currentDriftPoints + currentTimePoints));
		}
		
		mainCamera.GetComponent<RCCCamManager>().cameraChangeCount = 2;
		mainCamera.GetComponent<RCCCamManager>().ChangeCamera();
		
		UIRoot.SetActive(false);
		
		ScoreboardUIRoot.SetActive(true);
		ScoreboardUIRoot.GetComponent<ScoreboardHandler>().GetValues();

		Advertisement.Show();
		
	}

	public void SetMusicVolume(float volume)
	{
		PlayerPrefs.SetFloat("MusicVolume", volume);
	}

	public void SetMasterVolume(float volume)
	{
		PlayerPrefs.SetFloat("MasterVolume", volume);
	}

	public void MainMenu()
	{
		Application.LoadLevel(1);
	}

	public void RestartScene()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
}
