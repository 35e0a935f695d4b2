/*
 * Tracks race order at a trigger line and turns the finishing order into stored championship
 * points and win statistics. Each Player or AICar that enters the trigger is added to the list for
 * its floored lap, so a car's index in that list is its place on that lap. Awake loads saved
 * counters and may zero every car's points. Start loads each car's saved points into
 * scoresDictionary and creates the lap lists, so it must run before any car crosses. When a car's
 * lap equals totallaps, its points are written to PlayerPrefs, and the player's own finish also
 * updates streak and win counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class positions1 : MonoBehaviour {

	// The current position of the player.
    public Text p1position;
	/// <summary>
	/// Set to the player's place when the player's lap reaches totallaps; unlike p1position,
	/// resetback never hides it.
	/// </summary>
	public Text p1positioneor; 
	public Text raceovermessage;                        
    public float playerlap;
    /// <summary>
    /// The lap value at which a car counts as finished, compared for exact equality with the lap
    /// counters; it is shortened when the player is wrecked.
    /// </summary>
    public float totallaps;
    /// <summary>
    /// The AI lap value from which the ahead-of-player bleep plays, when bleeper is on.
    /// </summary>
    public float togo3;
    public float reset;
    public float positionP1;
    /// <summary>
    /// Counts finishers, AI and player alike, so after the player's own increment it holds the
    /// player's finishing place; 1 means a win.
    /// </summary>
    public float changeposition = 0;

    //List of Al Cars.
    private LapCounter LapCounter;
    private LapCounterAI LapCounterAI;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject car6;
    public GameObject car7;
    public GameObject car8;
    public GameObject car9;
    public GameObject car10;
    public GameObject car11;
    public GameObject car12;
    public GameObject car13;
    public GameObject car14;
    public GameObject car15;
	public GameObject player;
	/// <summary>
	/// Each car's points at the start of the race, keyed by GameObject name; finishing points are
	/// added to these values, not to the live PlayerPrefs value.
	/// </summary>
	public Dictionary<string, int> scoresDictionary = new Dictionary<string, int>();
	/// <summary>
	/// Cars whose points have already been written, so a second crossing at totallaps adds nothing.
	/// </summary>
	public List<GameObject> carHasFinished = new List<GameObject>();
	public List<GameObject> carHasNOTFinished = new List<GameObject>();
	/// <summary>
	/// The index is the floored lap number, and each list holds cars in the order they entered the
	/// trigger on that lap, so lap numbers must stay below 50.
	/// </summary>
	private List<GameObject>[] positionList = new List<GameObject>[50];
    public bool racefinished;
    public bool won;              // If the player has won the race.

    public AudioSource playbleep;
    public AudioSource playbleep2nd;
    public bool bleeper;
	public GameObject careermessage;
	public bool loons;
	public bool first;
	public bool added = true;
	/// <summary>
	/// One-shot guards: each is cleared after its counter is bumped, so repeated finish triggers
	/// count once per race.
	/// </summary>
	public bool addwin = true;
	public bool addwinat = true;
	public bool addwinstreak = true;
	/// <summary>
	/// Prefix of every points key: "ChampionshipPoints-", then the stored championship number, then
	/// "-"; a car's key appends its name, e.g. "ChampionshipPoints-8-" plus the name.
	/// </summary>
	string championshipPointsBase;

	public bool wrecked;
	public bool clearChampionshipPoints;
	public int newchamp;
	public int totalpointsl;
	public int currentpointsl;
	public int championshipnumber;
	public float totalloonpoints;
	public float level;
	public int loonwin;
	public int testab;
	public int briwin;
	public int natwin;
	public int wfwin;
	public int racenumber;
	public int finalnumber;
	/// <summary>
	/// Set once the wreck shortening of totallaps has been applied, so it applies only once.
	/// </summary>
	public bool stopped;
	/// <summary>
	/// When true, finishing points replace the stored total instead of being added to it.
	/// </summary>
	public bool final;
	public bool finalrace;
	public int streakwin;
	public int streakwinrecord;
	public int streakloose;
	public int streaklooserecord;
	public int winning;
	public int resetpoints;

	void Awake ()
    {
		// These counters persist across scenes in PlayerPrefs, and each default of 0 covers a
		// first run.
		winning = PlayerPrefs.GetInt ("winning", 0);
		streakwin = PlayerPrefs.GetInt ("streakwin", 0);
		streakwinrecord = PlayerPrefs.GetInt ("streakwinrecord", 0);
		streakloose = PlayerPrefs.GetInt ("streakloose", 0);
		streaklooserecord = PlayerPrefs.GetInt ("streaklooserecord", 0);
		finalnumber = PlayerPrefs.GetInt ("final", 0);
		briwin = PlayerPrefs.GetInt ("briwin", 0);
		natwin = PlayerPrefs.GetInt ("natwin", 0);
		wfwin = PlayerPrefs.GetInt ("wfwin", 0);
		loonwin = PlayerPrefs.GetInt ("loonwin", 0);
		newchamp = PlayerPrefs.GetInt ("startnew", 0);
		totalloonpoints = PlayerPrefs.GetFloat ("totalloonscore", 0);
		resetpoints = PlayerPrefs.GetInt ("reset", 0);

		// winning holds the last counted result: a stored loss clears the win streak and a stored
		// win clears the losing streak.
		if (winning == 0) {
			streakwin = 0;
		}    
		if (winning == 1) {
			streakloose = 0;
		}
		// A stored startnew of 1 zeroes the saved points of the player and of every AICar in the
		// current championship.
		if (newchamp == 1) {
			clearChampionshipPoints = true;
		} else {
			clearChampionshipPoints = false;
		}
		if (clearChampionshipPoints) {

			string theKey;
			string playerName = GameObject.FindGameObjectWithTag ("Player").name;
			// Reads the stored championship number directly, because the championshipnumber field
			// is only loaded later, in Start.
			championshipPointsBase = ("ChampionshipPoints-" + PlayerPrefs.GetInt ("championshipnumber")+"-");
			theKey = (championshipPointsBase + playerName);
			PlayerPrefs.SetInt (theKey, 0);
			
			foreach (GameObject aCar in GameObject.FindGameObjectsWithTag ("AICar").OrderBy(g => g.transform.GetSiblingIndex())) {
				playerName = aCar.name;
				theKey = (championshipPointsBase + playerName);
				PlayerPrefs.SetInt (theKey, 0);
			}

		}
    }

    void Start ()
    {
		level = PlayerPrefs.GetFloat ("level", 0);
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		// Championship 0 never carries points over: every car's stored points are zeroed each time
		// the scene starts.
		if (championshipnumber == 0) {
			ResetPointsForThisCar ();
		}
		// Championship 323 zeroes points only when the stored reset flag is 1, then clears the
		// flag so later races keep their totals.
		if (championshipnumber == 323 && resetpoints == 1) {
			ResetPointsForThisCar ();
			PlayerPrefs.SetInt ("reset", 0);
		}
		string playerName = GameObject.FindGameObjectWithTag ("Player").name;
		championshipPointsBase = ("ChampionshipPoints-" + PlayerPrefs.GetInt ("championshipnumber")+"-");
		// Dictionary.Add throws on a duplicate key, so the player and every AICar need distinct
		// names; a missing PlayerPrefs key reads as 0.
		scoresDictionary.Add (playerName, PlayerPrefs.GetInt (championshipPointsBase + playerName));
		foreach (GameObject aCar in GameObject.FindGameObjectsWithTag ("AICar").OrderBy(g => g.transform.GetSiblingIndex())) {
			playerName = aCar.name;
			scoresDictionary.Add(playerName, PlayerPrefs.GetInt (championshipPointsBase + playerName));
		}
		// A stored bleeper setting of 2 turns the bleeps off; any other stored value, or the
		// default of 1, turns them on.
		if (PlayerPrefs.GetFloat ("bleeper", 1) != 2) {
			bleeper = true;
		} else {
			bleeper = false;
		}
		// The lap lists are created here, after Awake, and OnTriggerEnter indexes them directly.
		for (int i = 0; i < positionList.Length; i++) {
			positionList [i] = new List<GameObject> ();
		}
    }

    /// <summary>
    /// Each player crossing starts its own copy, and each copy hides the text when its own four
    /// seconds end.
    /// </summary>
    IEnumerator resetback()
    {
        p1position.enabled = true;
        yield return new WaitForSeconds(4);
        p1position.enabled = false;
        if (racefinished == false)
        {
            positionP1 = 0;
        }
    }
	
    /// <summary>
    /// Started once by the player's finish; it hides p1position after twenty seconds but leaves the
    /// Race Over text in place.
    /// </summary>
    IEnumerator endofrace()
    {
        p1position.enabled = true;
        raceovermessage.text = "Race Over";
        yield return new WaitForSeconds(20);
        p1position.enabled = false;

    }

	/// <summary>
	/// Shows the career message one second after the finish; a crossing with a player lap of
	/// exactly 1 hides it again.
	/// </summary>
	IEnumerator message() {
		yield return new WaitForSeconds (1f);
		careermessage.SetActive (true);
	}

    public void Update()
    {
		// finalrace is set in the window below and consumed here on the next frame, zeroing every
		// car's stored points before final scoring.
		if (finalrace) {
			ResetPointsForThisCar ();
			finalrace = false;
		}
		// Between one and two seconds after load, a stored final flag of 1 marks this race as a
		// final, so its points overwrite totals. The stored flag is cleared, but because
		// finalnumber keeps its value, this repeats on each frame of that window.
		if (Time.timeSinceLevelLoad > 1 && Time.timeSinceLevelLoad < 2 && finalnumber == 1) {
			final = true;
			finalrace = true;
			PlayerPrefs.SetInt ("final", 0);
		}
		// During the first second, this reads the race's number within championship 11, 8 or 6;
		// the finish uses it to pick which win counter to bump.
		if (Time.timeSinceLevelLoad < 1) {
			if (championshipnumber == 11) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon11", 0);
			}
			if (championshipnumber == 8) {
				racenumber = PlayerPrefs.GetInt("racenumberloon8", 0);
			}
			if (championshipnumber == 6) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon6", 0);
			}
		}	

		// Copied each frame so OnTriggerEnter can shorten the race once the player is wrecked.
		wrecked = player.GetComponent<CarController>().wrecked;
		Debug.Log ("Race Finished: "+ racefinished );
	}

	private void OnTriggerEnter(Collider collider)
	{

		// If a car enters the line, record it in the order list for its current lap.

		if (collider.tag == "Player" || collider.tag == "AICar") {
			// Flooring puts a fractional lap into a single list; for example, 2.6 goes into
			// positionList[2].
			int currentLap = 0;
			if (collider.tag == "Player")
				currentLap = Mathf.FloorToInt (collider.gameObject.GetComponent<LapCounter>().lap);
			if (collider.tag == "AICar")
				currentLap = Mathf.FloorToInt (collider.gameObject.GetComponent<LapCounterAI>().lap);

			// Once the player is wrecked, the next car to cross on a lap below 13 sets the finish
			// three laps later; a car on lap 5 sets totallaps to 8.
			if (wrecked && currentLap<13 && !stopped) {
				totallaps = currentLap + 3;
				stopped = true;
			}
			// Appending keeps the crossing order, so index 0 is place 1.
			List<GameObject> carList = positionList [currentLap];
			carList.Add (collider.gameObject);
			positionList [currentLap] = carList;

		}

	// If one of the AI cars enters the race ending line in the below if statement.
		
		if (collider.CompareTag ("AICar")) {

			// AIlap keeps its fraction for the exact totallaps checks; AIlaps is the floored lap
			// used to index positionList.
			float AIlap = collider.gameObject.GetComponent<LapCounterAI> ().lap;
			int AIlaps = Mathf.FloorToInt(AIlap);

			// When the AI car completes its last lap, raise the finishing position counter by one,
			// award its points and mark it as finished.

			if (AIlap == totallaps) {
				// changeposition starts at 0, so the first finisher raises it to 1 and the second
				// to 2: it is the place of the latest finisher.
				changeposition++;

				// Points come from this car's index in the final lap's list, not from
				// changeposition.
				updatePointsForThisCar(collider.gameObject,AIlap);
				collider.gameObject.GetComponent<AiCarControllerBangertest> ().finished = true;
			}
	

		
			if (isThePlayerWinning(AIlaps) && isCarInPosition(collider.gameObject, AIlaps, 2))
            {
				// Plays a bleep when the player leads this lap and this AI car is second.
				playbleep2nd.Play ();
			}

			// playerlap is the player's lap at the player's most recent crossing, so this compares
			// against where the player last was.
			if (AIlap > playerlap) {
				// Plays a bleep for the final laps of the race when the AI car is ahead.
				if (AIlap >= togo3 && bleeper == true) {
					playbleep.Play ();
				}
				
				// If the AI car finishes ahead of the player, won is set to true.
				if (AIlap == totallaps) {
					if (AIlaps > playerlap) {
						won = true;
					}
				}
				
			}


		
		}

		// If player collider is entered by car and it is a player playerlap = the car's lap value.
		if (collider.CompareTag ("Player")) {
			// The current lap of the player is equal to the playerlap value
			float playerLap = player.GetComponent<LapCounter> ().lap;
			int thePlayerLap = Mathf.FloorToInt (playerLap);
			// AI crossings compare against this stored value.
			playerlap = playerLap;
			// Show the players position in realtime depending on how many laps you have done and how many laps other have done.
			p1position.text = whatPositionIsThePlayer(thePlayerLap) + string.Empty;
			// Shows the position for 4 seconds, then hides it again.
			// If the race is not finished, positionP1 is reset to 0.
			StartCoroutine (resetback ());

			// Player finish. The statistics below key off changeposition == 1, a win.
			if (playerlap == totallaps) {
				// The player's own increment here gives its place; with two AI cars already
				// finished, it becomes 3.
				racefinished = true;
				changeposition++;
				if (racefinished == true) {
					// first is true only when the player is the first entry in the final lap's
					// list.
					first = isThePlayerWinning(Mathf.FloorToInt(totallaps));
					p1positioneor.text = whatPositionIsThePlayer (thePlayerLap) + string.Empty;
				}
				// NewPoints holds this race's points, 17 minus place, so third place gives 14.
				if (loons == true && championshipnumber == 0) {
					PlayerPrefs.SetFloat ("NewPoints", (17 - changeposition));
				}
				// Championship 323 uses a base of 32, so third place gives 29.
				if (loons == true && championshipnumber == 323) {
					PlayerPrefs.SetFloat ("NewPoints", (32 - changeposition));
				} 
				// For championships 1 to 19, the race points are also added to the totalloonscore
				// value read in Awake.
				if (loons == true && championshipnumber > 0 && championshipnumber < 20) {
					PlayerPrefs.SetFloat ("NewPoints", (17 - changeposition));
					PlayerPrefs.SetFloat ("totalloonscore", totalloonpoints + (17 - changeposition));

					// A win with level above 1 counts once toward loonwin.
					if (level > 1 && addwinat == true && loons == true && changeposition == 1) {
						loonwin++;
						PlayerPrefs.SetInt ("loonwin", loonwin);
						addwinat = false;
					}
				}

				// A win extends the win streak and records a new best when it passes the stored
				// record; winning = 1 tells the next Awake to clear the losing streak.
				if (championshipnumber > 0 && championshipnumber < 20 && changeposition == 1 && addwinstreak == true) {
					streakwin ++;
					PlayerPrefs.SetInt ("streakwin", streakwin);
					if (streakwin > streakwinrecord) {
						PlayerPrefs.SetInt ("streakwinrecord", streakwin);
					}
					PlayerPrefs.SetInt ("winning", 1);
					addwinstreak = false;
				}

				// Any place after first extends the losing streak; the win branch clears
				// addwinstreak first, so at most one of the two branches runs per race.
				if (championshipnumber > 0 && championshipnumber < 20 && addwinstreak == true && changeposition > 1) {
					streakloose ++;
					PlayerPrefs.SetInt ("streakloose", streakloose);
					if (streakloose > streaklooserecord) {
						PlayerPrefs.SetInt ("streaklooserecord", streakloose);
					}
					PlayerPrefs.SetInt ("winning", 0);
					addwinstreak = false;
				}
				// Race 1 of championship 11, race 4 of championship 8 and race 12 of championship
				// 6 each have their own win counter, and addwin guards all three.
				if (championshipnumber == 11 && racenumber == 1 && addwin == true && loons == true && changeposition == 1) {
					wfwin++;
					PlayerPrefs.SetInt ("wfwin", wfwin);
					addwin = false;

				}
				if (championshipnumber == 8 && racenumber == 4 && addwin == true && loons == true && changeposition == 1) {
					briwin++;
					PlayerPrefs.SetInt ("briwin", briwin);
					addwin = false;
				}
				if (loons == true && championshipnumber == 6 && racenumber == 12 && addwin == true && loons == true && changeposition == 1) {
					natwin++;
					PlayerPrefs.SetInt ("natwin", natwin);
					addwin = false;
				}


				// The player's points are awarded the same way as an AI finisher's, and then the
				// car is marked finished.
				updatePointsForThisCar(player,playerlap);
				player.GetComponent<CarController> ().finished = true;

				StartCoroutine (message());
				StartCoroutine (endofrace());

	
			}




			
			// Hides the career message when the player crosses with a lap value of exactly 1.
			if (playerlap == 1) {
				careermessage.SetActive (false);
			}
		}


	}

	/// <summary>
	/// True only when the player entered this lap's trigger before every other car; an empty list
	/// gives false.
	/// </summary>
	private bool isThePlayerWinning(int lapNumber){
			if (positionList[lapNumber].Count > 0) {
				return (positionList [lapNumber] [0] == player);
			}
			return false;
	}

	/// <summary>
	/// position is 1-based, so position 2 reads index 1 of the lap's list.
	/// </summary>
	private bool isCarInPosition(GameObject car, int lapNumber, int position){
			return (positionList [lapNumber] [(position-1)] == car);
	}

	private int whatPositionIsThePlayer(int lapNumber){
		return whatPositionIsThisCar (player, lapNumber);
	}

	/// <summary>
	/// Returns the 1-based order in which carToFind entered the trigger on lapNumber, or -1 with a
	/// warning when it has no entry; the list [A, player, B] gives 2 for the player.
	/// </summary>
	private int whatPositionIsThisCar(GameObject carToFind, int lapNumber){
		List<GameObject> carList = positionList[lapNumber];
		if (!carList.Contains (carToFind)) {
			Debug.LogWarning (System.String.Format ("Car {0} NOT finished this lap which is a PROBLEM!",carToFind.name));
			return -1;
		} else {
			int position = 1;
			foreach (GameObject aCar in carList) {
				if (aCar == carToFind) {
					return position;
				} else {
					position++;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Zeroes the stored points of the player and every AICar for the stored championship number,
	/// refreshing championshipPointsBase along the way.
	/// </summary>
	private void ResetPointsForThisCar () {
		string theKey;
		string playerName = GameObject.FindGameObjectWithTag ("Player").name;
		championshipPointsBase = ("ChampionshipPoints-" + PlayerPrefs.GetInt ("championshipnumber")+"-");
		theKey = (championshipPointsBase + playerName);
		PlayerPrefs.SetInt (theKey, 0);
		
		foreach (GameObject aCar in GameObject.FindGameObjectsWithTag ("AICar").OrderBy(g => g.transform.GetSiblingIndex())) {
			playerName = aCar.name;
			theKey = (championshipPointsBase + playerName);
			PlayerPrefs.SetInt (theKey, 0);
		}
	}

	/// <summary>
	/// Writes a finisher's points only when laps equals totallaps and the car is not yet in
	/// carHasFinished. The amount is a base minus the car's place on that lap: 17 for championships
	/// 0 and 1 to 19, and 32 for 323, where place 1 earns 31. Other championship numbers write
	/// nothing.
	/// </summary>
	private void updatePointsForThisCar(GameObject car, float laps) {
		if (laps == totallaps) {
			if (championshipnumber > 0 && championshipnumber < 20 && !carHasFinished.Contains (car)) {
				carHasFinished.Add (car);
				carHasNOTFinished.Remove (car);
				string thisCarName = car.name;
				int currentPoints = 0;
				// currentPoints is the value loaded in Start and stays 0 for a name the dictionary
				// lacks.
				scoresDictionary.TryGetValue (thisCarName, out currentPoints);
				// A car with no entry on that lap gets position -1, which gives 18 points.
				int pointsToAdd = 17 - whatPositionIsThisCar (car, (int)laps);
				// Outside a final, the race points add to the start-of-race total: 40 stored plus
				// 15 for second place gives 55. In a final they replace the total.
				if (!(final)) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, (currentPoints + pointsToAdd));
					// The last logged value reads a key without the championship number and shows
					// -1 when that key is absent.
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
				if (final) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, pointsToAdd);
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
			}
		
			if (championshipnumber == 323 && !carHasFinished.Contains (car)) {
				carHasFinished.Add (car);
				carHasNOTFinished.Remove (car);

				string thisCarName = car.name;
				int currentPoints = 0;
				scoresDictionary.TryGetValue (thisCarName, out currentPoints);
				int pointsToAdd = 32 - whatPositionIsThisCar (car, (int)laps);
				if (!(final)) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, (currentPoints + pointsToAdd));
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
				if (final) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, pointsToAdd);
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
			} 

			if (championshipnumber == 0 && !carHasFinished.Contains (car)) {
				carHasFinished.Add (car);
				carHasNOTFinished.Remove (car);
				string thisCarName = car.name;
				int currentPoints = 0;
				scoresDictionary.TryGetValue (thisCarName, out currentPoints);
				int pointsToAdd = 17 - whatPositionIsThisCar (car, (int)laps);
				if (!(final)) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, (currentPoints + pointsToAdd));
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
				if (final) {
					PlayerPrefs.SetInt (championshipPointsBase + thisCarName, pointsToAdd);
					Debug.LogWarning (System.String.Format ("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}", (championshipPointsBase + thisCarName), currentPoints, pointsToAdd, (currentPoints + pointsToAdd), PlayerPrefs.GetInt ("ChampionshipPoints-" + thisCarName, -1)));
				}
			}
		}

	}

}
