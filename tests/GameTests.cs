/*
 * Plays the game from scripted commands and checks the state it leaves behind. Each test calls
 * Play with command strings, which are joined with newlines and passed to Host.Run while the
 * console is redirected into output. The test then looks up objects by name and may move time on
 * with PlayerLoop.Run or Until. xUnit builds a new instance for each test, so the constructor runs
 * before every test: it destroys the root GameObjects and resets PlayerPrefs, time scale and
 * listener volume. Car and Control look up Shared.instance again on every read, so they follow a
 * car that has been replaced.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's own levels through its command entry, one test a job of shared/jobs.md, then
/// the rules those jobs rest on. One class, so that the tests run one at a time on the static engine.
/// </summary>
public class GameTests {
    /// <summary>
    /// Console text from the latest Capture. Each Play or direct Capture overwrites it, so
    /// assertions see only the most recent run, as at 841 to 842.
    /// </summary>
    string output;

    public GameTests () {
        // Only root objects are destroyed, so each child goes with its parent.
        // Resources.FindObjectsOfTypeAll is used so that inactive objects are removed as well.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
            if (go.transform.parent == null)
                Object.Destroy(go);
        // PlayerPrefs are cleared, so money, mode and control choice start unset unless a test
        // sets them before Play, as at 490 and 788.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
    }

    // Plays the commands from a fresh start of the game; what it logs is kept in output.
    void Play (params string[] commands) {
        // Each command becomes one line of the script Host.Run reads, so a test's arguments are
        // run in the order given.
        Capture(delegate { Host.Run(new StringReader(string.Join("\n", commands))); });
    }

    void Capture (System.Action action) {
        StringWriter writer = new StringWriter();
        TextWriter console = System.Console.Out;
        // The finally block puts the console back even when the action throws. In that case output
        // is not updated and keeps the previous run's text while the exception goes on to xUnit.
        System.Console.SetOut(writer);
        try {
            action();
        } finally {
            System.Console.SetOut(console);
        }
        output = writer.ToString();
    }

    static void Press (string name, bool pressed) {
        // Sends OnPress with true for a press and false for a release. A name that is not found
        // gives null, and this call then fails with a NullReferenceException instead of a clear
        // assertion.
        Find(name).SendMessage("OnPress", pressed);
    }

    static GameObject Find (string name) {
        // FindObjectsOfTypeAll is used because many assertions check objects that are inactive,
        // such as Buy or Paused. When several objects share a name, the first one listed is
        // returned.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
            if (go.name == name)
                return go;
        return null;
    }

    static T Get<T> (string name) where T : Component {
        return Find(name).GetComponent<T>();
    }

    static GameObject Car {
        get { return Shared.instance.playerCar; }
    }

    static CarControl Control {
        get { return Car.GetComponent<CarControl>(); }
    }

    /// <summary>
    /// Only active clones are listed, matched by the "(Clone)" suffix, and only those above y =
    /// -50; a clone at y = -60 is left out.
    /// </summary>
    static List<GameObject> Spawned (string name) {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject go in GameObject.FindObjectsOfType<GameObject>())
            if (go.name == name + "(Clone)" && go.transform.position.y > -50f)
                found.Add(go);
        return found;
    }

    // Plays frame by frame until the condition holds, at most the given seconds.
    static bool Until (float seconds, System.Func<bool> condition) {
        // Runs frames of 0.02 s, about seconds / 0.02 of them, for example about 150 for 3 s, and
        // checks the condition before each frame. The check after the loop means a condition that
        // becomes true on the last frame still counts. Callers that return false only to sample
        // each frame use this as a plain timed run.
        for (int i = 0; i < seconds / 0.02f; i++) {
            if (condition())
                return true;
            PlayerLoop.Run(0.02f);
        }
        return condition();
    }

    [Fact]
    public void PaintShopPaintsTonesAndPutsBackAPickNotBought () {
        // The touch at x 700 lands on the picker; the same press with x 600 at 512 changes
        // nothing. Tone 0.5 halves each channel of the picked colour.
        Play("Customization Show", "wait 1", "touch 700 300", "Picker OnPress true", "slide Tone 0.5", "wait 0.1");
        Assert.True(Find("Customize").activeSelf);
        Assert.Equal(0f, (Camera.main.transform.position - new Vector3(3.69f, 2.9f, -4.39f)).magnitude, 2);
        ColorPicker picker = Get<ColorPicker>("Picker");
        Assert.Equal(new Color(picker.currentColor.r * 0.5f, picker.currentColor.g * 0.5f, picker.currentColor.b * 0.5f), Car.renderer.material.color);
        // The price is 250. With no money left after the constructor's reset, the label shows 250
        // - 0 = 250 still needed, and Buy stays hidden.
        Assert.Equal("$ 250 left", Get<UILabel>("Cost").text);
        Assert.False(Find("Buy").activeSelf);

        Find("Customization").SendMessage("Hide", null);
        // Hiding without buying puts back the car's starting red, the same value the picker test
        // at 513 expects.
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Car.renderer.material.color);
    }

    [Fact]
    public void PaintShopSellsOnlyWithEnoughMoney () {
        PlayerPrefs.SetInt("money", 100);
        Play("Customization Show", "Picker RandomColor", "slide Tone 0.5", "wait 0.1");
        // With money 100 against a price of 250, the label shows 250 - 100 = 150 left and the bar
        // 100 / 250 = 0.4.
        Assert.Equal("$ 150 left", Get<UILabel>("Cost").text);
        Assert.Equal(0.4f, Get<UISlider>("CostBar").sliderValue);

        PlayerPrefs.SetInt("money", 300);
        // One frame is given for the panel to pick up the new money. With 300, which is at least
        // 250, the label switches to the buy price, and buying leaves 300 - 250 = 50.
        PlayerLoop.Run(0.02f);
        Assert.Equal("BUY: $ 250", Get<UILabel>("Cost").text);
        Assert.True(Find("Buy").activeSelf);
        Color bought = Car.renderer.material.color;
        Find("Customization").SendMessage("Buy", null);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.False(Find("Customize").activeSelf);
        Assert.Equal(bought, Car.renderer.material.color);

        Find("Customization").SendMessage("Show", null);
        PlayerLoop.Run(0.02f);
        // After a purchase, showing the shop again is expected to keep the buy controls hidden.
        Assert.False(Find("BuyElems").activeSelf);
    }

    [Fact]
    public void PickerIgnoresATouchLeftOfIt () {
        Play("Customization Show", "touch 600 300", "Picker OnPress true");
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Car.renderer.material.color);
    }

    [Fact]
    public void QuitDialogHidesOnNoAndQuitsOnYes () {
        Play("activate Quit true", "QuitNo OnPress true");
        Assert.False(Find("Quit").activeSelf);
        Assert.True(Find("Menu").activeSelf);

        Play("activate Quit true", "QuitYes OnPress true", "wait 1");
        // Each command reached is logged as "> command". Its absence means quitting stopped the
        // script before the wait.
        Assert.DoesNotContain("> wait 1", output);
    }

    [Fact]
    public void FlyCamFliesRoundTheWaypointsInTurn () {
        Play();
        Transform fly = GameObject.Find("FlyCam").transform;
        int reached = 0;
        // The condition counts waypoints only in order, using reached modulo the four waypoints,
        // and each must come within 10 units. Reaching more than 4 means the camera has passed all
        // four and come back to the first.
        Until(120f, delegate {
            if ((WaypointCam.waypoints[reached % 4].position - fly.position).magnitude < 10f)
                reached++;
            return reached > 4;
        });
        Assert.True(reached > 4);
    }

    [Fact]
    public void GasDrivesAheadAndBrakeBackwards () {
        Play("Selection Play", "Gas OnPress true", "wait 2");
        Assert.Equal(1f, Control.motorInput);
        // In the car stub, speed moves toward gear × motor × 20 at 10 per second. With gear 1, 2 s
        // of full gas cover about 0.5 × 10 × 2² = 20 units, well past 10.
        Assert.True(Car.transform.position.z > 10f);

        Play("Selection Play", "Brake OnPress true", "wait 2");
        Assert.Equal(-1, Control.gearInput);
        Assert.True(Car.transform.position.z < -5f);
    }

    [Fact]
    public void SteeringRampsRecentresAndSnapsToZero () {
        Play("Selection Play", "Right OnPress true", "wait 0.2");
        // The expected values fit a rate of about 3 per second: 0.2 s gives 0.6, and after release
        // 1 - 0.3 = 0.7. A further 0.3 s would go 0.2 below zero, so the exact 0 checks that it
        // stops at zero.
        Assert.Equal(0.6f, Control.steerInput, 1);
        PlayerLoop.Run(1f);
        Assert.Equal(1f, Control.steerInput);

        Press("Right", false);
        PlayerLoop.Run(0.1f);
        Assert.Equal(0.7f, Control.steerInput, 1);
        PlayerLoop.Run(0.3f);
        Assert.Equal(0f, Control.steerInput);
    }

    [Fact]
    public void ControlMethodSwitchesToTilt () {
        Play("Selection Play", "Pause OnPress true", "Control OnPress true", "Continue OnPress true", "tilt 0.4", "wait 0.1");
        Assert.Equal("Tilt", Get<UILabel>("Control").text);
        Assert.False(Find("Steer").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("control_method"));
        // The test expects a tilt of 0.4 to give a steer of 0.5 once tilt control is stored as 1.
        Assert.Equal(0.5f, Control.steerInput);
    }

    [Fact]
    public void HandbrakeHoldsWhilePressed () {
        Play("Selection Play", "Handbrake OnPress true");
        Assert.Equal(1f, Control.handbrakeInput);
        Press("Handbrake", false);
        Assert.Equal(0f, Control.handbrakeInput);
    }

    [Fact]
    public void GearButtonFlipsTheGearAndItsSprites () {
        Play("Selection Play", "Gear OnPress true");
        Assert.Equal(-1, Control.gearInput);
        UIImageButton button = Get<UIImageButton>("Gear");
        Assert.Equal("gear_reverse gear_reverse gear_reverse gear_reverse",
            string.Join(" ", button.normalSprite, button.hoverSprite, button.pressedSprite, button.disabledSprite));
    }

    [Fact]
    public void BlinkersFlashWithTheTickAndTurnOff () {
        Play("Selection Play", "Controller BlinkerLeft");
        GameObject left = Car.transform.Find("BlinkerLeft").gameObject;
        int flashes = 0;
        bool lit = false;
        // The condition always returns false, so all 1.2 s run. Each change of the left blinker's
        // active state counts, starting from unlit, so at least 2 changes mean it went on and off.
        Until(1.2f, delegate {
            if (left.activeSelf != lit)
                flashes++;
            lit = left.activeSelf;
            return false;
        });
        Assert.True(flashes >= 2);
        Assert.False(Car.transform.Find("BlinkerRight").gameObject.activeSelf);
        // Index 1 is the audio source this test treats as the blinker tick; index 0 is the engine
        // one read at 848. Both depend on the order of the car's components.
        Assert.True(Car.GetComponents<AudioSource>()[1].isPlaying);

        Find("Controller").SendMessage("BlinkerLeft", null);
        Assert.False(left.activeSelf);
        Assert.False(Car.GetComponents<AudioSource>()[1].isPlaying);
    }

    [Fact]
    public void DrivingAidsToggleAndColourTheirButtons () {
        Play("Selection Play", "Controller ToggleAbs", "Controller ToggleEsp", "Controller ToggleTc");
        CarSettings settings = Car.GetComponent<CarSettings>();
        Assert.False(settings.abs || settings.esp || settings.tc);
        // A disabled aid's button is tinted red and an enabled one green, both at alpha 0.65.
        Assert.Equal(new Color(0.8f, 0f, 0f, 0.65f), Get<UISprite>("Esp").color);
        Find("Controller").SendMessage("ToggleAbs", null);
        Assert.True(settings.abs);
        Assert.Equal(new Color(0f, 0.8f, 0f, 0.65f), Get<UISprite>("Abs").color);
    }

    [Fact]
    public void BrakeLightsShowWhenSlowOrBraking () {
        Play("Selection Play", "wait 0.1");
        GameObject lights = Car.transform.Find("BrakeLights").gameObject;
        Assert.True(lights.activeSelf);
        Press("Gas", true);
        PlayerLoop.Run(1f);
        Assert.False(lights.activeSelf);
        Press("Brake", true);
        PlayerLoop.Run(0.02f);
        // A single frame after pressing brake is enough for the lights to show again, even while
        // the car still moves forward.
        Assert.True(lights.activeSelf);
    }

    [Fact]
    public void CameraButtonSwitchesBetweenTheTwoCameras () {
        Play("Selection Play", "Cam OnPress true");
        Assert.True(Camera.main.GetComponent<CamFixTo>().enabled);
        Assert.False(Camera.main.GetComponent<CamSmoothFollow>().enabled);
        Press("Cam", true);
        Assert.False(Camera.main.GetComponent<CamFixTo>().enabled);
        Assert.True(Camera.main.GetComponent<CamSmoothFollow>().enabled);
    }

    [Fact]
    public void ResetLiftsTheCarUprightWithAPush () {
        Play("Selection Play", "Right OnPress true", "Gas OnPress true", "wait 2", "Reset OnPress true");
        // After driving while steering right, Reset is expected to place the car at height 6,
        // upright, and moving with positive x and z.
        Assert.Equal(6f, Car.transform.position.y);
        Assert.Equal(Quaternion.identity, Car.transform.rotation);
        Assert.True(Car.rigidbody.velocity.x > 0f && Car.rigidbody.velocity.z > 0f);
    }

    [Fact]
    public void RepairTakesTheDamageAway () {
        Play("Selection Play", "Gas OnPress true", "wait 2");
        // In the damage stub, every new contact with another collider adds 1, so driving into the
        // crate raises it. Repair is expected to bring it back to 0.
        Assert.True(Car.GetComponent<CarDamage>().damage > 0);
        Press("Repair", true);
        Assert.Equal(0, Car.GetComponent<CarDamage>().damage);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndContinueUndoesIt () {
        Play("Selection Play", "Pause OnPress true");
        Assert.True(Find("Paused").activeSelf);
        Assert.False(Find("Ingame").activeSelf);
        // The test accepts any time scale below 0.001, not only exactly zero.
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(0f, AudioListener.volume);

        Press("Continue", true);
        Assert.False(Find("Paused").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void MusicButtonSwitchesTheMusic () {
        Play("Selection Play", "Pause OnPress true", "Music OnPress true");
        Assert.False(Find("BgMusic").activeSelf);
        Assert.Equal("Off", Get<UILabel>("Music").text);
        Assert.Equal(1, PlayerPrefs.GetInt("bg_music_off"));
        Press("Music", true);
        Assert.True(Find("BgMusic").activeSelf);
        Assert.Equal("On", Get<UILabel>("Music").text);
    }

    [Fact]
    public void QuitGoesBackToTheVehicleSelection () {
        Play("Selection Play");
        GameObject car = Car;
        Press("Pause", true);
        Press("Quit", true);
        // The old reference compares equal to null once its object is destroyed, while Car then
        // reads the new car from Shared.instance.
        Assert.True(car == null);
        Assert.True(Car != null);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void MoneyGrowsEachSecondAndABrokenPropPaysOnce () {
        Play("Selection Play", "wait 3");
        // Money grows by 1 each second, so 3 s give 3.
        Assert.Equal(3, PlayerPrefs.GetInt("money"));
        Assert.Equal("$ 3", Get<UILabel>("Money").text);

        Press("Gas", true);
        Assert.True(Until(3f, delegate { return Get<PhysObject>("Crate").broken; }));
        Assert.Equal("+ $ 2", Get<UILabel>("Status").text);
        Assert.Equal(1f, Get<UILabel>("Status").color.a, 1);

        // Back through the crate, still near: it is broken, so it pays no more and the status fades.
        Press("Gas", false);
        Press("Brake", true);
        // Reversing back to below z 13 passes the broken crate again. The status must have faded
        // fully and no second payment shown.
        Assert.True(Until(8f, delegate { return Car.transform.position.z < 13f; }));
        Assert.True(Get<UILabel>("Status").color.a <= 0f);
    }

    [Fact]
    public void PastTheEdgeTheCarComesOutOppositeWithWheelsPaused () {
        Play("Selection Play", "Gas OnPress true", "wait 10");
        // Ten seconds at up to 20 units per second takes the car past the edge. The car must then
        // appear beyond -250 on the far side with its wheels paused for less than 0.2 s.
        Assert.True(Until(2f, delegate { return Car.transform.position.z < 0f; }));
        Assert.True(Car.transform.position.z < -250f);
        CarWheel wheel = Car.GetComponentInChildren<CarWheel>();
        Assert.False(wheel.enabled);
        PlayerLoop.Run(0.2f);
        Assert.True(wheel.enabled);
    }

    [Fact]
    public void TrafficSpawnsWaitsAtRedAndTurnsWithItsBlinker () {
        Play("Selection Play", "wait 5");
        Assert.True(Get<TrafficSpawner>("TrafficSpawner").enabled);
        Assert.NotEmpty(Spawned("Vehicle"));
        TrafficVehicle vehicle = Spawned("Vehicle")[0].GetComponent<TrafficVehicle>();
        Assert.True(Until(10f, delegate { return vehicle.waiting; }));

        // Red from now on lasts past the vehicle's stop time (at least 1 s, then red with yellow).
        TrafficLight light = Get<TrafficLight>("TrafficLight");
        light.currentPhase = TrafficLight.LightPhases.Red;
        light.timeLeft = 0f;
        PlayerLoop.Run(1.1f);
        Assert.True(vehicle.waiting);
        bool waited = true, leftOnRed = false, blinked = false;
        Assert.True(Until(20f, delegate {
            // waited holds the previous frame's waiting state, so this flags a frame where the
            // vehicle stopped waiting while the light was not green.
            leftOnRed |= waited && !vehicle.waiting && light.currentPhase != TrafficLight.LightPhases.Green;
            waited = vehicle.waiting;
            blinked |= vehicle.transform.Find("BlinkerRight").gameObject.activeSelf;
            // Passing x 20 shows the vehicle has turned and driven off, which ends the sampling.
            return vehicle.transform.position.x > 20f;
        }));
        Assert.False(leftOnRed);
        Assert.True(blinked);
    }

    [Fact]
    public void TrafficLightRunsItsPhasesInOrder () {
        Play("Selection Play");
        TrafficLight light = Get<TrafficLight>("TrafficLight");
        List<TrafficLight.LightPhases> phases = new List<TrafficLight.LightPhases>();
        Until(30f, delegate {
            // A phase is recorded only when it differs from the last one, so five entries mean one
            // full cycle back to green.
            if (phases.Count == 0 || phases[phases.Count - 1] != light.currentPhase)
                phases.Add(light.currentPhase);
            if (light.currentPhase == TrafficLight.LightPhases.RedYellow)
                Assert.True(Get<Halo>("LampRed").enabled && Get<Halo>("LampYellow").enabled && !Get<Halo>("LampGreen").enabled);
            return phases.Count == 5;
        });
        Assert.Equal(new TrafficLight.LightPhases[] { TrafficLight.LightPhases.Green, TrafficLight.LightPhases.Yellow,
            TrafficLight.LightPhases.Red, TrafficLight.LightPhases.RedYellow, TrafficLight.LightPhases.Green }, phases);
    }

    [Fact]
    public void ABrokenLightGoesDarkAndItsStopSignalizerTakesOver () {
        Play("Selection Play", "Gas OnPress true");
        Assert.True(Until(10f, delegate { return Get<PhysObject>("Pole").broken; }));
        // One more frame is given after the pole breaks for the lamps to go dark.
        PlayerLoop.Run(0.02f);
        Assert.False(Get<Halo>("LampRed").enabled || Get<Halo>("LampYellow").enabled || Get<Halo>("LampGreen").enabled);
        Assert.True(Find("StopSignalizer").activeSelf);
    }

    [Fact]
    public void FarFromTheCarSpawnersAndActionsAreOff () {
        // Twelve seconds of full gas take the car far from the spawners and the traffic trigger.
        Play("Selection Play", "Gas OnPress true", "wait 12");
        Assert.False(Get<TrafficSpawner>("TrafficSpawner").enabled);
        Assert.False(Get<PeopleSpawner>("PeopleSpawner").enabled);
        Assert.False(Get<Collider>("TrafficAction").enabled);
    }

    [Fact]
    public void InAnotherModeTheSpawnersSwitchThemselvesOff () {
        // Set before Play, so the spawners already see the other mode when the level starts.
        PlayerPrefs.SetString("mode", "free");
        Play("Selection Play", "wait 0.1");
        Assert.False(Find("TrafficSpawner").activeSelf);
        Assert.False(Find("PeopleSpawner").activeSelf);
    }

    [Fact]
    public void NoVehicleSpawnsOnASpotThatIsNotClear () {
        Play("Selection Play");
        GameObject block = new GameObject("Block");
        block.transform.position = Find("TrafficSpawner").transform.position;
        // A default collider has radius 0.5 and sits at distance 0 from the spawner, so the stub's
        // OverlapSphere finds it for any radius above 0.
        block.AddComponent<Collider>();
        PlayerLoop.Run(6f);
        Assert.Empty(Spawned("Vehicle"));
    }

    [Fact]
    public void APedestrianHitByTheCarFallsAndThoseNearPanic () {
        Play("Selection Play", "wait 6.5");
        List<GameObject> people = Spawned("Person");
        // Six and a half seconds are expected to bring exactly two pedestrians.
        Assert.Equal(2, people.Count);
        Press("Gas", true);
        Assert.True(Until(3f, delegate { return people[0].GetComponent<Ragdoll>().fallen || people[1].GetComponent<Ragdoll>().fallen; }));
        Assert.True(people[0].GetComponent<Ragdoll>().panic && people[1].GetComponent<Ragdoll>().panic);
    }

    [Fact]
    public void PropsFarFromTheCarAreHiddenResetAndKinematic () {
        Play("Selection Play", "wait 1");
        // Near the start, the crate is visible and simulated, while the far pole is hidden and
        // kinematic.
        Assert.True(Get<Renderer>("Crate").enabled);
        Assert.False(Get<Rigidbody>("Crate").isKinematic);
        Assert.False(Get<Renderer>("Pole").enabled);
        Assert.True(Get<Rigidbody>("Pole").isKinematic);

        Press("Gas", true);
        Assert.True(Until(3f, delegate { return Get<PhysObject>("Crate").broken; }));
        // Three seconds after breaking, the car has driven away from the crate, so the crate is
        // expected to be reset, hidden and kinematic.
        PlayerLoop.Run(3f);
        Assert.False(Get<PhysObject>("Crate").broken);
        Assert.False(Get<Renderer>("Crate").enabled);
        Assert.True(Get<Rigidbody>("Crate").isKinematic);
    }

    [Fact]
    public void DrivingThroughACollectableFindsIt () {
        Play("Selection Play", "Gas OnPress true", "wait 4");
        Assert.Contains("Found 1_coin", output);
        Assert.False(Find("Coin").activeSelf);
    }

    [Fact]
    public void ACollectableWithoutAnIdentifierLogsAnError () {
        Play("Selection Play");
        // A collectable created after the level starts, with an empty identifier. Capture wraps
        // only the next frame, so output holds that frame's log alone.
        new GameObject("Nameless").AddComponent<Collectable>().identifier = "";
        Capture(delegate { PlayerLoop.Run(0.02f); });
        Assert.Contains("Error: Collectable without identifier", output);
    }

    [Fact]
    public void EngineSoundFollowsTheGearWithItsShiftClips () {
        Play("Selection Play", "Gas OnPress true");
        AudioSource engine = Car.GetComponents<AudioSource>()[0];
        List<string> clips = new List<string>();
        Until(4f, delegate {
            if (clips.Count == 0 || clips[clips.Count - 1] != engine.clip.name)
                clips.Add(engine.clip.name);
            return false;
        });
        // The sound stub sets the gear to speed / 5, capped at 3. With speed rising 10 per second,
        // gears 1, 2 and 3 come at about 0.5, 1 and 1.5 s. GearOn is expected between 1 and 2 and
        // between 2 and 3, but not between 0 and 1.
        Assert.Equal("Gear0 Gear1 GearOn Gear2 GearOn Gear3", string.Join(" ", clips));
    }

    [Fact]
    public void TheGameScreenIsLoggedAndAnAdRequestedEveryFiveMinutes () {
        // 300.1 s is just past five minutes, so one interstitial request is due.
        Play("Selection Play", "wait 300.1");
        Assert.Contains("Analytics: screen Ingame", output);
        Assert.Contains("Ads: interstitial requested", output);
    }
}
