/*
 * Gives global access to a scene object of type T, found by search and cached until destroyed.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T> 
{
	private static T instance;
	
	public static T Instance 
	{
		get 
		{
			if (!instance) 
			{
				Refresh();
			}
			return instance;
		}
	}

	private static void Refresh()
	{
		Singleton<T>.instance = GameObject.FindObjectOfType(typeof(T)) as T;
	}
}
