using UnityEngine;

/// <summary>
/// The chase camera: each frame it places itself behind and above its car, looking the car's
/// way, unless the pause menu has paused it.
/// </summary>
public class VehicleCameraFollow : MonoBehaviour {

	public Transform car;
	public float distance = 6f;
	public float height = 2.5f;
	public bool paused;

	void LateUpdate()
	{
		if (paused) {
			return;
		}
		transform.position = car.position - car.forward * distance + Vector3.up * height;
		transform.rotation = car.rotation;
	}
}
