/*
 * Shows the title of a championship's deciding race on two Text fields during the first three
 * seconds after the scene loads, then clears both and sets running to false. Start reads the
 * championship number once; Update rereads the race number on every frame, but only during the
 * first second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipNamePopUp : MonoBehaviour {

	public Text message;
	public Text messageblk;

	public int championshipnumber;
	public int racenumber;

	public bool running;

	// Use this for initialization
	void Start () {

				running = true;
						championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		
				}

	// Update is called once per frame
	void Update () {

		// Championship 5 has no key here, so racenumber stays 0 for it. The pairs given titles
		// below match the finals that CarstatsAndGrade treats as championship races, except
		// championship 6, which gets no title.
		if (Time.timeSinceLevelLoad < 1f) {
			if (championshipnumber == 1) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon1", 0);			
			}
			if (championshipnumber == 2) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon2", 0);			
			}
			if (championshipnumber == 3) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon3", 0);			
			}
			if (championshipnumber == 4) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon4", 0);			
			}

			if (championshipnumber == 6) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon6", 0);			
				}
			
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

			if (championshipnumber == 11) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon11", 0);			
				}

			if (championshipnumber == 12) {
				racenumber = PlayerPrefs.GetInt ("racenumberloon12", 0);			
				}
		}
			// Between 1 and 3 s the race number is no longer reread, so the last value read
			// decides the title, which is rewritten on every frame until 3 s.
			if (championshipnumber == 8 && racenumber == 4 && Time.timeSinceLevelLoad <3f) {
					message.text = "British Championship Final";
			messageblk.text = "British Championship Final";
				}

		if (championshipnumber == 9 && racenumber == 1 && Time.timeSinceLevelLoad <3f) {
			message.text = "Scottish Championship Race";
			messageblk.text = "Scottish Championship Race";
		}

		if (championshipnumber == 10 && racenumber == 4 && Time.timeSinceLevelLoad <3f) {
			message.text = "Irish Championship";
			messageblk.text = "Irish Championship";
		}

		if (championshipnumber == 11 && racenumber == 1 && Time.timeSinceLevelLoad <3f) {
			message.text = "World Final";
			messageblk.text = "World Final";
		}

		if (championshipnumber == 7 && racenumber == 4 && Time.timeSinceLevelLoad <3f) {
			message.text = "O.R.C Championship Race";
			messageblk.text = "O.R.C Championship Race";
		}

		// At exactly 3 s neither time test holds, so that frame changes nothing; after that, both
		// texts are cleared again on every frame.
		if (Time.timeSinceLevelLoad > 3f) {
						message.text = string.Empty;
						messageblk.text = string.Empty;
						running = false;
				}
	}
}
