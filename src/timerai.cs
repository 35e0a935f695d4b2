/*
 * Times an AI car's laps in the same way as the player timer, but with no sectors, HUD or
 * clean-lap tracking. A Sector2 trigger sets checkpoint, and a finishline trigger sets lapcomplete
 * and starts the race. Update then records lastlap and keeps the lowest lap as bestTime, which
 * starts at 500 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerai : MonoBehaviour {

	public float startTime;
	public float fullTime;
	public float lapTime;
	public float bestTime;
	public float lastFLTime;
	public float lastlap;
	public float finishRaceTime;

	private string bestTimeString;
	private string lastLapTimeString;

	public int lapCount;

	public bool checkpoint;
	public bool selected;
	public bool lapcomplete;

	public bool sector2;


	public bool finishline;
	public bool raceStarted;


	// Use this for initialization
	void Start () {
	
		startTime = 0f;
		fullTime = 0f;
		lastFLTime = 0f;
		bestTime = 500f;
		lapCount = 1;
		bestTimeString = "00:00:000";
		lastLapTimeString = "00:00:000";
	
	}

	void Update(){
		if (raceStarted == false) {
			startTime = Time.time;
		}
		fullTime = Time.time - startTime;
		if (selected == true) {
			
			if (lapCount > 0) {
				// lapTime is taken from the end of the previous lap and advances only while
				// selected is set.
				lapTime = fullTime - lastFLTime;
			}
			
		}
		
		
		// Both flags are needed, so a finish crossing counts as a lap only after Sector2 has been
		// passed.
		if (lapcomplete == true && checkpoint == true) {
			lastlap = lapTime;
			checkpoint = false;
			lapcomplete = false;
			float t = fullTime - lastFLTime;
			lastLapTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(t / 60), (int)(t % 60), (int)(t * 1000) % 1000);
			
			
			if (bestTime > lastlap) {
				bestTime = lastlap;
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(bestTime / 60), (int)(bestTime % 60), (int)(bestTime * 1000) % 1000);
			}
			// The next lap is measured from this moment.
			lastFLTime = fullTime;
		}
	}
	
	public float GetFinishRaceTime() {
		return finishRaceTime;
	}
	
	public void SetRaceStart() {
		raceStarted = true;
	}

	void OnTriggerStay(Collider other) {
		
		
		
		if (other.GetComponent<Collider>().tag == "Sector2" ) {
			checkpoint = true;
			lapcomplete = false;
		}
		
		// A finish crossing also starts the timer if the car's release has not; with no checkpoint
		// yet it records nothing.
		if (other.GetComponent<Collider>().tag == "finishline") {
			lapcomplete = true;
			raceStarted = true;
			
			
		}
		
	}

}
