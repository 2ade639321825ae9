/*
 * Spawns copies of each vehicle and plane prefab at random waypoints, sizing each count from the
 * network size and the prefab's rarity. It then starts each copy following waypoints from its
 * spawn point, parented under VehiclesNode.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrafficManager : Singleton<TrafficManager> 
{
	public Transform VehiclesNode;

	public List<Follower> Vehicles;
	public List<Follower> Planes;

	[SerializeField]
	private float RaritySpawn = 0.1f;
	[SerializeField]
	private float CommonSpawn = 0.6f;

	public void PopulateRoads(int roadSize)
	{
		foreach(Follower vehicle in Vehicles)
		{
			int count = NumOfVehicles(roadSize, vehicle.Rarity);

			for (int i = 0; i < count; i++) 
			{
				var spawnPoint = WaypointManager.Instance.GetRandomRoadWaypoint();

                // With no road waypoints spawnPoint would be null, but a network size of 0 makes
                // NumOfVehicles return 0 for every rarity, so this loop does not run.
                var newVehicle = Instantiate(vehicle, spawnPoint.transform.position, Quaternion.identity) as Follower;

				if (newVehicle) 
				{
					newVehicle.transform.parent = VehiclesNode;
					newVehicle.Init();
					// Spawned right on this waypoint, the vehicle is already within 5 units, so
					// its first Update moves the target on to a random neighbour.
					newVehicle.SetCurrentTarget(spawnPoint);
					newVehicle.StartMoving();
				}
			}
		}
	}

	public void PopulateAir(int roadSize)
	{
		foreach(Follower vehicle in Planes)
		{
			int count = NumOfVehicles(roadSize, vehicle.Rarity);
			
			for (int i = 0; i < count; i++) 
			{
				var spawnPoint = WaypointManager.Instance.GetRandomAirRouteWaypoint();
				
				var newVehicle = Instantiate(vehicle, spawnPoint.transform.position, Quaternion.identity) as Follower;
				
				if (newVehicle) 
				{
					newVehicle.transform.parent = VehiclesNode;
					newVehicle.Init();
					newVehicle.SetCurrentTarget(spawnPoint);
					newVehicle.StartMoving();
				}
			}
		}
	}

	/// <summary>
	/// Single gives 1, or 0 when there are no waypoints. Rare gives ceil(size × 0.1), so 23
	/// waypoints give 3. Any other rarity gives ceil(size × 0.5 to 0.7), so 23 give 12 to 17.
	/// </summary>
	private int NumOfVehicles(int roadSize, Helper.Rarity rarity)
	{
		switch(rarity)
		{
		case Helper.Rarity.Single:
			return roadSize > 0 ? 1 : 0;
		case Helper.Rarity.Rare:
			return Mathf.CeilToInt(roadSize * RaritySpawn);
		}

		float count = Mathf.Clamp(CommonSpawn + Random.Range(-0.1f, 0.1f), 0f, 1f);
		return Mathf.CeilToInt(roadSize * count);
	}
}
