/*
 * Goes to the VehicleSelection scene, first stopping, deactivating and destroying the shared
 * player car if it exists.
 */
using UnityEngine;

public class OnButtonQuit : MonoBehaviour {

	public void OnPress(bool pressed)
	{
		if(Shared.instance.playerCar != null){
			Rigidbody playerCarRigidbody = Shared.instance.playerCar.rigidbody;
			playerCarRigidbody.angularVelocity = Vector3.zero;//loose all velocity
			playerCarRigidbody.velocity = Vector3.zero;//loose all velocity
			Shared.instance.playerCar.gameObject.SetActive(false);
			Destroy(Shared.instance.playerCar.gameObject);
		}
		// Reset here because pausing lowers both values, and they are global, so they carry into
		// the next scene.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel("VehicleSelection");
	}
}
