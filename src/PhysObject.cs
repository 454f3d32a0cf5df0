using UnityEngine;

public class PhysObject : MonoBehaviour {
	public Logic logic;
	public bool broken;
	public bool explode;

	private Vector3 startPos;
	private Quaternion startRot;

	private void Awake () {
		startPos = transform.position;
		startRot = transform.rotation;
		// Starts asleep, so the prop stays still until something hits it.
		rigidbody.Sleep ();
	}

	private void OnCollisionEnter (Collision c) {
		// ignore collisions if already broken or with a trigger collider
		if (broken || (c.collider != null && c.collider.isTrigger))
			return;

		broken = true;
		// Paid once per break; broken blocks further hits until Reset.
		logic.AddMoney (2);
	}

	public void Reset() {
		if (!broken) return;
		
		// Kinematic only while it is moved back, so physics moves it again afterwards.
		rigidbody.isKinematic = true;
		rigidbody.MovePosition (startPos);
		rigidbody.MoveRotation (startRot);
		rigidbody.isKinematic = false;
		broken = false;
	}
}
