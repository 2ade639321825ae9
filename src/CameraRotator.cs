/*
 * Spins this object about its local up axis at RotationSpeed degrees per second, independent of
 * frame rate.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour 
{
	[SerializeField]
	private float RotationSpeed;

	void Update ()
	{
		this.transform.Rotate(Vector3.up, RotationSpeed * Time.deltaTime);
	}
}
