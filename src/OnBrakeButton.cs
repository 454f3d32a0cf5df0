/*
 * Passes the brake button's pressed state to the controller's Brake method.
 */
using UnityEngine;

public class OnBrakeButton : MonoBehaviour {

	public Controller controller ;

	public void OnPress(bool pressed)
	{
		controller.Brake(pressed);
	}

}
