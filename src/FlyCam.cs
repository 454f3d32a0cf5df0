/*
 * Flies this object around the shared WaypointCam.waypoints array in a loop: each frame it turns
 * smoothly toward the current waypoint and moves forward at moveSpeed.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
	public float rotateSpeed = 1.0f;
	public float moveSpeed = 10.0f;
	
	public float magnitudeMax = 10.0f;
	
	private int currentWaypoint;
	
	void Update () {
		if (WaypointCam.waypoints.Length>0){
			
			Vector3 localTarget = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);
			
			Vector3 target = WaypointCam.waypoints[currentWaypoint].position;
			
			Quaternion newRot = Quaternion.LookRotation(target - transform.position);
			
			transform.rotation = Quaternion.Slerp(transform.rotation, newRot, Time.deltaTime * rotateSpeed);
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			
			transform.position += forward * moveSpeed * Time.deltaTime;
			
			// The distance was measured before this frame's move. Within magnitudeMax (10 by
			// default), the next waypoint is chosen, wrapping to index 0 after the last.
			if (localTarget.magnitude<magnitudeMax){
				currentWaypoint++;
				if (currentWaypoint >= WaypointCam.waypoints.Length)
				{currentWaypoint=0;}
			}
		
		}
	
	}
}
