// Stand-in for Unity's engine (UnityEngine), plain: the level list and player loop that the host drives,
// time, input, preferences (kept in memory), the console log, cameras, sound state and textures.
// Nothing is drawn or heard: the state is what shows.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Application {
        // Filled by the host: each level's name and the code that builds it; the index is loadedLevel.
        public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        public static int loadedLevel;
        public static string loadedLevelName;
        public static event Action quitting;
        internal static bool building;

        public static void Quit () {
            if (quitting != null)
                quitting();
        }

        // Destroys every object not kept by DontDestroyOnLoad, builds the level, then wakes it.
        public static void LoadLevel (string name) {
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.keep && go.transform.parent == null && !go.destroyed)
                    Object.Destroy(go);
            loadedLevel = levels.FindIndex(delegate(KeyValuePair<string, Action> level) { return level.Key == name; });
            loadedLevelName = name;
            building = true;
            levels[loadedLevel].Value();
            building = false;
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null)
                    go.Wake();
        }
    }

    public static class PlayerLoop {
        const float frame = 0.02f;

        // Plays the given seconds in frames of 0.02 s times the time scale.
        public static void Run (float seconds) {
            for (int i = Mathf.RoundToInt(seconds / frame); i > 0; i--) {
                Time.frameCount++;
                Time.deltaTime = frame * Time.timeScale;
                Time.time += Time.deltaTime;
                Call("Start");
                Call("FixedUpdate");
                Physics.Step();
                Call("Update");
                Call(null);
                Call("LateUpdate");
            }
        }

        // Only enabled behaviours of active objects; null runs the due invokes and coroutines.
        static void Call (string message) {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
                if (b == null || !b.enabled || !b.gameObject.activeInHierarchy)
                    continue;
                if (message == null) {
                    b.RunRoutines();
                } else if (message == "Start") {
                    if (!b.started) {
                        b.started = true;
                        b.Send(message, null);
                    }
                } else if (b.started) {
                    b.Send(message, null);
                }
            }
        }
    }

    public static class Time {
        public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time, timeScale = 1f;
        public static int frameCount;
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds (float seconds) {
            this.seconds = seconds;
        }
    }

    // The device: the host sets the tilt and the screen.
    public static class Input {
        public static Vector3 acceleration;
    }

    public static class Screen {
        public static int height = 720;
    }

    public static class PlayerPrefs {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt (string key) {
            return GetInt(key, 0);
        }

        public static int GetInt (string key, int defaultValue) {
            return (int)Get(key, defaultValue);
        }

        public static float GetFloat (string key, float defaultValue) {
            return (float)Get(key, defaultValue);
        }

        public static string GetString (string key) {
            return GetString(key, "");
        }

        public static string GetString (string key, string defaultValue) {
            return (string)Get(key, defaultValue);
        }

        static object Get (string key, object defaultValue) {
            object value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt (string key, int value) {
            values[key] = value;
        }

        public static void SetFloat (string key, float value) {
            values[key] = value;
        }

        public static void SetString (string key, string value) {
            values[key] = value;
        }

        public static void Save () {
        }

        public static void DeleteAll () {
            values.Clear();
        }
    }

    public static class Debug {
        public static void Log (object message) {
            Console.WriteLine(message);
        }

        public static void LogError (object message) {
            Console.WriteLine("Error: " + message);
        }
    }

    // Nothing is drawn.
    public static class Gizmos {
        public static Color color;

        public static void DrawSphere (Vector3 center, float radius) {
        }

        public static void DrawWireSphere (Vector3 center, float radius) {
        }
    }

    public class Camera : Behaviour {
        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main {
            get {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }

        // No projection: UI world units are screen pixels.
        public Vector3 WorldToScreenPoint (Vector3 position) {
            return position;
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float volume = 1f;

        public void Play () {
            isPlaying = true;
        }

        public void Stop () {
            isPlaying = false;
        }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public class Texture : Object {
        public int width, height;
    }

    public class Texture2D : Texture {
        Color[] pixels;

        public Texture2D (int width, int height) {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel (int x, int y, Color color) {
            pixels[y * width + x] = color;
        }

        // Clamped to the edges.
        public Color GetPixel (int x, int y) {
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }
    }

    // A lamp's glow; public here so that the host can add it to a lamp.
    public class Halo : Behaviour {
    }
}
