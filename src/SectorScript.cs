/*
 * Tracks a sector's level as an index into prefabsList and, on a change, asks SectorVisual to swap
 * the building. ChangeBuilding is passed as the callback; it spawns the new prefab at the old
 * one's position and rotation under this object, then destroys the old one.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectorScript : MonoBehaviour, IInitializable 
{
    public int ID;

    [SerializeField]
    private List<GameObject> prefabsList;

    public GameObject CurrentPrefab;

    public int currentLev;

    private SectorVisual Visual;

    public void Init()
	{
		if (!CurrentPrefab) 
		{
			Debug.LogError("Current prefab is not set!", gameObject);
		}

		Visual = GetComponent<SectorVisual>();
	}

	// Set state:
	public void ChangeState(Helper.ChangeState change)
	{
		int index;
		GameObject newState;

		if(change == Helper.ChangeState.Up)
		{
			index = Mathf.Clamp(currentLev + 1 ,0 , prefabsList.Count - 1); 
			if(currentLev == index || prefabsList[index] == null) return;

			newState = prefabsList[index];
		}
		else if(change == Helper.ChangeState.DoubleDown) 
		{
			// Clamping keeps the index inside the list: at level 0, DoubleDown clamps -2 to 0,
			// which equals currentLev, so nothing happens; at level 1 it drops to 0. A null slot
			// also leaves the level unchanged.
			index = Mathf.Clamp(currentLev - 2, 0, prefabsList.Count - 1);
			if(currentLev == index || prefabsList[index] == null) return;

			newState = prefabsList[index];
		}
		else
		{
			index = Mathf.Clamp(currentLev - 1, 0, prefabsList.Count - 1);
			if(currentLev == index || prefabsList[index] == null) return;

			newState = prefabsList[index];
		}
		
		currentLev = index;

		Visual.ChangeBuildings(newState, ChangeBuilding, null);
    }

	void ChangeBuilding(GameObject building)
	{
		GameObject newBuilding = Instantiate(building,
		                                     CurrentPrefab.transform.position,
		                                     CurrentPrefab.transform.rotation) as GameObject;
		
		newBuilding.transform.parent = transform;
		
		Destroy(CurrentPrefab);
		CurrentPrefab = newBuilding;
	}
}
