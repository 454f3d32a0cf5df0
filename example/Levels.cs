using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's two levels, built in code the way the editor's scenes hold them: one object for each
/// part, wired as the scene would. Sounds are blank clips. Along the road ahead (+z) of the spawn lie
/// a crate, a pedestrian spawner, a coin and the traffic light's pole; the traffic lane is at x 10.
/// </summary>
static class Levels {
    public static List<KeyValuePair<string, System.Action>> List () {
        List<KeyValuePair<string, System.Action>> levels = new List<KeyValuePair<string, System.Action>>();
        levels.Add(new KeyValuePair<string, System.Action>("VehicleSelection", VehicleSelection));
        levels.Add(new KeyValuePair<string, System.Action>("Ingame", Ingame));
        return levels;
    }

    static void VehicleSelection () {
        Make("Shared", null, 0, 0, 0).AddComponent<Shared>().playerCar = Car();
        MainCamera(0, 3, -10);
        GameObject loop = Make("WaypointCam", null, 0, 20, 0);
        loop.AddComponent<WaypointCam>();
        Make("Waypoint1", loop, 100, 20, 0);
        Make("Waypoint2", loop, 100, 20, 100);
        Make("Waypoint3", loop, 0, 20, 100);
        Make("FlyCam", null, 0, 20, -50).AddComponent<FlyCam>();

        GameObject root = Make("UIRoot", null, 0, 0, 0);
        root.AddComponent<UIRoot>().activeHeight = Screen.height;
        UICamera.currentCamera = Make("UICamera", root, 0, 0, 0).AddComponent<Camera>();
        GameObject menu = Make("Menu", root, 0, 0, 0);
        GameObject panel = Make("Customize", root, 0, 0, 0);

        GameObject selection = Make("Selection", null, 0, 0, 0);
        VehicleSelection sel = selection.AddComponent<VehicleSelection>();
        GameObject picker = Make("Picker", panel, 640, 360, 0);
        picker.transform.localScale = new Vector3(256, 256, 1);
        picker.AddComponent<UITexture>().mainTexture = Gradient();
        sel.colorPicker = picker.AddComponent<ColorPicker>();
        sel.colorPicker.receiver = selection;
        sel.colorPicker.slider = Make("Tone", panel, 640, 200, 0).AddComponent<UISlider>();
        sel.colorPicker.slider.eventReceiver = picker;

        Customization custom = Make("Customization", null, 0, 0, 0).AddComponent<Customization>();
        custom.sel = sel;
        custom.panelGame = menu.AddComponent<UIPanel>();
        custom.panelCustomize = panel.AddComponent<UIPanel>();
        custom.buyElems = Make("BuyElems", panel, 0, 0, 0);
        custom.lblCost = Make("Cost", custom.buyElems, 0, 0, 0).AddComponent<UILabel>();
        custom.pbBuy = Make("CostBar", custom.buyElems, 0, 0, 0).AddComponent<UISlider>();
        custom.btnBuy = Make("Buy", custom.buyElems, 0, 0, 0).AddComponent<UIButton>();
        panel.SetActive(false);

        GameObject quit = Make("Quit", root, 0, 0, 0);
        Make("QuitYes", quit, 0, 0, 0).AddComponent<QuitGame>();
        ContinueGame no = Make("QuitNo", quit, 0, 0, 0).AddComponent<ContinueGame>();
        no.goQuit = quit;
        no.goGame = menu;
        quit.SetActive(false);
    }

