using UnityEngine;

/// <summary>
/// Turns off the fake roof while a car sits in the trigger, so a car on its roof can drop free.
/// </summary>
public class ReleaseStuckCarsOnRoof : MonoBehaviour {

	public GameObject fakeroof;
	public bool test;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 void OnTriggerStay(Collider target)
	{
		if (target.tag == "Player")
		{
			fakeroof.SetActive(false);
			test = true;
		}

		if (target.tag == "AICar")
		{
			fakeroof.SetActive(false);
			test = true;
		}

	}


	/// <summary>
	/// Any collider leaving the trigger brings the roof back, whatever its tag.
	/// </summary>
	void OnTriggerExit(Collider target)
	{
		fakeroof.SetActive(true);
	}
}
