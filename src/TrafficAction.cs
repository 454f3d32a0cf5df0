/*
 * Collects child TrafficPath components in Awake and hands one out at random, and carries the Stop
 * flag that lights and signalizers set.
 */
using UnityEngine;

public class TrafficAction : MonoBehaviour {
	
	private TrafficPath[] paths;
	
	public bool Stop;
	public float StopTime;
	
	void Awake () {
	  paths = GetComponentsInChildren<TrafficPath>();
	}
	
	public TrafficPath GetPath () {
	  int rand = UnityEngine.Random.Range (0, paths.Length);
	  return paths [rand];
	}
}
