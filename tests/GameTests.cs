/*
 * Drives the game through a Host with text command lines, then checks scene objects, PlayerPrefs,
 * time scale and printed console lines. Commands include "load" with a scene index, "wait" with
 * seconds, "call" with an object name, method and optional argument, "enter" with a waypoint name,
 * "push", and "slide" with a slider value. xUnit builds a new GameTests for each test, so every
 * test gets its own Host and output buffer. Prefs, Time.timeScale and Console are static and
 * shared, so the constructor resets them and parallel runs are turned off. Race and Finish hold
 * the command sequences that several tests repeat.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game played through the host's scenes and commands.</summary>
public class GameTests
{
    readonly Host host = new Host();
    /// <summary>
    /// Receives everything the game prints, so tests can look for lines such as "sound: Thunder",
    /// "ad: shown" or "url: ...".
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The in-memory prefs last for the whole run, so coins, records and settings from an
        // earlier test would otherwise leak into this one.
        PlayerPrefs.DeleteAll();
        // A test that leaves the game paused would leave deltaTime at 0.02 * 0 = 0, and every
        // later wait would then advance nothing.
        Time.timeScale = 1f;
        Console.SetOut(output);
    }

    void Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    /// <summary>
    /// Finds the object by name on every call, so it always reaches the current scene's copy; a
    /// missing name gives null, and calling GetComponent on it throws.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Looked up on each access because loading a scene or browsing spawns a new car object.
    /// </summary>
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static GameplayHandler Game => Get<GameplayHandler>("GameplayHandler");

    /// <summary>Lays a track and runs to the green light, when the car gets control.</summary>
    void Race(int track) => Run("load " + track, "wait 9");

    /// <summary>
    /// Passes WP0 to WP3 in order with 0.1 s gaps, which adds about 0.4 s to the lap time.
    /// </summary>
    void Finish() => Run("enter WP0", "wait 0.1", "enter WP1", "wait 0.1", "enter WP2", "wait 0.1", "enter WP3", "wait 0.1");

    [Fact]
    public void BrowsingShowsTheNextOrPreviousCarOncePerHalfSecondAndTheCameraFollows()
    {
        // Both NextCar calls come at the same moment, so only one step counts and Car1 becomes
        // Car2.
        Run("load 1", "wait 1", "call Showroom NextCar", "call Showroom NextCar");
        Assert.Equal("Car2(Clone)", Player.name);
        // PrevCar 0.4 s after the last accepted step is ignored.
        Run("wait 0.4", "call Showroom PrevCar");
        Assert.Equal("Car2(Clone)", Player.name);
        // At 0.5 s PrevCar is taken (Car2 to Car1), and the next one wraps from the first car
        // round to Car9.
        Run("wait 0.1", "call Showroom PrevCar", "wait 0.5", "call Showroom PrevCar");
        Assert.Equal("Car9(Clone)", Player.name);
        // NextCar from the last car wraps back to Car1.
        Run("wait 0.5", "call Showroom NextCar");
        Assert.Equal("Car1(Clone)", Player.name);
        Run("wait 2");
        // Compared to one decimal place; after 2 s the shown car stands near z = 10 and the camera
        // has moved forward to it.
        Assert.Equal(10f, Player.transform.position.z, 1);
        Assert.True(Camera.main.transform.position.z > -5f);
    }

    [Fact]
    public void TheSelectedCarIsSavedAndSpawnedOnTheTrack()
    {
        // Two steps with 1 s gaps select the third car, index 2; browsing alone saves nothing.
        Run("load 1", "wait 1", "call Showroom NextCar", "wait 1", "call Showroom NextCar");
        Assert.False(PlayerPrefs.HasKey("SelectedCarIndex"));
        Run("call Showroom SelectedCar", "load 2", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCarIndex"));
        // The saved index is zero-based, so index 2 spawns Car3 on the track.
        Assert.Equal("Car3(Clone)", Player.name);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWithEnoughCoinsAndFreeCarsAreOwned()
    {
        Run("load 1", "wait 0.1");
        BuyHandler buy = Get<BuyHandler>("Showroom");
        // At load the first car shows Select and hides the buy panel, so it counts as owned
        // without payment.
        Assert.True(buy.selectButton.activeSelf);
        Assert.False(buy.buyThisVehicle.activeSelf);
        Run("wait 1", "call Showroom NextCar", "wait 1", "call Showroom NextCar", "wait 0.1");
        PlayerPrefs.SetInt("PlayerCoins", 999);
        // 999 coins is one short of the 1000 price, so the purchase fails and the buy panel stays
        // open.
        Run("wait 0.1", "call Showroom BuyVehicle", "wait 0.1");
        Assert.Equal("Buy For: 1000", buy.priceLabel.text);
        Assert.Equal("999", buy.playerCoinsLabel.text);
        Assert.True(buy.buyThisVehicle.activeSelf);
        PlayerPrefs.SetInt("PlayerCoins", 1500);
        // With 1500 coins the price is taken, leaving 500, and the car becomes owned.
        Run("wait 0.1", "call Showroom BuyVehicle", "wait 0.1");
        Assert.Equal("500", buy.playerCoinsLabel.text);
        Assert.False(buy.buyThisVehicle.activeSelf);
        Assert.True(buy.selectButton.activeSelf && buy.customizeButton.activeSelf);
    }

    [Fact]
    public void ATrackButtonLoadsItsScene()
    {
        Run("load 1", "wait 0.1", "call NightTrackButton OnClick");
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Thunder"));
    }

    [Fact]
    public void TheNightRaceSpawnsTheCarWithLightsThenTheIntroAndCountdownHandOverControl()
    {
        // The night track turns on the headlights and trails at spawn and sets the camera target.
        // The race UI stays hidden during the intro.
        Run("load 3", "wait 0.1");
        Assert.True(Player.GetComponent<RCCCarControllerV2>().headLightsOn);
        Assert.True(Player.GetComponentsInChildren<TrailRenderer>()[0].enabled);
        Assert.Same(Player.transform, Camera.main.GetComponent<RCCCarCamera>().playerCar);
        Assert.False(Game.UIRoot.activeSelf);
        // By 5.0 s the intro is over: the UI and the car camera are on, but no light is lit yet.
        Run("wait 4.9");
        Assert.True(Game.UIRoot.activeSelf && Camera.main.GetComponent<RCCCarCamera>().enabled);
        Assert.False(Game.redLight.activeSelf);
        // The countdown shows red at 6 s, yellow at 7 s and green at 9 s. Control arrives only
        // with green, which is why Race waits 9 s.
        Run("wait 1");
        Assert.True(Game.redLight.activeSelf);
        Run("wait 1");
        Assert.True(Game.yellowLight.activeSelf && !Game.redLight.activeSelf);
        Assert.False(Player.GetComponent<RCCCarControllerV2>().canControl);
        Run("wait 2");
        Assert.True(Game.greenLight.activeSelf && Player.GetComponent<RCCCarControllerV2>().canControl);
    }

    [Fact]
    public void SkippingTheDayIntroStartsTheCountdownAtOnceAndTheButtonGoesByItself()
    {
        Run("load 2", "wait 0.1");
        // The day track spawns the car with lights and trails off.
        Assert.False(Player.GetComponent<RCCCarControllerV2>().headLightsOn);
        Assert.False(Player.GetComponentsInChildren<TrailRenderer>()[0].enabled);
        Run("call GameplayHandler SkipIntro");
        Assert.True(Game.UIRoot.activeSelf);
        // The countdown takes 4 s after the skip, against 9 s with the full intro.
        Run("wait 4");
        Assert.True(Player.GetComponent<RCCCarControllerV2>().canControl);
        Assert.NotNull(GameObject.Find("SkipIntroButton"));
        // The skip button is still there 4 s after the skip and is gone by 10 s.
        Run("wait 6");
        Assert.Null(GameObject.Find("SkipIntroButton"));
    }

    [Fact]
    public void PedalsDriveTheCarOnlyWithControlAndBrakingLightsTheStopLight()
    {
        Run("load 3", "wait 1", "call GasButton OnPointerDown", "wait 1");
        RCCCarControllerV2 car = Player.GetComponent<RCCCarControllerV2>();
        // Holding gas before green gives no motor input, because the car has no control yet.
        Assert.Equal(0f, car.motorInput);
        Run("wait 7.1");
        Assert.Equal(1f, car.motorInput);
        Run("call GasButton OnPointerUp", "call BrakeButton OnPointerDown", "wait 1");
        Assert.Equal(-1f, car.motorInput);
        // Braking sets input to -1 and raises the red emission of the car's first renderer to 2.
        Assert.Equal(2f, Player.GetComponentsInChildren<Renderer>()[0].material.GetColor("_EmissionColor").r);
    }

    [Fact]
    public void DriftPointsAndLapTimeCountOnlyFromGreenToFinish()
    {
        // The car is pushed at 0.1 s, but at 8.9 s, before green, no drift points have been
        // counted.
        Run("load 3", "wait 0.1", "push Player 4 0 10", "wait 8.8");
        RCCDriftController drift = Player.GetComponent<RCCDriftController>();
        Assert.Equal(0f, drift.totalDriftPoints);
        Run("wait 10.1");
        // Ten seconds after green the points are about 400, matched to whole numbers, and the lap
        // time is about 10 s.
        Assert.Equal(400f, drift.totalDriftPoints, 0);
        Assert.Equal(10f, drift.currentTime, 1);
        Finish();
        float points = drift.totalDriftPoints;
        Run("wait 1");
        // After the finish neither figure changes.
        Assert.Equal(points, drift.totalDriftPoints);
    }

    [Fact]
    public void TheFinishWaypointCountsAfterOthersAndTheFinishPaysAndShowsTheScoreboard()
    {
        Race(3);
        // WP3 entered first does not finish the lap: the waypoints are only removed when WP3 comes
        // after WP0 to WP2.
        Run("push Player 4 0 10", "wait 10", "enter WP3", "wait 0.1", "enter WP0", "wait 0.1", "enter WP1", "wait 0.1", "enter WP2", "wait 0.1");
        Assert.NotNull(GameObject.Find("Waypoints"));
        Run("enter WP3", "wait 0.1");
        Assert.Null(GameObject.Find("Waypoints"));
        GameplayHandler game = Game;
        Assert.False(Player.GetComponent<RCCCarControllerV2>().canControl);
        // The lap of about 10.8 s beats the 60 s gold target, which pays 500 time points. The
        // coins are that plus the drift points.
        Assert.Equal(500f, game.currentTimePoints);
        Assert.Equal((int)(game.currentDriftPoints + 500), PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal((int)game.currentDriftPoints, PlayerPrefs.GetInt("RecordDriftPoints"));
        Assert.Equal(game.currentLapTime, PlayerPrefs.GetFloat("RecordFastestTime"));
        // The finish switches to the third camera view, turns off the follow camera and hides the
        // race UI.
        Assert.Equal(3, Camera.main.GetComponent<RCCCamManager>().cameraChangeCount);
        Assert.False(Camera.main.GetComponent<RCCCarCamera>().enabled);
        Assert.False(game.UIRoot.activeSelf);
        ScoreboardHandler board = Get<ScoreboardHandler>("Scoreboard");
        Assert.Equal("01:00:00", board.goldTargetTimeLabel.text);
        Assert.Equal((game.currentDriftPoints + 500).ToString("0"), board.totalDriftCoinsLabel.text);
        Assert.Contains("ad: shown", output.ToString());
        // After a restart the lap target is raised to 4, so three laps leave the waypoints in
        // place and the fourth removes them.
        Run("call GameplayHandler RestartScene", "wait 9");
        Get<WaypointsContainer>("Waypoints").targetLapCount = 4;
        for (int lap = 0; lap < 3; lap++) Finish();
        Assert.NotNull(GameObject.Find("Waypoints"));
        Finish();
        Assert.Null(GameObject.Find("Waypoints"));
    }

    [Fact]
    public void TheLastMedalTimeBeatenDecidesTheRewardAndOnlyAFasterLapReplacesTheRecord()
    {
        Race(2);
        // A lap of about 70.4 s misses gold (60 s) but earns a lower medal worth 250.
        Run("wait 70");
        Finish();
        Assert.Equal(250f, Game.currentTimePoints);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerCoins"));
        float record = PlayerPrefs.GetFloat("RecordFastestTime");
        Assert.InRange(record, 70f, 71f);
        // A lap of about 125.4 s earns nothing and, being slower, leaves the stored record and the
        // scoreboard's 01:10 time as they were.
        Run("call GameplayHandler RestartScene", "wait 9", "wait 125");
        Finish();
        Assert.Equal(0f, Game.currentTimePoints);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(record, PlayerPrefs.GetFloat("RecordFastestTime"));
        Assert.StartsWith("01:10:", Get<ScoreboardHandler>("Scoreboard").fastestLapTimeLabel.text);
        Run("call GameplayHandler RestartScene", "wait 9", "wait 1");
        // A lap of about 1.4 s replaces the record and earns gold: 250 + 500 = 750 coins.
        Finish();
        Assert.InRange(PlayerPrefs.GetFloat("RecordFastestTime"), 1f, 2f);
        Assert.Equal(750, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void TheLapTimerShowsMinutesSecondsAndHundredths()
    {
        ScoreboardHandler board = new GameObject("Board").AddComponent<ScoreboardHandler>();
        // 75.42 s is 1 minute, 15 seconds and 42 hundredths.
        Assert.Equal("01:15:42", board.Timer(75.42f));
        Assert.Equal("00:00:00", board.Timer(0f));
    }

    [Fact]
    public void OptionsPauseAndResumeAndSavedVolumesAreApplied()
    {
        // The slider values are saved in the menu and applied again when the track loads.
        Run("load 1", "wait 0.1", "slide MusicSlider 0.5", "slide MasterSlider 0.8", "wait 0.1");
        Assert.Equal(0.5f, Get<AudioSource>("Music").volume);
        Run("load 3", "wait 0.1");
        Assert.Equal(0.8f, AudioListener.volume);
        Assert.True(Game.mixer.GetFloat("MusicVolume", out float music) && music == -40f);
        // The first Options pauses the game; with timeScale 0 each deltaTime is 0, so the 1 s wait
        // moves nothing.
        Run("call GameplayHandler Options", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Game.OptionsMenu.activeSelf);
        // The second Options resumes the game and brings the listener back to the saved 0.8.
        Run("call GameplayHandler Options", "call GameplayHandler SetMusicVolume 0", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.8f, AudioListener.volume);
        Assert.False(Game.OptionsMenu.activeSelf);
        Assert.True(Game.mixer.GetFloat("MusicVolume", out music) && music == -80f);
    }

    [Fact]
    public void GraphicsButtonsSwitchTheirSettingAndColourAndTheRaceCameraFollows()
    {
        // Each click flips its setting; a button's colour has r 1 when the setting is on and 0.5
        // when it is off.
        Run("load 1", "wait 0.1", "call BloomButton OnClick", "call LensFlareButton OnClick", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Bloom"));
        Assert.Equal(0, PlayerPrefs.GetInt("LensFlare"));
        Assert.Equal(1f, Get<UIButton>("BloomButton").defaultColor.r);
        Assert.Equal(0.5f, Get<UIButton>("LensFlareButton").defaultColor.r);
        // The second Bloom click turns bloom off again before the track loads.
        Run("call BloomButton OnClick", "load 2", "wait 0.1");
        Assert.False(Camera.main.GetComponent<BloomOptimized>().enabled || Camera.main.GetComponent<FlareLayer>().enabled);
        PlayerPrefs.SetInt("Bloom", 1);
        PlayerPrefs.SetInt("LensFlare", 1);
        PlayerPrefs.SetInt("HQLights", 1);
        // Prefs changed during the race take effect within 0.1 s, so the camera reads them while
        // running.
        Run("wait 0.1");
        Assert.True(Camera.main.GetComponent<BloomOptimized>().enabled && Camera.main.GetComponent<FlareLayer>().enabled);
        Assert.Equal(1, QualitySettings.pixelLightCount);
    }

    [Fact]
    public void ChangeCameraCyclesTheViews()
    {
        Race(2);
        Run("call MobileButtons ChangeCamera");
        // One press moves to view 1 and turns off the follow camera.
        Assert.Equal(1, Camera.main.GetComponent<RCCCamManager>().cameraChangeCount);
        Assert.False(Camera.main.GetComponent<RCCCarCamera>().enabled);
        Run("call MobileButtons ChangeCamera", "call MobileButtons ChangeCamera", "call MobileButtons ChangeCamera");
        // Four presses cycle back to view 0, where the follow camera is on again.
        Assert.Equal(0, Camera.main.GetComponent<RCCCamManager>().cameraChangeCount);
        Assert.True(Camera.main.GetComponent<RCCCarCamera>().enabled);
    }

    [Fact]
    public void RestartReloadsTheTrackAndMainMenuLoadsTheMenu()
    {
        Run("load 2", "wait 0.1");
        GameplayHandler old = Game;
        Run("call GameplayHandler RestartScene");
        Assert.Equal(2, Application.loadedLevel);
        // The old handler compares equal to null once its scene is replaced, and Game finds the
        // new one.
        Assert.True(old == null && Game != null);
        Run("call GameplayHandler MainMenu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Showroom"));
    }

    [Fact]
    public void TheTrailersWheelsSitOnTheGroundAndItsCentreOfMassFollowsItsMarker()
    {
        Run("load 2", "wait 0.1");
        RCCTruckTrailer trailer = Get<RCCTruckTrailer>("Trailer");
        for (int i = 0; i < 2; i++)
        {
            // The ground is the plane y = 0, so a wheel centre at the height of its collider's
            // radius means the wheel rests on it. Compared to three decimals.
            Assert.Equal(trailer.wheelColliders[i].radius, trailer.wheelTransforms[i].position.y, 3);
            Assert.Equal(trailer.wheelColliders[i].transform.position.x, trailer.wheelTransforms[i].position.x, 3);
        }
        // The rigidbody's centre of mass takes its height from the marker's local position.
        Assert.Equal(trailer.centerOfMass.localPosition.y, trailer.GetComponent<Rigidbody>().centerOfMass.y);
    }

    [Fact]
    public void ThunderRollsEveryThirtySecondsAtNightTheMenuShowsAnAdAndRateOpensTheStore()
    {
        // Thunder is heard first at 30 s, not at 29.9 s.
        Run("load 3", "wait 29.9");
        Assert.DoesNotContain("sound: Thunder", output.ToString());
        Run("wait 0.1");
        Assert.Contains("sound: Thunder", output.ToString());
        // The menu ad appears at 5 s, not at 4.9 s, and Rate prints the store address.
        Run("load 1", "wait 4.9");
        Assert.DoesNotContain("ad: shown", output.ToString());
        Run("wait 0.1", "call RateButton rate");
        Assert.Contains("ad: shown", output.ToString());
        Assert.Contains("url: market://details?id=com.example.driftgame", output.ToString());
    }
}
