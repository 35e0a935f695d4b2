/*
 * Runs one of three start countdowns, chosen by gradedstart, allgo or allgofireworks, by adding
 * frame time to timeLeft and showing the text for the highest threshold reached. Each frame every
 * passed threshold is reapplied in rising order, so the last one reached wins. The graded start
 * counts 5 to 1 and then releases colour groups one second apart. The other two count 5 to 1, show
 * Go! and clear at 5.5 seconds, and the fireworks version also shows fireworks. With more than one
 * flag true, frame time is added once per flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class startprocedure : MonoBehaviour
{
	public Text timescreen;       
	private AudioSource audio;
	public GameObject bleep;	
	public GameObject fireworks;

	/// <summary>
	/// Seconds since the countdown began; all three modes share it, and it is never reset here.
	/// </summary>
	public float timeLeft;
	public bool allgo;
	public bool allgofireworks;
	public bool gradedstart = true;
	
	void Start ()
	{
		audio = GetComponent<AudioSource> ();
	}

	void Update()
	{
		// The thresholds run in rising order with no else, so later ones overwrite earlier text;
		// at 6.3 seconds the text ends as Yellows Go!.
		if (gradedstart == true) {
			timeLeft += Time.deltaTime;
			
			if (timeLeft >= 0.0f) {
				timescreen.color = Color.green;
				timescreen.text = "5";
				bleep.SetActive (true);
			}
			if (timeLeft >= 1.0f) {
				timescreen.text = "4";
				bleep.SetActive (true);
			}
			if (timeLeft >= 2.0f) {
				timescreen.text = "3";
				bleep.SetActive (true);
			}
			if (timeLeft >= 3.0f) {
				timescreen.text = "2";
				bleep.SetActive (true);
			}
			if (timeLeft >= 4.0f) {
				timescreen.text = "1";
				bleep.SetActive (true);
			}
			if (timeLeft >= 5.0f) {
				timescreen.color = Color.white;
				timescreen.text = "Whites Go!";
				bleep.SetActive (true);
			}
			if (timeLeft >= 6.0f) {
				timescreen.color = Color.yellow;
				timescreen.text = "Yellows Go!";
				bleep.SetActive (true);
			}
			if (timeLeft >= 7.0f) {
				timescreen.color = Color.blue;
				timescreen.text = "Blues Go!";
				bleep.SetActive (true);
			}
			if (timeLeft >= 8.0f) {
				timescreen.color = Color.red;
				timescreen.text = "Reds Go!";
				bleep.SetActive (true);
			}
			if (timeLeft >= 9.0f) {
				timescreen.color = Color.red;
				timescreen.text = "Superstars Go!";
				bleep.SetActive (true);
			}
			// From 9.5 seconds the text is blank and the bleep is off, and that state is reapplied
			// each frame.
			if (timeLeft >= 9.5f) {
				timescreen.text = string.Empty;
				bleep.SetActive (false);
			}
		}
		if (allgo == true) {
			timeLeft += Time.deltaTime;
			
			if (timeLeft >= 0.0f) {
				timescreen.color = Color.green;
				timescreen.text = "5";
				bleep.SetActive (true);
			}
			if (timeLeft >= 1.0f) {
				timescreen.text = "4";
				bleep.SetActive (true);
			}
			if (timeLeft >= 2.0f) {
				timescreen.text = "3";
				bleep.SetActive (true);
			}
			if (timeLeft >= 3.0f) {
				timescreen.text = "2";
				bleep.SetActive (true);
			}
			if (timeLeft >= 4.0f) {
				timescreen.text = "1";
				bleep.SetActive (true);
			}
			if (timeLeft >= 5.0f) {
				timescreen.color = Color.white;
				timescreen.text = "Go!";
				bleep.SetActive (true);
			}
		
			if (timeLeft >= 5.5f) {
				timescreen.text = string.Empty;
				bleep.SetActive (false);
			}

		}
		if (allgofireworks == true) {
			timeLeft += Time.deltaTime;
			
			if (timeLeft >= 0.0f) {
				timescreen.color = Color.green;
				timescreen.text = "5";
				bleep.SetActive (true);
				fireworks.SetActive(true);
			}
			if (timeLeft >= 1.0f) {
				timescreen.text = "4";
				bleep.SetActive (true);
				fireworks.SetActive(true);

			}
			if (timeLeft >= 2.0f) {
				timescreen.text = "3";
				bleep.SetActive (true);
				fireworks.SetActive(true);
			}
			if (timeLeft >= 3.0f) {
				timescreen.text = "2";
				bleep.SetActive (true);
				fireworks.SetActive(true);

			}
			if (timeLeft >= 4.0f) {
				timescreen.text = "1";
				bleep.SetActive (true);
				fireworks.SetActive(true);

			}
			if (timeLeft >= 5.0f) {
				timescreen.color = Color.white;
				timescreen.text = "Go!";
				bleep.SetActive (true);
				fireworks.SetActive(true);

			}
			
			if (timeLeft >= 5.5f) {
				timescreen.text = string.Empty;
				bleep.SetActive (false);
				fireworks.SetActive(false);

			}
			
		}
	}
}
