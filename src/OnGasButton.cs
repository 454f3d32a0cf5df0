/*
 * Passes the gas button's pressed state to the controller's Gas method.
 */
using UnityEngine;

public class OnGasButton : MonoBehaviour {

	public Controller controller ;

	public void OnPress(bool pressed)
	{
		controller.Gas(pressed);
	}

}
