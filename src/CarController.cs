using UnityEngine;

/// <summary>
/// The player's car. positions1 sets finished at the player's finish, and the car is then brought
/// to rest. Hard hits are counted like the AI controller counts them; more than maxcrash wrecks
/// the car, and positions1 then shortens the race.
/// </summary>
public class CarController : MonoBehaviour {

	public bool finished;
	public bool wrecked;
	public int hit;
	public int maxcrash = 12;
	public int registerhits = 16;

	void FixedUpdate()
	{
		if (finished) {
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null) {
				body.velocity = Vector3.zero;
				body.angularVelocity = Vector3.zero;
			}
		}
	}

	void OnCollisionEnter(Collision otherCollider)
	{
		if (otherCollider.relativeVelocity.magnitude > registerhits) {
			hit += 1;
		}
		if (hit > maxcrash) {
			wrecked = true;
		}
	}
}
