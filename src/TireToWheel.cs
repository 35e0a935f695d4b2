/*
 * Keeps a wheel mesh on its WheelCollider at each physics step. It places the mesh at the ground
 * contact height, turns it to the steer angle, and emits tire particles while the wheel slips.
 */
using UnityEngine;

public class TireToWheel : MonoBehaviour {
		
		public WheelCollider wheelCollider;
		
		
		// Use this for initialization
		void Start () 
		{
				wheelCollider.GetComponent<ParticleSystem>().emissionRate = 100;
		}
		
		// Update is called once per frame
		void FixedUpdate() 
		{
				UpdateWheelHeight(transform, wheelCollider);
				
		}
		
		void UpdateWheelHeight(Transform wheelTransform, WheelCollider collider)
		{
				Vector3 wheelPos = wheelTransform.localPosition;
				WheelHit hit = new WheelHit();
				if (collider.GetGroundHit(out hit))
				{
						float hitHeight = collider.transform.InverseTransformPoint(hit.point).y;
						// Resting the wheel centre one radius above the contact point keeps the
						// mesh on the ground.
						wheelPos.y = hitHeight + collider.radius;
						
						// Emission turns on once forward or sideways slip reaches the friction
						// curve's extremum slip, where grip peaks.
						if(Mathf.Abs(hit.forwardSlip) >= wheelCollider.forwardFriction.extremumSlip ||
								Mathf.Abs(hit.sidewaysSlip) >= wheelCollider.sidewaysFriction.extremumSlip)
						{ 
								wheelCollider.GetComponent<ParticleSystem>().enableEmission = true;
								
						}else
						{
								wheelCollider.GetComponent<ParticleSystem>().enableEmission = false;
						}
				}
				else
				{
						// When airborne, the wheel eases 5 percent per step toward full droop:
						// with suspensionDistance 0.3 and y at 0, the first step gives y -0.015.
						wheelPos = Vector3.Lerp(wheelPos,
																		(-Vector3.up * (collider.suspensionDistance)),
																		0.05f);
						
						wheelCollider.GetComponent<ParticleSystem>().enableEmission = false;
				}
				wheelTransform.localPosition = wheelPos;
				
				// Only steering and a fixed 90 degree roll are applied; the mesh does not spin
				// with wheel speed.
				wheelTransform.localRotation = Quaternion.Euler(0, collider.steerAngle, 90);
		}
}
