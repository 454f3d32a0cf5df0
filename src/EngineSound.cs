using UnityEngine;

/// <summary>
/// class for managing engine sounds
/// </summary>
public class EngineSound : MonoBehaviour {
    CarSound sound;
    //array that stores all gear-sounds
    public AudioClip[] gearSounds;
    //reference to the audio-source for playing sounds
    AudioSource audioSrc;
    //some random turning-sounds
    public AudioClip off;
    public AudioClip on;
    //stores the current gear
    int currentGear = 0;
    //internal timers
    float lastChange = 0;
    bool isOff = true;

    void Start() {
        // CarSound must sit on the same GameObject.
        sound = GetComponent<CarSound>();
        //Create new audio-source
        audioSrc = gameObject.AddComponent<AudioSource>();
        //intialiaze engine-sound
        SetSound(0);
    }

    /// <summary>
    /// A negative gear skips everything, including the timer countdown.
    /// </summary>
    void Update() {
        //while player is turning, do nothing
        if (sound.currentGear < 0)
            return;

        //check wether the sound should change
        if (sound.currentGear != currentGear && lastChange <= 0) {
            // A shift takes two passes. The first plays the on/off clip and sets isOff, and once
            // 0.2 s has passed the next pass loads the gear clip. After that there is a 0.3 s
            // lockout.
            if (sound.currentGear < currentGear && !isOff) {
                //play gearing-off sound
                audioSrc.clip = off;
                audioSrc.Play();
                //see up timers
                isOff = true;
                lastChange = 0.2f;
            }
            else if (sound.currentGear > currentGear && !isOff) {
                //play gearing-on sound
                audioSrc.clip = on;
                audioSrc.Play();
                //see up timers
                isOff = true;
                lastChange = 0.2f;
            }
            else {
                SetSound(sound.currentGear);
                //see up timers
                isOff = false;
                lastChange = 0.3f;
            }
        }
        //update Timer
        lastChange -= Time.deltaTime;
    }
    /// <summary>
    /// Sets the sound to the gearSound with the specified id
    /// </summary>
    /// <param name="id">Id of Gear-Sound within the via inspector defined Clips-Array</param>
    void SetSound(int id) {
        // Indexed by the current gear, so gearSounds needs a clip for every non-negative gear
        // CarSound reports.
        audioSrc.clip = gearSounds[sound.currentGear];
        audioSrc.loop = false;
        audioSrc.Play();
        currentGear = sound.currentGear;
    }
}
