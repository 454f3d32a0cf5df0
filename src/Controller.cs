/*
 * Drives the shared player car from on-screen buttons and device tilt. Start takes over the car's
 * CarControl, adds a looping blinker AudioSource, finds the brake and blinker lamps and shows the
 * ABS, ESP and TC buttons as active. The button callbacks only store button state in motor, steer
 * and brake, or flip a CarSettings flag. Update turns that state each frame into ramped motor and
 * steer inputs, gear direction, brake lights and blinker flashing. Start must run before any
 * callback, because they all use the components it fetches.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
    /// <summary>
    /// Ramp rate per second for motor and steer input: at 3, going from 0 to full input takes about
    /// a third of a second.
    /// </summary>
    float fac = 3f;

    public enum BlinkerState {
        Left,
        Right,
        Both,
        None
    }

    public Logic            logic;
    public UISprite         btnAbs, btnEsp, btnTc;

    private Color           sysActive   = new Color(0f, 0.8f, 0f, 0.65f);
    private Color           sysDeactive = new Color(0.8f, 0f, 0f, 0.65f);

    private GameObject      brakeLights;

    public AudioClip        blinkerSound;
    private AudioSource     audioSrc;

    private CarControl      carControl;
    private CarSettings     carSettings;

    private Rigidbody       carRb;

    /// <summary>
    /// Latest button state, set only by the callbacks below: steer is -1, 0 or 1, and motor and
    /// brake are 0 or 1.
    /// </summary>
    private float   motor   = 0f,
                    steer   = 0f,
                    brake   = 0f;

    private BlinkerState    blinker     = BlinkerState.None;
    /// <summary>
    /// Seconds since the last lamp toggle; Update sets it back to 0 once it passes 0.5.
    /// </summary>
    private float           lastBlink   = 0f;
    private GameObject      blinkerLeft, blinkerRight;


    // Use this for initialization
    void Start () {
        carControl  = Shared.instance.playerCar.transform.GetComponent<CarControl>();
        carSettings = Shared.instance.playerCar.transform.GetComponent<CarSettings>();

        carRb = Shared.instance.playerCar.GetComponent<Rigidbody>();

        audioSrc = Shared.instance.playerCar.AddComponent<AudioSource>();
        audioSrc.clip = blinkerSound;
        audioSrc.loop = true;
        audioSrc.volume = 0.5f;

        // Switches the car to script-fed input in forward gear and stops its body, so control
        // starts from rest.
        carControl.readUserInput = false;
        carControl.gearInput = 1;

        carRb.angularVelocity = Vector3.zero;
        carRb.velocity = Vector3.zero;

        carControl.motorInput = 0;

        brakeLights = Shared.instance.playerCar.transform.Find("BrakeLights").gameObject;
        brakeLights.gameObject.SetActive(false);

        btnAbs.color = sysActive;
        btnEsp.color = sysActive;
        btnTc.color = sysActive;

        blinkerLeft     = Shared.instance.playerCar.transform.Find("BlinkerLeft").gameObject;
        blinkerRight    = Shared.instance.playerCar.transform.Find("BlinkerRight").gameObject;
        BlinkerOff();
    }

    private void BlinkerOff() {
        blinkerLeft.SetActive(false);
        blinkerRight.SetActive(false);
        blinker = BlinkerState.None;

        audioSrc.Stop();
    }

    public int ChangeGear() {
        carControl.gearInput = (carControl.gearInput == 1 ? -1 : 1);

        return carControl.gearInput;
    }

    public void OnHandbrake(bool pressed) {
        if(pressed)
            carControl.handbrakeInput = 1f;
        else
            carControl.handbrakeInput = 0f;

    }

    /// <summary>
    /// Pressing the active blinker again turns it off. Any other press first clears both lamps, so
    /// the new one starts from off, then starts the looping sound.
    /// </summary>
    public void BlinkerLeft() {
        if(blinker == BlinkerState.Left) {
            BlinkerOff();
            return;
        }

        BlinkerOff();
        audioSrc.Play ();
        blinker = BlinkerState.Left;
    }

    public void BlinkerRight() {
        if(blinker == BlinkerState.Right) {
            BlinkerOff();
            return;
        }

        BlinkerOff();
        audioSrc.Play ();
        blinker = BlinkerState.Right;
    }

    public void BlinkerBoth() {
        if(blinker == BlinkerState.Both) {
            BlinkerOff();
            return;
        }

        BlinkerOff();
        audioSrc.Play ();
        blinker = BlinkerState.Both;
    }

    /// <summary>
    /// Each toggle flips one CarSettings flag and colors its button green when on and red when off.
    /// </summary>
    public void ToggleAbs() {
        carSettings.abs = !carSettings.abs;

        if(carSettings.abs)
            btnAbs.color = sysActive;
        else
            btnAbs.color = sysDeactive;
    }

    public void ToggleEsp() {
        carSettings.esp = !carSettings.esp;

        if(carSettings.esp)
            btnEsp.color = sysActive;
        else
            btnEsp.color = sysDeactive;
    }

    public void ToggleTc() {
        carSettings.tc = !carSettings.tc;

        if(carSettings.tc)
            btnTc.color = sysActive;
        else
            btnTc.color = sysDeactive;
    }

    // Update is called once per frame
    void Update () {
        // Brake lights are on when speed is at most 0.5 or when brake is held.
        if(carRb.velocity.magnitude <= 0.5f || brake == 1f) 
            brakeLights.gameObject.SetActive(true);
        else
            brakeLights.gameObject.SetActive(false);

        // Both lamps share one timer, which is reset only after both checks, so in Both mode they
        // flip together every half second.
        lastBlink += Time.deltaTime;
        if(blinker == BlinkerState.Left || blinker == BlinkerState.Both) {
            if(lastBlink > 0.5f) {
                blinkerLeft.SetActive(!blinkerLeft.activeSelf);
            }
        }

        if(blinker == BlinkerState.Right || blinker == BlinkerState.Both) {
            if(lastBlink > 0.5f) {
                blinkerRight.SetActive(!blinkerRight.activeSelf);
            }
        }

        if(lastBlink > 0.5f)
            lastBlink = 0f;
        

        // Holding brake selects reverse, and Brake also sets motor to 1, so holding it drives
        // backwards with the same ramp as gas.
        if(brake == 0)
            carControl.gearInput = 1;
        else
            carControl.gearInput = -1;

        if(motor != 0) {
            // At 60 fps with fac 3, each frame adds 0.05, so full throttle is reached after 20
            // frames; releasing drops input to 0 at once.
            carControl.motorInput += Time.deltaTime * motor * fac;

            if(carControl.motorInput > 1)
                carControl.motorInput = 1;
            else if(carControl.motorInput < 0)
                carControl.motorInput = 0;
        } else {
            carControl.motorInput = 0;
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so button steering is the default; any
        // other value steers by tilt.
        if(PlayerPrefs.GetInt("control_method") == 0) {
            if(steer != 0f) {
                carControl.steerInput += Time.deltaTime * steer * fac;

                if(carControl.steerInput > 1f)
                    carControl.steerInput = 1f;
                else if(carControl.steerInput < -1f)
                    carControl.steerInput = -1f;
            } else {
                // With no button held, steering moves back toward centre at fac per second. Within
                // 0.15 of centre it snaps to 0, which is larger than a 0.05 step at 60 fps, so it
                // does not overshoot.
                if(Mathf.Abs(carControl.steerInput) > 0.15f) {
                    if(carControl.steerInput < 0)
                        carControl.steerInput += Time.deltaTime * fac;
                    else
                        carControl.steerInput -= Time.deltaTime * fac;
                } else {
                    carControl.steerInput = 0f;
                }
            }
        } else {
            // Full lock is reached at a sideways acceleration of 0.8, since 0.8 times 1.25 is 1.
            carControl.steerInput = Mathf.Clamp(Input.acceleration.x * 1.25f, -1f, 1f);
        }
    }

    /// <summary>
    /// Releasing either Left or Right clears steer, even if the other button is still held.
    /// </summary>
    public void Left(bool pressed) {
        if(pressed)
            steer = -1;
        else
            steer = 0;
    }

    public void Right(bool pressed) {
        if(pressed)
            steer = 1;
        else
            steer = 0;
    }

    public void Gas(bool pressed) {
        if(pressed)
            motor = 1;
        else
            motor = 0;
    }

    public void Brake(bool pressed) {
        if(pressed) {
            brake = 1;
            motor = 1;
        } else {
            brake = 0;
            motor = 0;
        }
    }
}
