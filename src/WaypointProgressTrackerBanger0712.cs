using UnityEngine;

/// <summary>
/// Moves the AI car's target along the waypoints, in order and round the lap: once the car is
/// within reachDistance of the target, the target moves on to the next waypoint.
/// </summary>
public class WaypointProgressTrackerBanger0712 : MonoBehaviour {

	public Transform[] waypoints;
	public Transform target;
	public float reachDistance = 10f;
	public int currentWaypoint;

	void Start()
	{
		target.position = waypoints[currentWaypoint].position;
	}

	void Update()
	{
		if (Vector3.Distance(transform.position, target.position) < reachDistance) {
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
			target.position = waypoints[currentWaypoint].position;
		}
	}
}
