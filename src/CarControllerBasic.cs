using UnityEngine;

/// <summary>
/// The touch-driven car. inputbutton sets steerinput (-1, 0 or 1) and inputgasbrake (5 held, -2
/// released); each physics step puts them on the wheels.
/// </summary>
public class CarControllerBasic : MonoBehaviour {

	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;

	public float steerinput;
	public float inputgasbrake;
	public float engineTorque = 600.0f;
	public float steeringSensitivity = 20.0f;

	void FixedUpdate()
	{
		frontLeftWheel.motorTorque = engineTorque * inputgasbrake;
		frontRightWheel.motorTorque = engineTorque * inputgasbrake;
		rearLeftWheel.motorTorque = engineTorque * inputgasbrake;
		rearRightWheel.motorTorque = engineTorque * inputgasbrake;

		frontLeftWheel.steerAngle = steeringSensitivity * steerinput;
		frontRightWheel.steerAngle = steeringSensitivity * steerinput;
	}
}
