/*
 * Publishes its own transform and its children's through the static waypoints array that FlyCam
 * follows, and draws them as gizmos.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{

	public static Transform[] waypoints;
	
	public Color WaypointsColor= new Color(1f,0,0,1);
	
	public bool draw = true;
	
	void Awake()
	{
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	
	
	/// <summary>
	/// Draws the waypoints
	/// </summary>
	void OnDrawGizmos()
	{
		if (draw)
		{
			// The transforms are re-read on each draw so the gizmos follow hierarchy changes, and
			// this also overwrites the static array.
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			
			foreach (Transform waypoint in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(waypoint.position, 1);
				
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(waypoint.position, 6);
			}
		}
	}
	
}
