/*
 * Collects every Waypoint under the road and air-route parents and hands out random ones. In Awake
 * it fills both lists, then asks TrafficManager to spawn traffic sized by each network.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WaypointManager : Singleton<WaypointManager>, IInitializable
{
    [SerializeField]
	private GameObject RoadParent;
    [SerializeField]
	private GameObject AirrouteParent;
	
    [SerializeField]
	private List<Waypoint> Roads = new List<Waypoint>();
    [SerializeField]
	private List<Waypoint> AirRoutes  = new List<Waypoint>();

    void Awake()
    {
		Init();
		TrafficManager.Instance.PopulateRoads(RoadNetworkSize);
		TrafficManager.Instance.PopulateAir(AirRouteNetworkSize);
    }
    
    public void Init()
    {
		// Replaces any lists set in the inspector; GetComponentsInChildren includes the parent
		// object itself and, by default, skips inactive children.
		Roads = RoadParent.GetComponentsInChildren<Waypoint>().ToList();
		AirRoutes = AirrouteParent.GetComponentsInChildren<Waypoint>().ToList();
    }

	public int RoadNetworkSize
	{
		get {
			return Roads.Count;
		}
	}

	public int AirRouteNetworkSize
	{
		get {
			return AirRoutes.Count;
		}
	}

	public Waypoint GetRandomRoadWaypoint()
	{
		if (Roads.Count > 0) 
		{
			return Roads[Random.Range(0, Roads.Count)];
		}

		return null;
	}

	public Waypoint GetRandomAirRouteWaypoint()
	{
		if (AirRoutes.Count > 0) 
		{
			return AirRoutes[Random.Range(0, AirRoutes.Count)];
		}
		
		return null;
	}
}
