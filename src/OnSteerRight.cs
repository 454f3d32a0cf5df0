/*
 * Passes each press and release of the right button to the controller's Right.
 */
using UnityEngine;

public class OnSteerRight : MonoBehaviour {
	public Controller controller;
	
	public void OnPress(bool pressed) {
		controller.Right(pressed);
	}
}
