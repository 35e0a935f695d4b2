/*
 * A trigger at the second sector that sets the matching sector2 flag on the Finishline object's
 * Laps component when a tagged car enters. Unlike Sector1, it leaves the finish-line flags as they
 * are.
 */
using UnityEngine;

public class Sector2 : MonoBehaviour {

		
		private Laps  Laps;
		public GameObject Finishline;
		
		
		// Use this for initialization
		void Start ()
		{
				Laps = gameObject.GetComponent<Laps>();
		}
		
	void OnTriggerEnter(Collider other)
		{
				if (other.gameObject.tag == "car1") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car1sector2 = true; 
						
				}
				
				if (other.gameObject.tag == "car2") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car2sector2 = true; 
						
				}
				
				if (other.gameObject.tag == "car3") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car3sector2 = true; 

				}
				
				if (other.gameObject.tag == "car4") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car4sector2 = true; 
						
				}

			// player1 and player2 use the car5 and car6 flags; any other tag changes nothing.
			if (other.gameObject.tag == "player1") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car5sector2 = true; 

				}

			if (other.gameObject.tag == "player2") 
				{
						Finishline.gameObject.GetComponent<Laps> ().car6sector2 = true; 
						
				}
		}
}
