/*
 * Sets up the player's car at the start of a race from saved preferences. It picks the roof set
 * for the saved car type, shows a championship or grade roof, and places the car on a grade start
 * mark. It also sets the release time on the player's releasecars component. Start does this in
 * one pass, then RaceNumber runs 0.2 s later, marks final races and clears some saved championship
 * flags. On a final, FormGrid then moves every tagged car onto the numbered grid marks, which
 * replaces Start's placement. Splitscreen marks, when enabled, override Start's own placement
 * last.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class CarstatsAndGrade : MonoBehaviour {
	
	/// <summary>
	/// Taken from player in Start; RaceNumber writes to it as well, but only after its 0.2 s wait,
	/// by which time Start has assigned it.
	/// </summary>
	private releasecars releasecars;
	
	/// <summary>
	/// Chooses which roof set the roof code toggles: the plain-named fields when true, the
	/// s-prefixed fields when false.
	/// </summary>
	public bool mondeo;
	
	public int racesstartedcareer;
	
	/// <summary>
	/// Career points divided by career races, computed only when loons is set.
	/// </summary>
	public float averagescore;
	
	public int playerchampionshipscore;
	
	/// <summary>
	/// Only gates the average score computation in Start.
	/// </summary>
	public bool loons;
	public Transform white;
	public Transform yellow;
	public Transform blue;
	public Transform red;
	public Transform superstar;
	
	public Transform splitscreen;
	
	public bool splitscreenbool;
	
	public Transform splitscreen2;
	
	public bool splitscreenbool2;

	/// <summary>
	/// Grid marks used by setTransformForCar: a saved championship position n puts a car on pn, for
	/// n from 1 to 16.
	/// </summary>
	public Transform p1;
	public Transform p2;
	public Transform p3;
	public Transform p4;
	public Transform p5;
	public Transform p6;
	public Transform p7;
	public Transform p8;
	public Transform p9;
	public Transform p10;
	public Transform p11;
	public Transform p12;
	public Transform p13;
	public Transform p14;
	public Transform p15;
	public Transform p16;

	public Transform playercar;

	/// <summary>
	/// Start reads this before RaceNumber can set it, so in Start it holds only its inspector
	/// value; when it is true, Start still sets roofs and release times but does not move the car.
	/// </summary>
	public bool championshiprace;

	public GameObject whiteroof;
	public GameObject yellowroof;
	public GameObject blueroof;
	public GameObject redroof;
	public GameObject superroof;

	public GameObject britishroof;
	public GameObject scottishroof;
	public GameObject goldroof;
	public GameObject orcroof;
	public GameObject irishroof;
	public GameObject nationalroof;

	public GameObject swhiteroof;
	public GameObject syellowroof;
	public GameObject sblueroof;
	public GameObject sredroof;
	public GameObject ssuperroof;
	
	public GameObject sbritishroof;
	public GameObject sscottishroof;
	public GameObject sgoldroof;
	public GameObject sorcroof;
	public GameObject sirishroof;
	public GameObject snationalroof;

	public float releasecar;

	public GameObject player;

	public int cartype;

	public float currentpointsl;

	public float level;

	public int champposition;
	
	public int championshipnumber;

	public int racenumber;
	
	public int p323;
	public int p698;	
	public int p6sw;	
	public int p499;	
	public int p128;
	public int p626;
	public int p811;
	public int p715;
	public int p591;
	public int p220;	
	public int p399;	
	public int p301;	
	public int p538;	
	public int p391;	
	public int p331;
	public int p616;

	public int gridposition;

	/// <summary>
	/// 0 means no championship roof; 1 to 6 select british, scottish, gold, ORC, irish and national
	/// in that order, each falling back to the superstar roof when its matching flag is 0.
	/// </summary>
	public int championroof;
	/// <summary>
	/// Set when any saved championship flag is positive; it keeps grade roofs off and routes the
	/// player into the superstar start branch.
	/// </summary>
	public bool champion;
	public int scottishp;
	public int irishp;
	public int britishp;
	public int nationalp;
	public int orcp;
	public int goldp;

	
	public bool rw = true;
	public bool added = true;
	// Use this for initialization
	void Start () {
		
		// These flags are read before RaceNumber resets some of them, so this scene still uses the
		// values saved before that reset.
		scottishp = PlayerPrefs.GetInt ("currentscottish", 0);
		irishp = PlayerPrefs.GetInt ("currentirish", 0);
		britishp = PlayerPrefs.GetInt ("currentbritish", 0);
		nationalp = PlayerPrefs.GetInt ("currentnational", 0);
		orcp = PlayerPrefs.GetInt ("currentorc", 0);
		goldp = PlayerPrefs.GetInt ("currentworld", 0);
	
		// Defaults to 0, the garage's default livery, so with no saved car type the "mondeoroof"
		// set is used.
		cartype = PlayerPrefs.GetInt ("cartype", 0);
		
		// Read here and again in RaceNumber after 0.2 s; this first read does not cover
		// championship 11.
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		
		if (championshipnumber == 7) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon7", 0);
		}
		
		if (championshipnumber == 8) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon8", 0);
		}
		
		if (championshipnumber == 9) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon9", 0);
		}
		
		if (championshipnumber == 10) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon10", 0);
		}
		
		if (championshipnumber == 6) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon6", 0);
		}
		
		// Each of cartype 0 and 1 sets mondeo explicitly; any other value leaves mondeo at its
		// inspector value, and neither roof set is looked up below.
		if (cartype == 0){
			mondeo = true;
		}
		
		if (cartype == 1){
			mondeo = false;
		}
		
		// Only the set for the current car type is looked up, by full hierarchy path;
		// GameObject.Find returns null for a path that is missing or inactive.
		if (cartype == 0){
			whiteroof = GameObject.Find ("/playerloon/Loon/mondeoroofwhite");
			yellowroof = GameObject.Find ("/playerloon/Loon/mondeoroofyellow");
			blueroof = GameObject.Find ("/playerloon/Loon/mondeoroofblue");
			redroof = GameObject.Find ("/playerloon/Loon/mondeoroofred");
			superroof = GameObject.Find ("/playerloon/Loon/mondeoroofsuper");

			britishroof = GameObject.Find ("/playerloon/Loon/mondeoroofbritish");
			scottishroof = GameObject.Find ("/playerloon/Loon/mondeoroofscottish");
			goldroof = GameObject.Find ("/playerloon/Loon/mondeoroofgold");
			orcroof = GameObject.Find ("/playerloon/Loon/mondeoroofORC");
			irishroof = GameObject.Find ("/playerloon/Loon/mondeoroofirish");
			nationalroof = GameObject.Find ("/playerloon/Loon/mondeoroofNational");
		}
		
		if (cartype == 1){
			swhiteroof = GameObject.Find ("/playerloon/LoonSap (1)/whitesap");
			syellowroof = GameObject.Find ("/playerloon/LoonSap (1)/yellowsap");
			sblueroof = GameObject.Find ("/playerloon/LoonSap (1)/bluesap");
			sredroof = GameObject.Find ("/playerloon/LoonSap (1)/redsap");
			ssuperroof = GameObject.Find ("/playerloon/LoonSap (1)/superstar");

			sbritishroof = GameObject.Find ("/playerloon/LoonSap (1)/british");
			sscottishroof = GameObject.Find ("/playerloon/LoonSap (1)/scottish");
			sgoldroof = GameObject.Find ("/playerloon/LoonSap (1)/gold");
			sorcroof = GameObject.Find ("/playerloon/LoonSap (1)/ORC");
			sirishroof = GameObject.Find ("/playerloon/LoonSap (1)/irish");
			snationalroof = GameObject.Find ("/playerloon/LoonSap (1)/National");
		}

		// Example: currentorc 1 and every other flag 0 gives a sum of 1, so champion becomes true.
		if (scottishp + irishp + britishp + orcp + nationalp + goldp > 0) {
						champion = true;
				}

		championroof = PlayerPrefs.GetInt("championroof", 0);
		
		// Hides all five grade roofs so that at most one championship or superstar roof is shown
		// by the pairs below.
		if (championroof > 0){
			if (cartype == 0){
				whiteroof.SetActive(false);
				yellowroof.SetActive(false);
				blueroof.SetActive(false);
				redroof.SetActive(false);
				superroof.SetActive(false);
			}
			if (cartype == 1){
				swhiteroof.SetActive(false);
				syellowroof.SetActive(false);
				sblueroof.SetActive(false);
				sredroof.SetActive(false);
				ssuperroof.SetActive(false);
			}
		}

		// Each pair shows the championship roof when its flag is exactly 1 and the superstar roof
		// when it is 0; a flag of 2 or more matches neither branch, so no roof is shown.
		if (championroof == 1 && britishp == 1) {
		
				if (mondeo){
					britishroof.SetActive(true);
				}
				if (!mondeo){
					sbritishroof.SetActive(true);
				}		
		}

		// Example: championroof 1 with currentbritish 0 shows the superstar roof for the current
		// car type.
		if (championroof == 1 && britishp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}

		if (championroof == 2 && scottishp == 1) {
						if (mondeo) {
								scottishroof.SetActive (true);
						}
						if (!mondeo) {
								sscottishroof.SetActive (true);
						}
				}

		if (championroof == 2 && scottishp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}

		// goldp comes from the "currentworld" key.
		if (championroof == 3 && goldp == 1) {
						if (mondeo) {
								goldroof.SetActive (true);
						}
						if (!mondeo) {
								sgoldroof.SetActive (true);
						}
				}

		if (championroof == 3 && goldp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}

		if (championroof == 4 && orcp == 1) {
						if (mondeo) {
								orcroof.SetActive (true);
						}
						if (!mondeo) {
								sorcroof.SetActive (true);
						}
				}

		if (championroof == 4 && orcp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}

		if (championroof == 5 && irishp == 1) {
						if (mondeo) {
								irishroof.SetActive (true);
						}
						if (!mondeo) {
								sirishroof.SetActive (true);
						}
				}

		if (championroof == 5 && irishp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}

		if (championroof == 6 && nationalp == 1) {
						if (mondeo) {
								nationalroof.SetActive (true);
						}
						if (!mondeo) {
								snationalroof.SetActive (true);
						}
				}

		if (championroof == 6 && nationalp == 0) {
						if (mondeo) {
								superroof.SetActive (true);
						} else {
								ssuperroof.SetActive (true);
						}
				}


		// The coroutine waits 0.2 s before doing anything, so everything Start sets further down,
		// including releasecars, is in place when it runs.
		StartCoroutine(RaceNumber());

		// champposition below falls back to 7 when nothing is saved for the listed championship;
		// for a championship number not listed, it keeps its previous value.
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		
		level = PlayerPrefs.GetFloat ("level", 0);
		
		if (championshipnumber == 1) {
			champposition = PlayerPrefs.GetInt ("ChampPos1", 7);
		}
		if (championshipnumber == 2) {
			champposition = PlayerPrefs.GetInt ("ChampPos2", 7);
		}
		if (championshipnumber == 3) {
			champposition = PlayerPrefs.GetInt ("ChampPos3", 7);
		}
		if (championshipnumber == 4) {
			champposition = PlayerPrefs.GetInt ("ChampPos4", 7);
		}
		if (championshipnumber == 5) {
			champposition = PlayerPrefs.GetInt ("ChampPos5", 7);
		}

		if (championshipnumber == 6) {
			champposition = PlayerPrefs.GetInt ("ChampPos6", 7);
		}

		if (championshipnumber == 7) {
			champposition = PlayerPrefs.GetInt ("ChampPos7", 7);
		}
		if (championshipnumber == 8) {
			champposition = PlayerPrefs.GetInt ("ChampPos8", 7);
		}
		if (championshipnumber == 9) {
			champposition = PlayerPrefs.GetInt ("ChampPos9", 7);
		}

		if (championshipnumber == 10) {
			champposition = PlayerPrefs.GetInt ("ChampPos10", 7);
		}

		if (championshipnumber == 11) {
			champposition = PlayerPrefs.GetInt ("ChampPos11", 7);
		}

		if (championshipnumber == 12) {
			champposition = PlayerPrefs.GetInt ("ChampPos12", 7);
		}

		if (championshipnumber == 323) {
			champposition = PlayerPrefs.GetInt ("ChampPos323", 7);
		}
		
		// The start-position branches below write the player's release time whatever loons is.
		releasecars = player.GetComponent<releasecars>();
		
		currentpointsl = PlayerPrefs.GetFloat("totalloonscore", 0);
		
		racesstartedcareer = PlayerPrefs.GetInt ("racenumberlooncareer", 0);
		
		// Float division, so 200 points over 8 races gives 25; with 0 career races it gives
		// infinity or NaN instead of throwing.
		if (loons){
			averagescore = currentpointsl / racesstartedcareer;
		}
		
		// && binds tighter than ||, so this reads as champposition < 4 OR (champion and
		// championship 1 to 19); a position below 4 therefore qualifies for any championship
		// number, including 0 and 323.
		if (champposition < 4 || champion && championshipnumber >0 && championshipnumber <20) {
			if (!championshiprace) {
				playercar.transform.position = superstar.transform.position;
				releasecars.release = 8f;
			}
			// A champion gets no grade roof here, on either car type; the release time is still
			// set to 8.
			if (mondeo && !champion) {
					superroof.SetActive (true);
				} else {
				if (!champion){
						ssuperroof.SetActive (true);
				}
						releasecars.release = 8f;
				}
		}

		// Bands for championships 1 to 19, non-champions only: below 4 superstar, 4 to 6 red, 7 to
		// 9 blue, 10 to 13 yellow, 14 and up white, with release times 8, 8, 7, 6 and 5. Example:
		// champposition 8 puts the car on blue with release 7.
		if (champposition > 3 && champposition < 7 && !champion && championshipnumber >0 && championshipnumber <20) {
			if (!championshiprace) {
				playercar.transform.position = red.transform.position;
				releasecars.release = 8f;
			}
			// The non-mondeo branch sets the release time again, so for that car type it applies
			// even when championshiprace is true; for mondeo it is set only together with the
			// move.
			if (mondeo){
				redroof.SetActive (true);
			}else{
				sredroof.SetActive (true);
				releasecars.release = 8f;
			}
		}

		if (champposition > 6 && champposition < 10 && !champion && championshipnumber >0 && championshipnumber <20) {
			if (!championshiprace) {
				playercar.transform.position = blue.transform.position;
				releasecars.release = 7f;
			}
			if (mondeo){
				blueroof.SetActive (true);
			}else{
				sblueroof.SetActive (true);
				releasecars.release = 7f;
			}
		}

		if (champposition > 9 && champposition <=13 && !champion && championshipnumber >0 && championshipnumber <20) {
			if (!championshiprace) {
				playercar.transform.position = yellow.transform.position;
				releasecars.release = 6f;
			}
			if (mondeo){
				yellowroof.SetActive (true);
			}else{
				syellowroof.SetActive (true);
				releasecars.release = 6f;
			}
		}

		if (champposition > 13 && !champion && championshipnumber >0 && championshipnumber <20) {
			if (!championshiprace) {
				playercar.transform.position = white.transform.position;
				releasecars.release = 5f;
			}
			if (mondeo){
				whiteroof.SetActive (true);
			}else{
			swhiteroof.SetActive (true);
			releasecars.release = 5f;
			}
		}
		
		// Championship 323 uses wider bands: below 8 superstar, 8 to 13 red, 14 to 19 blue, 20 to
		// 26 yellow, 27 and up white. These checks do not test champion, so a champion in 323
		// still gets a grade roof from the red band down.
		if (champposition < 8 && championshipnumber == 323) {
			if (!championshiprace) {
				playercar.transform.position = superstar.transform.position;
				releasecars.release = 8f;
			}
			if (mondeo && !champion) {
				superroof.SetActive (true);
			} else {
				if (!champion){
					ssuperroof.SetActive (true);
				}
				releasecars.release = 8f;
			}
		}
		
		if (champposition > 7 && champposition < 14 && championshipnumber == 323) {
			if (!championshiprace) {
				playercar.transform.position = red.transform.position;
				releasecars.release = 8f;
			}
			if (mondeo){
			redroof.SetActive (true);
			}else{
				sredroof.SetActive (true);
				releasecars.release = 8f;
			}
		}
		
		if (champposition > 13 && champposition < 20 && championshipnumber == 323) {
			if (!championshiprace) {
				playercar.transform.position = blue.transform.position;
				releasecars.release = 7f;
			}
			if (mondeo){
			blueroof.SetActive (true);
			}else{
				sblueroof.SetActive (true);
				releasecars.release = 7f;
			}
		}
		
		if (champposition > 19 && champposition <= 26 && championshipnumber == 323) {
			if (!championshiprace) {
				playercar.transform.position = yellow.transform.position;
				releasecars.release = 6f;
			}
			if (mondeo){
			yellowroof.SetActive (true);
			}else{
				syellowroof.SetActive (true);
				releasecars.release = 6f;
			}
		}
		
		if (champposition > 26 && championshipnumber == 323) {
			if (!championshiprace) {
				playercar.transform.position = white.transform.position;
				releasecars.release = 5f;
			}
			if (mondeo){
			whiteroof.SetActive (true);
			}else{
			swhiteroof.SetActive (true);
			releasecars.release = 5f;
			}
		}
		
		// Runs after every grade branch so that a splitscreen mark wins; if both flags are set,
		// the second mark is the one that stays.
		if (splitscreenbool) {
			playercar.transform.position = splitscreen.transform.position;
		}
		
		if (splitscreenbool2) {
			playercar.transform.position = splitscreen2.transform.position;
		}
	}
	
	/// <summary>
	/// Runs once, 0.2 s after Start; it rereads the race number, now including championship 11, and
	/// then decides whether this is a final.
	/// </summary>
	IEnumerator RaceNumber() {
		yield return new WaitForSeconds(0.2f);

		if (championshipnumber == 7) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon7", 0);
		}

		if (championshipnumber == 8) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon8", 0);
		}

		if (championshipnumber == 9) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon9", 0);
		}

		if (championshipnumber == 10) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon10", 0);
		}

		if (championshipnumber == 6) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon6", 0);
		}

		if (championshipnumber == 11) {
			racenumber = PlayerPrefs.GetInt ("racenumberloon11", 0);
		}

		// A final is race 4 for championships 7, 8 and 10, race 1 for 9 and 11, and race 13 for 6.
		if (championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10) {
			if (racenumber == 4) {
				championshiprace = true;
				// On a final, the player's release time becomes 8 whatever grade Start applied.
				releasecars.release = 8f;
			}
		}

		if (championshipnumber == 9 || championshipnumber == 11) {
			if (racenumber == 1) {
				championshiprace = true;
				releasecars.release = 8f;
			}
		}

		if (championshipnumber == 6 && racenumber == 13) {
			championshiprace = true;
			releasecars.release = 8f;
		}

		// Clears saved championship flags on their final races, with the national flag cleared one
		// race earlier, at race 12; Start has already read the old values, so the cleared flags
		// affect only later loads.
		if (championshipnumber == 6 && racenumber == 12) {
			PlayerPrefs.SetInt("currentnational", 0);
		}
		if (championshipnumber == 6 && racenumber == 13) {
			PlayerPrefs.SetInt("currentworld", 0);
		}

		if (championshipnumber == 7 && racenumber == 4) {
			PlayerPrefs.SetInt("currentorc", 0);
		}

		if (championshipnumber == 8 && racenumber == 4) {
			PlayerPrefs.SetInt("currentbritish", 0);
		}

		if (championshipnumber == 9 && racenumber == 1) {
			PlayerPrefs.SetInt("currentscottish", 0);
		}

		if (championshipnumber == 10 && racenumber == 4) {
			PlayerPrefs.SetInt("currentirish", 0);
		}

		// Only finals re-form the grid; any other race keeps Start's grade placement.
		if (championshiprace){
		FormGrid ();
				}
	}

	/// <summary>
	/// Looks up each car's saved position under
	/// "ChampionshipPosition-&lt;championship&gt;-&lt;object name&gt;", so car object names must
	/// match the names the positions were saved under. GetInt with no default returns 0 for a
	/// missing key, which setTransformForCar logs and ignores.
	/// </summary>
	private void FormGrid(){
		string s = "ChampionshipPosition-" + PlayerPrefs.GetInt("championshipnumber") + "-";

		var playerCar = GameObject.FindGameObjectWithTag("Player");
		var position = PlayerPrefs.GetInt(s + playerCar.name);

		setTransformForCar(playerCar, position);

		// Ordering by each car's index under its parent makes the processing order follow the
		// hierarchy instead of the order in which the tag search returns the cars.
		var aiCars = GameObject.FindGameObjectsWithTag("AICar").OrderBy(g => g.transform.GetSiblingIndex());
		foreach (var aicar in aiCars) {
			position = PlayerPrefs.GetInt(s + aicar.name);

			setTransformForCar(aicar, position);
					}
			}

	/// <summary>
	/// Maps a position from 1 to 16 onto mark p1 to p16; for example, position 5 goes to p5. Any
	/// other value, such as 0 or 17, logs an error and leaves the car where it is. Two cars with
	/// the same saved position end up on the same mark.
	/// </summary>
	private void setTransformForCar(GameObject car, int position){
				switch (position) {
				case 1:
					car.transform.position = p1.transform.position;
					break;
				case 2:
					car.transform.position = p2.transform.position;
					break;
				case 3:
					car.transform.position = p3.transform.position;
					break;
				case 4:
					car.transform.position = p4.transform.position;
					break;
				case 5:
					car.transform.position = p5.transform.position;
					break;
				case 6:
					car.transform.position = p6.transform.position;
					break;
				case 7:
					car.transform.position = p7.transform.position;
					break;
				case 8:
					car.transform.position = p8.transform.position;
					break;
				case 9:
					car.transform.position = p9.transform.position;
					break;
				case 10:
					car.transform.position = p10.transform.position;
					break;
				case 11:
					car.transform.position = p11.transform.position;
					break;
				case 12:
					car.transform.position = p12.transform.position;
					break;
				case 13:
					car.transform.position = p13.transform.position;
					break;
				case 14:
					car.transform.position = p14.transform.position;
					break;
				case 15:
					car.transform.position = p15.transform.position;
					break;
				case 16:
					car.transform.position = p16.transform.position;
					break;
				default:
					Debug.Log ("Error With Transform ...");
					break;
					}
		}
}
