/*
 * Passes the handbrake button's pressed state to the controller's OnHandbrake method.
 */
using UnityEngine;

public class OnHandbrake : MonoBehaviour {

	public Controller controller ;

	public void OnPress(bool pressed)
	{
		controller.OnHandbrake(pressed);
	}

}