    static void Ingame () {
        Make("PlayerSpawn", null, 0, 0, 0);
        GameObject cam = MainCamera(0, 3, -8);
        cam.AddComponent<CamSmoothFollow>();
        cam.AddComponent<CamFixTo>().enabled = false;

        Logic logic = Make("Logic", null, 0, 0, 0).AddComponent<Logic>();
        logic.lblMoney = Make("Money", null, 0, 0, 0).AddComponent<UILabel>();
        logic.lblStatus = Make("Status", null, 0, 0, 0).AddComponent<UILabel>();
        logic.googleAn = logic.gameObject.AddComponent<GoogleAnalyticsV3>();

        Controller controller = Make("Controller", null, 0, 0, 0).AddComponent<Controller>();
        controller.logic = logic;
        controller.blinkerSound = Clip("Blinker");
        controller.btnAbs = Make("Abs", null, 0, 0, 0).AddComponent<UISprite>();
        controller.btnEsp = Make("Esp", null, 0, 0, 0).AddComponent<UISprite>();
        controller.btnTc = Make("Tc", null, 0, 0, 0).AddComponent<UISprite>();

        GameObject ingame = Make("Ingame", null, 0, 0, 0);
        ingame.AddComponent<UIPanel>();
        Make("Gas", ingame, 0, 0, 0).AddComponent<OnGasButton>().controller = controller;
        Make("Brake", ingame, 0, 0, 0).AddComponent<OnBrakeButton>().controller = controller;
        GameObject steer = Make("Steer", ingame, 0, 0, 0);
        Make("Left", steer, 0, 0, 0).AddComponent<OnSteerLeft>().controller = controller;
        Make("Right", steer, 0, 0, 0).AddComponent<OnSteerRight>().controller = controller;
        Make("Handbrake", ingame, 0, 0, 0).AddComponent<OnHandbrake>().controller = controller;
        GameObject gear = Make("Gear", ingame, 0, 0, 0);
        gear.AddComponent<UIImageButton>();
        OnGearChange change = gear.AddComponent<OnGearChange>();
        change.controller = controller;
        change.sprites = new string[] { "gear_drive", "gear_reverse" };
        Make("Cam", ingame, 0, 0, 0).AddComponent<OnCamButton>();
        Make("Reset", ingame, 0, 0, 0).AddComponent<OnResetButton>();
        Make("Repair", ingame, 0, 0, 0).AddComponent<OnRepairButton>();
        OnPauseButton pause = Make("Pause", ingame, 0, 0, 0).AddComponent<OnPauseButton>();

        GameObject paused = Make("Paused", null, 0, 0, 0);
        paused.AddComponent<UIPanel>();
        pause.goPaused = paused;
        pause.goIngame = ingame;
        OnButtonContinue resume = Make("Continue", paused, 0, 0, 0).AddComponent<OnButtonContinue>();
        resume.goPaused = paused;
        resume.goIngame = ingame;
        Make("Quit", paused, 0, 0, 0).AddComponent<OnButtonQuit>();
        GameObject bgMusic = Make("BgMusic", null, 0, 0, 0);
        bgMusic.AddComponent<AudioSource>().clip = Clip("Music");
        GameObject music = Make("Music", paused, 0, 0, 0);
        music.AddComponent<UILabel>();
        music.AddComponent<OnBgMusicButton>().bgMusic = bgMusic;
        GameObject control = Make("Control", paused, 0, 0, 0);
        control.AddComponent<UILabel>();
        control.AddComponent<OnCtrlMethod>().btnSteer = steer;
        paused.SetActive(false);

        // The crossing: a light over the lane, whose pole stands on the road ahead.
        GameObject crossing = Make("Crossing", null, 5, 0, 55);
        crossing.AddComponent<TrafficSection>();
        TrafficAction action = Body("TrafficAction", null, 10, 0, 55, 3f, true).AddComponent<TrafficAction>();
        action.StopTime = 1f;
        GameObject path = Make("Path", action.gameObject, 10, 0, 55);
        path.AddComponent<TrafficPath>().blinker = TrafficVehicle.BlinkerState.Right;
        Make("PathPoint1", path, 10, 0, 60);
        Make("PathPoint2", path, 25, 0, 62);
        TrafficLight light = Make("TrafficLight", crossing, 5, 0, 55).AddComponent<TrafficLight>();
        light.lightRed = Lamp("LampRed", light.gameObject);
        light.lightYellow = Lamp("LampYellow", light.gameObject);
        light.lightGreen = Lamp("LampGreen", light.gameObject);
        light.actions = new TrafficAction[] { action };
        light.times = new float[] { 4f, 1f, 4f, 1f };
        Prop(Body("Pole", light.gameObject, 1, 0, 100, 0.5f, false), logic);
        GameObject signalizer = Body("StopSignalizer", crossing, 20, 0, 45, 0.5f, true);
        signalizer.AddComponent<TrafficStopSignalizer>().actions = light.actions;
        light.stopSignalizer = new GameObject[] { signalizer };
        signalizer.SetActive(false);

        GameObject vehicle = Body("Vehicle", null, 0, -100, 100, 1f, false);
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<TrafficVehicle>();
        Make("BlinkerLeft", vehicle, -1, -100, 102).SetActive(false);
        Make("BlinkerRight", vehicle, 1, -100, 102).SetActive(false);
        vehicle.SetActive(false);
        TrafficPool traffic = Make("TrafficPool", null, 0, 0, 0).AddComponent<TrafficPool>();
        traffic.objs = new GameObject[] { vehicle };
        traffic.logic = logic;
        TrafficSpawner trafficSpawner = Body("TrafficSpawner", null, 10, 0, 35, 0.5f, true).AddComponent<TrafficSpawner>();
        trafficSpawner.pool = traffic;
        trafficSpawner.logic = logic;

        GameObject person = Body("Person", null, 0, -100, -100, 0.5f, false);
        person.AddComponent<Rigidbody>();
        person.AddComponent<Ragdoll>();
        person.SetActive(false);
        PeoplePool people = Make("PeoplePool", null, 0, 0, 0).AddComponent<PeoplePool>();
        people.objs = new GameObject[] { person };
        people.logic = logic;
        PeopleSpawner peopleSpawner = Body("PeopleSpawner", null, 0, 0, 30, 0.5f, true).AddComponent<PeopleSpawner>();
        peopleSpawner.pool = people;
        peopleSpawner.logic = logic;

        Prop(Body("Crate", null, 0, 0, 15, 0.5f, false), logic);
        Body("Coin", null, 0, 0, 45, 0.5f, true).AddComponent<Collectable>().identifier = "coin";
    }

