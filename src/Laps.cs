using UnityEngine;

/// <summary>
/// Lap bookkeeping on the Finishline object. Sector1 and Sector2 set a car's sector flags; a car
/// that then enters the finish line after both sectors has done a lap: its finishline flag is set
/// and its sector flags cleared. Tags car1 to car4 are cars 1 to 4, player1 and player2 are cars
/// 5 and 6.
/// </summary>
public class Laps : MonoBehaviour {

	public bool car1sector1, car2sector1, car3sector1, car4sector1, car5sector1, car6sector1;
	public bool car1sector2, car2sector2, car3sector2, car4sector2, car5sector2, car6sector2;
	public bool car1finishline, car2finishline, car3finishline, car4finishline, car5finishline, car6finishline;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "car1" && car1sector1 && car1sector2) {
			car1finishline = true;
			car1sector1 = car1sector2 = false;
		}

		if (other.gameObject.tag == "car2" && car2sector1 && car2sector2) {
			car2finishline = true;
			car2sector1 = car2sector2 = false;
		}

		if (other.gameObject.tag == "car3" && car3sector1 && car3sector2) {
			car3finishline = true;
			car3sector1 = car3sector2 = false;
		}

		if (other.gameObject.tag == "car4" && car4sector1 && car4sector2) {
			car4finishline = true;
			car4sector1 = car4sector2 = false;
		}

		if (other.gameObject.tag == "player1" && car5sector1 && car5sector2) {
			car5finishline = true;
			car5sector1 = car5sector2 = false;
		}

		if (other.gameObject.tag == "player2" && car6sector1 && car6sector2) {
			car6finishline = true;
			car6sector1 = car6sector2 = false;
		}
	}
}
