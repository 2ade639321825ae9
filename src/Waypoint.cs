/*
 * A node in a graph of one-way links: each waypoint lists the neighbours a follower may go to
 * next, picked at random, and draws itself and its links in the scene view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Waypoint : MonoBehaviour
{
    public List<Waypoint> NeighborWaypoints;

	public Vector3 Position
	{
		get {
			return transform.position;
		}
	}

	public Waypoint GetNextWaypoint
	{
		get {
			if (NeighborWaypoints.Count > 0) 
			{
				return NeighborWaypoints[Random.Range(0, NeighborWaypoints.Count)];
			}
			return null;
		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 2f);
		Gizmos.color = Color.white;
		foreach(Waypoint w in NeighborWaypoints)
		{
			Gizmos.DrawLine(transform.position, w.transform.position);
		}
	}
}
