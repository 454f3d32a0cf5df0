/*
 * Caches this object's transform and its children's as route waypoints in Awake, along with a
 * blinker setting.
 */
using UnityEngine;

public class TrafficPath : MonoBehaviour {
	
	private Transform[] waypoints;
	private Color color = Color.black;
	public TrafficVehicle.BlinkerState blinker = TrafficVehicle.BlinkerState.None;
	
	void Awake () {
	waypoints = GetComponentsInChildren<Transform>();
	}
	
	public Transform[] GetWayPoints () {
	  return waypoints;
	}
}
