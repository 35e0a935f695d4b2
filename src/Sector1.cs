/*
 * A trigger at the first sector that records a car's pass on the Laps component of the Finishline
 * object. Tags car1 to car4 map to cars 1 to 4, and player1 and player2 map to cars 5 and 6.
 */
using UnityEngine;

public class Sector1 : MonoBehaviour {
	
	private Laps  Laps;
	public GameObject Finishline;


		
	// Use this for initialization
	void Start ()
	{
		Laps = gameObject.GetComponent<Laps>();
	}

	void OnTriggerEnter(Collider other)
	{

				// An object with any other tag changes nothing.
				if (other.gameObject.tag == "car1") {
						// Each matching tag sets its sector flag and clears its finish-line flag
						// in the same step, looking up Laps on Finishline each time.
						Finishline.gameObject.GetComponent<Laps> ().car1sector1 = true;
						Finishline.gameObject.GetComponent<Laps> ().car1finishline = false;
				} 
		
				if (other.gameObject.tag == "car2") {
						Finishline.gameObject.GetComponent<Laps> ().car2sector1 = true;
						Finishline.gameObject.GetComponent<Laps> ().car2finishline = false;
				}
		
				if (other.gameObject.tag == "car3")	{
						Finishline.gameObject.GetComponent<Laps> ().car3sector1 = true;
						Finishline.gameObject.GetComponent<Laps> ().car3finishline = false;
				}
		
				if (other.gameObject.tag == "car4") {
						Finishline.gameObject.GetComponent<Laps> ().car4sector1 = true;
						Finishline.gameObject.GetComponent<Laps> ().car4finishline = false;
				}

				// The player tags map onto the car5 and car6 slots of Laps.
				if (other.gameObject.tag == "player1") {
						Finishline.gameObject.GetComponent<Laps> ().car5sector1 = true; 
						Finishline.gameObject.GetComponent<Laps> ().car5finishline = false;
				}

				if (other.gameObject.tag == "player2") {
						Finishline.gameObject.GetComponent<Laps> ().car6sector1 = true; 
						Finishline.gameObject.GetComponent<Laps> ().car6finishline = false;
				}
}
}