    static GameObject Car () {
        GameObject car = Body("PlayerCar", null, 0, 0, 0, 1f, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<Renderer>().material.color = new Color(0.8f, 0.1f, 0.1f);
        car.AddComponent<CarControl>();
        car.AddComponent<CarSettings>();
        car.AddComponent<CarDamage>();
        car.AddComponent<CarSound>();
        EngineSound engine = car.AddComponent<EngineSound>();
        engine.gearSounds = new AudioClip[] { Clip("Gear0"), Clip("Gear1"), Clip("Gear2"), Clip("Gear3") };
        engine.on = Clip("GearOn");
        engine.off = Clip("GearOff");
        Make("COM", car, 0, -0.3f, 0);
        Make("BrakeLights", car, 0, 0.5f, -2);
        Make("BlinkerLeft", car, -1, 0.5f, 2);
        Make("BlinkerRight", car, 1, 0.5f, 2);
        Make("WheelFront", car, 0, 0, 1.5f).AddComponent<CarWheel>();
        Make("WheelRear", car, 0, 0, -1.5f).AddComponent<CarWheel>();
        return car;
    }

    static GameObject MainCamera (float x, float y, float z) {
        GameObject cam = Make("MainCamera", null, x, y, z);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    static GameObject Lamp (string name, GameObject light) {
        GameObject lamp = Make(name, light, 0, 0, 0);
        lamp.AddComponent<Halo>();
        return lamp;
    }

    // A breakable prop: a free body, shown, that pays when hit.
    static void Prop (GameObject prop, Logic logic) {
        prop.AddComponent<Rigidbody>();
        prop.AddComponent<Renderer>();
        prop.AddComponent<PhysObject>().logic = logic;
    }

    static AudioClip Clip (string name) {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    // The picker's art: a plain gradient, so that picks differ.
    static Texture2D Gradient () {
        Texture2D texture = new Texture2D(64, 64);
        for (int x = 0; x < 64; x++)
            for (int y = 0; y < 64; y++)
                texture.SetPixel(x, y, new Color(x / 63f, y / 63f, 1f - x / 63f));
        return texture;
    }

    static GameObject Body (string name, GameObject parent, float x, float y, float z, float radius, bool trigger) {
        GameObject go = Make(name, parent, x, y, z);
        Collider collider = go.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return go;
    }

    static GameObject Make (string name, GameObject parent, float x, float y, float z) {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }
}
