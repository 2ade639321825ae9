/*
 * Moves the object each frame toward its target waypoint while facing it, and within 5 units
 * switches to a random neighbour of that waypoint. Nothing moves until StartMoving is called, and
 * a null next target stops the movement.
 */
using UnityEngine;

public class Follower : MonoBehaviour, IInitializable
{
    public Helper.Rarity Rarity;
	public float Speed;

	private bool isMoving;

	private Waypoint currentTarget;

	public void Init()
	{
		isMoving = false;
	}

	public void StartMoving()
	{
		isMoving = true;
	}

	public void StopMoving()
	{
		isMoving = false;
	}

	public void SetCurrentTarget(Waypoint waypoint)
	{
		currentTarget = waypoint;
	}

	void Update()
	{
		if (isMoving && currentTarget) 
		{
			transform.position = Vector3.MoveTowards(transform.position, currentTarget.Position, Speed * Time.deltaTime);
			transform.LookAt(currentTarget.transform);
			
			if (Vector3.Distance(transform.position, currentTarget.Position) < 5f) 
			{
				currentTarget = currentTarget.GetNextWaypoint;
			}
		}
	}
}
