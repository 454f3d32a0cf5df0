/*
 * Asks the pool for a pedestrian at this object's pose every 2 or 3 seconds, only in traffic mode
 * and when the spawn point is nearly clear.
 */
using UnityEngine;

public class PeopleSpawner : MonoBehaviour {
	private float timeLeft;
	private float nextSpawn;
	private float radius = 1.5f;

	public PeoplePool pool;
	public Logic logic;

	void Start () {
		if (PlayerPrefs.GetString ("mode", "traffic") != "traffic")
			    gameObject.SetActive (false);

		ResetSpawn ();
	}

	private void Update () {
		if (timeLeft > nextSpawn) {
			timeLeft = 0;
			Collider[] hitColliders = Physics.OverlapSphere(transform.position, radius);
			// Two or fewer colliders within 1.5 units count as clear; otherwise this round is
			// skipped but the timer still restarts.
			if (hitColliders.Length <= 2)
				pool.SpawnPeople (transform.position, transform.rotation);
			ResetSpawn ();
		} else {
			timeLeft += Time.deltaTime;
		}
	}

	private void ResetSpawn () {
		// Integer Random.Range excludes 4, so the delay is 2 or 3 seconds.
		nextSpawn = Random.Range (2, 4);
	}
}
