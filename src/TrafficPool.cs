/*
 * Keeps a fixed pool of maxPerSort (2) instances of each prefab in objs, all created in Awake at
 * (0, -100, 100). SpawnVehicle recycles a pooled vehicle by moving it to the requested pose,
 * clearing its velocities, calling TrafficVehicle.Reset and activating it, so spawning
 * instantiates nothing.
 */
using UnityEngine;

public class TrafficPool : MonoBehaviour {
	
  public GameObject[] objs;
  private GameObject[][] vehicles;
  private Transform[][] vehiclesTransf;
  private TrafficVehicle[][] trafficVehicle;
  public Logic logic;
  private float timeLeft;
  private int maxPerSort = 2;


    void Awake() {
		vehicles = new GameObject[objs.Length][];
		vehiclesTransf = new Transform[objs.Length][];
	    trafficVehicle = new TrafficVehicle[objs.Length][];
		Vector3 defPos = new Vector3(0.0f, -100, 100);
	    for (int i = 0; i < objs.Length; i++) {
	    	vehicles[i] = new GameObject[maxPerSort];
	    	vehiclesTransf[i] = new Transform[maxPerSort];
		    trafficVehicle[i] = new TrafficVehicle[maxPerSort];
		    for (int j = 0; j<maxPerSort; j++) {
		      vehicles[i][j] = (GameObject) Instantiate  (objs[i], defPos, Quaternion.identity);
		      trafficVehicle[i][j] = vehicles[i][j].GetComponent<TrafficVehicle>();
		      vehiclesTransf[i][j] = trafficVehicle[i][j].transform;
		      vehicles[i][j].gameObject.SetActive (true);
		    }
		}
    }
    
    public bool SpawnVehicle (Vector3 pos, Quaternion rot) {
      // The scan starts at a random prefab index and runs only up to the last one. With three
      // prefabs and start 2, just prefab 2's two instances are checked.
      int start = UnityEngine.Random.Range(0, objs.Length);
      for (int i = start; i < objs.Length; i++) {
        for (int j=0;j<maxPerSort;j++) {
          float distanceToPlayer = (vehiclesTransf[i][j].position-Shared.instance.playerCar.transform.position).sqrMagnitude;
          // 4900 is 70 squared, so a vehicle is reused when it is inactive or more than 70 units
          // from the player's car.
          if (!vehicles[i][j].activeSelf || distanceToPlayer > 4900) {
	        Rigidbody rb = vehicles[i][j].rigidbody;
	        vehiclesTransf[i][j].position = pos;
	        vehiclesTransf[i][j].rotation = rot;
	        rb.velocity = rb.angularVelocity = Vector3.zero;
	        trafficVehicle[i][j].Reset ();
		    vehicles[i][j].gameObject.SetActive (true);
		    return true;
		  } 
        }
      } 
      return false;
    }
}
