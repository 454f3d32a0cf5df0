/*
 * Spawns pooled traffic at this object's pose in traffic mode, which is the default when no mode
 * is stored, and deactivates itself in any other mode.
 */
using UnityEngine;

public class TrafficSpawner : MonoBehaviour {
	private float timeLeft;
	private float nextSpawn;
	
	public TrafficPool pool;
	public Logic logic;
	
	private float radius = 2.75f;
	
	void Start () {
		if (PlayerPrefs.GetString ("mode","traffic") != "traffic") {
			gameObject.SetActive (false);
		}
		ResetSpawn ();
	}

	private void Update () {
	  if (timeLeft > nextSpawn){
	    timeLeft = 0;
	    Collider[] hitColliders = Physics.OverlapSphere (transform.position, radius);
	    if (hitColliders.Length == 1) {
	      pool.SpawnVehicle (transform.position, transform.rotation);
	    }
	    ResetSpawn ();
	  } else {
	    timeLeft += Time.deltaTime;
	  }
	}
	
	void ResetSpawn () {
	  // Integer arguments make Random.Range return 2, 3 or 4, so spawn attempts are whole seconds
	  // apart.
	  nextSpawn = Random.Range (2, 5);
	}
}
