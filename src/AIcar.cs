using UnityEngine;

/// <summary>
/// The AI car's speed from its Rigidbody, read by ResetVehicle to find a car that has stopped.
/// </summary>
public class AIcar : MonoBehaviour {

	public float mySpeed;

	void FixedUpdate()
	{
		mySpeed = GetComponent<Rigidbody>().velocity.magnitude;
	}
}
