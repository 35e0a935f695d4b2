/*
 * Times the player car's laps and shows them on HUD text fields. OnTriggerStay turns sector and
 * finish-line triggers into flags, and Update reads those flags each frame to record the last lap,
 * keep a best time split into clean and unclean laps, and run a millisecond race clock until
 * lapsdone equals totallaps. Calling SetRaceStart, or touching the finish line, freezes startTime
 * so that fullTime starts counting. Start needs scene objects named "PositionsAndTotalLaps" and
 * "/Demo_UI/HUD/TT".
 */
using UnityEngine;
using UnityEngine.UI;


public class timer : MonoBehaviour {


	public Text laptime;
	public Text fastest;
	public Text lastlaptime;

	public bool sector1;
	public bool sector2;
	public bool sector3;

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

	public bool finishline;
	public bool raceStarted;

	public Text totaltime;

	public bool bangers = true;

	public bool timertt;

	public int totalTimett;

	public bool nz = false;

	public float totallaps;

	private positions1 positions1;

	public GameObject positionsobj;

	public bool cleanlap = false;

	public int lapsdone;

	public Text cleantimetxt;

	public Text notcleantimetxt;

	public float cleantime = 50;

	public float notcleantime = 50;

	// Use this for initialization
	void Start () {

		positionsobj = GameObject.Find ("PositionsAndTotalLaps");
		totaltime = GameObject.Find("/Demo_UI/HUD/TT").GetComponent<Text> ();

		// totallaps is read from positions1 only when bangers or nz is set; otherwise it keeps its
		// inspector value.
		if (bangers == true || nz == true) {
			totallaps = positionsobj.GetComponent<positions1> ().totallaps;	
		}
		timertt = true;

		startTime = 0f;
			fullTime = 0f;
			lastFLTime = 0f;
			// bestTime starts at 50 seconds, so a lap becomes fastest only if it is under 50.
			bestTime = 50f;
			lapCount = 1;
			bestTimeString = "00:00:000";
			lastLapTimeString = "00:00:000";

	}

	void Update(){
		cleantimetxt.text = cleantime.ToString("F3");
		notcleantimetxt.text = notcleantime.ToString ("F3");

		// This increments on every Update where lapcomplete is still set; the lap block below
		// clears it in the same frame only when checkpoint is also set.
		if (lapcomplete == true) {
			lapsdone++;
		}

		if (lapsdone == totallaps) {
			timertt = false;
		}

		// cleanlap is set again between 0.5 and 1 second into each lap, so a lap counts as clean
		// unless a later collision clears it.
		if (lapTime > 0.5f && lapTime < 1f) {
			cleanlap = true;
		}


		laptime.text = lapTime.ToString ("F3");
		fastest.text = bestTime.ToString ("F3");
		lastlaptime.text = lastlap.ToString ("F3");
		// Until the race starts (the car's release, or a finish line crossing), startTime follows
		// the clock so fullTime stays at 0.
		if (raceStarted == false) {
			startTime = Time.time;
		}
		fullTime = Time.time - startTime;
		// lapTime advances only while selected is set and lapCount is positive, and it is measured
		// from lastFLTime, the fullTime at the previous lap's end.
		if (selected == true) {

			if (lapCount > 0) {
				lapTime = fullTime - lastFLTime;
			}

		}


		if (lapcomplete == true && checkpoint == true) {
			lastlap = lapTime;
			checkpoint = false;
			lapcomplete = false;
			float t = fullTime - lastFLTime;
			// For t = 83.456 this gives 1, 23 and 456, so "01:23:456".
			lastLapTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(t / 60), (int)(t % 60), (int)(t * 1000) % 1000);

		
		// Any faster lap becomes bestTime; clean laps turn the text green and set cleantime,
		// unclean laps turn it red and set notcleantime.
		if (bestTime > lastlap && cleanlap == true) {
				fastest.color = Color.green;
				bestTime = lastlap;
				cleantime = bestTime;
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(bestTime / 60), (int)(bestTime % 60), (int)(bestTime * 1000) % 1000);
			}

			if (bestTime > lastlap && cleanlap == false) {
				fastest.color = Color.red;
				bestTime = lastlap;
				notcleantime = bestTime;
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)(bestTime / 60), (int)(bestTime % 60), (int)(bestTime * 1000) % 1000);
			}

			// These keep the best time for each kind of lap even when the overall bestTime did not
			// change.
			if (lastlap < cleantime && cleanlap == true) {
				cleantime = lastlap;

			}

			if (lastlap < notcleantime && cleanlap == false) {
				notcleantime = lastlap;

			}
			// The next lap is measured from this moment.
			lastFLTime = fullTime;
		}
	

			if (timertt == true) {
				// Each frame adds whole milliseconds and drops the fraction, so 83456 ms shows as
				// 1:23.45.
				totalTimett += Mathf.FloorToInt (Time.deltaTime * 1000);
				int minutes = (totalTimett / 60000) % 60;
				int seconds2 = (totalTimett / 1000) % 60;
				int milliSeconds2 = (totalTimett / 10) % 100;
				totaltime.text = string.Format ("{0:0}:{1:00}.{2:00}", minutes, seconds2, milliSeconds2);
		}
	}

	public float GetFinishRaceTime() {
		return finishRaceTime;
	}

	public void SetRaceStart() {
		raceStarted = true;
	}

	void OnTriggerStay(Collider other) {

		if (other.GetComponent<Collider>().tag == "Sector1" && raceStarted == true) {
			sector1 = true;
			sector3 = false;
		}

		if (other.GetComponent<Collider>().tag == "Sector2" && raceStarted == true) {
			checkpoint = true;
			lapcomplete = false;
			sector2 = true;
		}

		if (other.GetComponent<Collider>().tag == "Sector3" && raceStarted == true) {
			sector3 = true;
		}

		if (other.GetComponent<Collider>().tag == "finishline") {
			raceStarted = true;

	}
		// A lap completes only after Sector1, Sector2 and Sector3 have all been touched since the
		// last finish; because Sector1 clears sector3, Sector3 must come after Sector1.
		if (other.GetComponent<Collider>().tag == "finishline" && sector1 == true && sector2 == true && sector3 == true) {
			lapcomplete = true;
			sector1 = false;
			sector2 = false;
			sector3 = false;

	}

	}

	void OnCollisionEnter(Collision otherCollider){
		// Because && binds tighter than ||, a wall always spoils the lap, but an AICar does so
		// only when lapTime is over 1 second.
		if (otherCollider.transform.gameObject.tag == "Wall" || otherCollider.transform.gameObject.tag == "WallStraight" || otherCollider.transform.gameObject.tag == "AICar" && lapTime > 1f) {
	
			cleanlap = false;
	}
	}

}
