/*
 * Handles the reset button by lifting the player car to height 6, clearing its rotation and both
 * velocities, then pushing it sideways with a random force scaled by its mass.
 */
using UnityEngine;

public class OnResetButton : MonoBehaviour {
	public void OnPress (bool pressed) {
		// Release events arrive with pressed false and are ignored, so one press resets once.
		if (!pressed)
			return;

		Vector3 newPos = Shared.instance.playerCar.transform.position;
		newPos.y = 6;
		Shared.instance.playerCar.transform.position = newPos;
		Shared.instance.playerCar.transform.rotation = Quaternion.identity;

		Rigidbody rb = Shared.instance.playerCar.rigidbody;
		rb.angularVelocity = Vector3.zero;
		rb.velocity = Vector3.zero;
		// Integer Random.Range gives 10 to 49 on each of x and z; scaling by mass makes the speed
		// change the same for any car weight.
		Shared.instance.playerCar.rigidbody.AddForce (new Vector3 (Random.Range(10,50) * Shared.instance.playerCar.rigidbody.mass, 0, Random.Range (10, 50) * Shared.instance.playerCar.rigidbody.mass));
	}
}
