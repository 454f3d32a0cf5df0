/*
 * Quits the application on any press event, pressed or released.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	public void OnPress (bool pressed) {
		Application.Quit ();
	}
}
