/*
 * On each physics step, predicts the up vector after rotating by the body's angular velocity, then
 * applies torque turning it back toward world up.
 */
using UnityEngine;

public class Stabilizer : MonoBehaviour {
	public float stability = 0.3f;
	public float speed = 2;

	void FixedUpdate () {
		Vector3 torque = Quaternion.AngleAxis(
			GetComponent<Rigidbody>().angularVelocity.magnitude * Mathf.Rad2Deg * stability / speed,
			GetComponent<Rigidbody>().angularVelocity
		) * transform.up;
		Vector3 balance = Vector3.Cross(torque, Vector3.up);
		GetComponent<Rigidbody>().AddTorque(balance * speed * speed);
	}
}
