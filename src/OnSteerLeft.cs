/*
 * Passes each press and release of the left button to the controller's Left.
 */
using UnityEngine;

public class OnSteerLeft : MonoBehaviour {
	public Controller controller;

	public void OnPress(bool pressed) {
		controller.Left(pressed);
	}
}
