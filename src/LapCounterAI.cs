using UnityEngine;

/// <summary>
/// An AI car's lap count, read by positions1 when the car crosses the finish line. The count is
/// raised as the car enters the line, before positions1 sees the same crossing.
/// </summary>
public class LapCounterAI : MonoBehaviour {

	public float lap;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "finishline") {
			lap++;
		}
	}
}
