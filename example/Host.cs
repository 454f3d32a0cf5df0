using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the game: loads the first level, then runs frames and delivers touches and
/// button presses as typed commands say.
/// </summary>
public static class Host {
    static void Main () {
        Run(System.Console.In);
    }

    /// <summary>
    /// Loads level 0 and plays the commands, one a line, until the input ends or the game quits.
    /// </summary>
    public static void Run (TextReader input) {
        bool quit = false;
        System.Action onQuit = delegate { quit = true; };
        Application.quitting += onQuit;
        Application.levels = Levels.List();
        Application.LoadLevel("VehicleSelection");
        string line;
        while (!quit && (line = input.ReadLine()) != null) {
            System.Console.WriteLine("> " + line);
            string[] words = line.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Command(words);
        }
        Application.quitting -= onQuit;
    }

    static void Command (string[] words) {
        if (words[0] == "wait") {
            PlayerLoop.Run(Number(words[1]));
        } else if (words[0] == "touch") {
            UICamera.lastTouchPosition = new Vector2(Number(words[1]), Number(words[2]));
        } else if (words[0] == "tilt") {
            Input.acceleration.x = Number(words[1]);
        } else {
            bool named = words[0] == "slide" || words[0] == "activate" || words[0] == "inspect";
            GameObject target = Find(named ? words[1] : words[0]);
            if (target == null) {
                System.Console.WriteLine("No object " + (named ? words[1] : words[0]));
            } else if (words[0] == "inspect") {
                Inspect(target);
            } else if (words[0] == "activate") {
                target.SetActive(words[2] == "true");
            } else {
                // A touch lands in a frame.
                PlayerLoop.Run(0.02f);
                if (words[0] == "slide") {
                    UISlider slider = target.GetComponent<UISlider>();
                    slider.sliderValue = Number(words[2]);
                    slider.eventReceiver.SendMessage(slider.functionName, slider.sliderValue);
                } else {
                    target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
                }
            }
        }
    }

    static float Number (string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // true or false, x,y or a number.
    static object Argument (string word) {
        if (word == "true" || word == "false")
            return word == "true";
        string[] xy = word.Split(',');
        if (xy.Length == 2)
            return new Vector2(Number(xy[0]), Number(xy[1]));
        return Number(word);
    }

    // Active or not.
    static GameObject Find (string name) {
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
            if (go.name == name)
                return go;
        return null;
    }

    static void Inspect (GameObject target) {
        System.Console.WriteLine(target.name + (target.activeSelf ? " active" : " inactive") + " at " + target.transform.position
            + "; time scale " + Time.timeScale + ", volume " + AudioListener.volume);
        foreach (Component c in target.GetComponents<Component>()) {
            string line = "  " + c.GetType().Name;
            foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                line += " " + field.Name + "=" + field.GetValue(c);
            System.Console.WriteLine(line);
        }
    }
}
