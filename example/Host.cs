// The host's part of Unity for this game: the blank placeholder cars, the scenes by build index
// with the objects, components and field values the editor would hold, and the typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandardAssets.ImageEffects;

public class Host
{
    public Host()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        for (int i = 1; i <= 9; i++) Engine.Asset("PlayerCars/Car" + i, () => Car("Car" + i));
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = () => Track(Spawner.time.Day);
        Engine.scenes[3] = () => Track(Spawner.time.Night);
    }

    static GameObject Car(string name)
    {
        GameObject car = new GameObject(name) { tag = "Player", layer = LayerMask.NameToLayer("Vehicle") };
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<RCCLights>().stopLight = Child("StopLight", car).AddComponent<Renderer>();
        Child("Trail", car).AddComponent<TrailRenderer>().enabled = false;
        return car;
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject MainCamera()
    {
        GameObject camera = Make<Camera>("Main Camera").gameObject;
        camera.tag = "MainCamera";
        return camera;
    }

    static void Menu()
    {
        GameObject camera = MainCamera();
        camera.transform.position = new Vector3(0, 2, -6);
        CameraOriantetionForAnimation follow = camera.AddComponent<CameraOriantetionForAnimation>();
        Make<CarList>("CarList");
        ShowroomHandler showroom = Make<ShowroomHandler>("Showroom");
        follow.spawner = showroom.transform;
        follow.firstDistance = 6;
        follow.orianteteNow = true;
        BuyHandler buy = showroom.gameObject.AddComponent<BuyHandler>();
        buy.carPrice = new[] { 0, 0, 1000, 1500, 2000, 3000, 4000, 5000, 6000 };
        buy.playerCoinsLabel = Make<UILabel>("CoinsLabel");
        buy.priceLabel = Make<UILabel>("PriceLabel");
        buy.selectButton = new GameObject("SelectButton");
        buy.customizeButton = new GameObject("CustomizeButton");
        buy.buyThisVehicle = new GameObject("BuyButton");
        Make<MainMenuHandler>("MainMenu");
        Make<SelectLevel>("DayTrackButton").sceneIndex = 2;
        Make<SelectLevel>("NightTrackButton").sceneIndex = 3;
        Make<UISlider>("MusicSlider").gameObject.AddComponent<SetVolume>().isMusic = true;
        Make<UISlider>("MasterSlider").gameObject.AddComponent<SetVolume>();
        Button("BloomButton").AddComponent<ImageEffects_Bloom>();
        Button("LensFlareButton").AddComponent<ImageEffects_LensFlare>();
        Make<rateus>("RateButton");
        Make<UnityAds>("Ads");
        Make<AudioSource>("Music").gameObject.AddComponent<GetVolume>();
    }

    static GameObject Button(string name)
    {
        UIButton button = Make<UIButton>(name);
        button.defaultColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        return button.gameObject;
    }

    static void Track(Spawner.time time)
    {
        GameObject camera = MainCamera();
        camera.AddComponent<Animator>();
        camera.AddComponent<RCCCarCamera>();
        camera.AddComponent<RCCCamManager>();
        camera.AddComponent<BloomOptimized>();
        camera.AddComponent<FlareLayer>();
        camera.AddComponent<ImageEffects>();
        Make<CarList>("CarList");
        Make<Spawner>("Spawner")._time = time;
        GameplayHandler game = Make<GameplayHandler>("GameplayHandler");
        game.animationStateName = "Intro";
        game.countDown = 5;
        game.medalTimes = new[] { 120, 90, 60 };
        game.medalRewards = new[] { 100, 250, 500 };
        game.mixer = new AudioMixer();
        game.UIRoot = new GameObject("UIRoot");
        game.redLight = Inactive("RedLight");
        game.yellowLight = Inactive("YellowLight");
        game.greenLight = Inactive("GreenLight");
        game.OptionsMenu = Inactive("OptionsMenu");
        game.ScoreboardUIRoot = Inactive("Scoreboard");
        ScoreboardHandler board = game.ScoreboardUIRoot.AddComponent<ScoreboardHandler>();
        foreach (FieldInfo field in typeof(ScoreboardHandler).GetFields().Where(f => f.FieldType == typeof(UILabel)))
            field.SetValue(board, Child(field.Name, board.gameObject).AddComponent<UILabel>());
        Make<SkipIntro>("SkipIntroButton");
        WaypointsContainer waypoints = Make<WaypointsContainer>("Waypoints");
        for (int i = 0; i < 4; i++)
        {
            Waypoint waypoint = Child("WP" + i, waypoints.gameObject).AddComponent<Waypoint>();
            waypoint.wpContainer = waypoints;
            waypoint.waypointNo = i;
            waypoint.isFinish = i == 3;
        }
        RCCMobileButtons buttons = Make<RCCMobileButtons>("MobileButtons");
        buttons.gasButton = Make<RCCUIController>("GasButton").gameObject;
        buttons.brakeButton = Make<RCCUIController>("BrakeButton").gameObject;
        Make<AudioSource>("Music").gameObject.AddComponent<GetVolume>();
        if (time == Spawner.time.Day) Trailer();
        else Make<AudioSource>("Thunder").gameObject.AddComponent<ThunderSound>();
    }

    /// <summary>A trailer standing on the ground, its wheel models placed where the colliders are.</summary>
    static void Trailer()
    {
        RCCTruckTrailer trailer = Make<Rigidbody>("Trailer").gameObject.AddComponent<RCCTruckTrailer>();
        trailer.transform.position = new Vector3(6, 0, 0);
        trailer.centerOfMass = Child("CenterOfMass", trailer.gameObject).transform;
        trailer.centerOfMass.localPosition = new Vector3(0, 0.4f, 0.5f);
        trailer.wheelColliders = new WheelCollider[2];
        trailer.wheelTransforms = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            Vector3 place = new Vector3(i * 2 - 1, 0.6f, -1);
            trailer.wheelColliders[i] = Child("WheelCollider" + i, trailer.gameObject).AddComponent<WheelCollider>();
            trailer.wheelColliders[i].transform.localPosition = place;
            trailer.wheelTransforms[i] = Child("Wheel" + i, trailer.gameObject).transform;
            trailer.wheelTransforms[i].localPosition = place;
        }
    }

    /// <summary>Runs one typed command; a fault is printed and the host goes on.</summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length > 0) Command(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "load": Application.LoadLevel(int.Parse(w[1])); return;
            case "wait": Engine.Tick(float.Parse(w[1])); return;
            case "prefs":
                foreach (var pref in Engine.prefs) Console.WriteLine(pref.Key + " " + Text(pref.Value));
                return;
            case "show" when w.Length == 1:
                Console.WriteLine($"scene {Application.loadedLevel} timeScale {Time.timeScale} volume {AudioListener.volume} pixelLightCount {QualitySettings.pixelLightCount}");
                Console.WriteLine(string.Join(", ", Engine.scene.Where(go => go.activeInHierarchy).Select(go => go.name)));
                return;
        }
        GameObject target = Find(w[1]);
        switch (w[0])
        {
            case "show": Show(target, ""); break;
            case "call": target.SendMessage(w[2], w.Length > 3 ? float.Parse(w[3]) : null); break;
            case "slide":
                target.GetComponent<UISlider>().value = float.Parse(w[2]);
                target.SendMessage("OnChangeValue", null);
                break;
            case "enter": target.SendMessage("OnTriggerEnter", Find(w.Length > 2 ? w[2] : "Player").GetComponent<Collider>()); break;
            case "push": target.GetComponent<Rigidbody>().velocity = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    /// <summary>An object by name, else by tag.</summary>
    static GameObject Find(string name) =>
        GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name) ?? throw new ArgumentException("no object " + name);

    static void Show(GameObject go, string indent)
    {
        Console.WriteLine($"{indent}{go.name} active {go.activeSelf} position {go.transform.position}");
        foreach (Component c in go.components.Where(c => !(c is Transform)))
        {
            string line = indent + "  " + c.GetType().Name + (c is Behaviour b ? " enabled=" + b.enabled : "");
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Shown(f.FieldType)) line += "; " + f.Name + "=" + Text(f.GetValue(c));
            Console.WriteLine(line);
        }
        foreach (Transform child in go.transform.children) Show(child.gameObject, indent + "  ");
    }

    static bool Shown(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Color)
        || t == typeof(Material) || t == typeof(AudioMixer) || t.IsArray && Shown(t.GetElementType());

    static string Text(object value) =>
        value is Array array ? "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]" : Convert.ToString(value, CultureInfo.InvariantCulture);
}
