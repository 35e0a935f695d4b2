/*
 * Counts championship races at scene start and flags a championship as finished once its last race
 * is reached. The nz flag covers championships 1, 2 and 5 and the NZ flag covers 3, 4, 6, 7 and 8;
 * each bumps its own career counter and the chosen championship's race counter in preferences.
 * Start saves the counts and fills the two text fields; Update compares the count with each
 * championship's race total and sets a Champquit flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceNumberCounter : MonoBehaviour {
	public int racenumber;
	public int racenumbercareer;
	public int racenumbercareernz;
	public int numberofchampionshipraces;
	public Text championshipracetotal;
	public Text championshipraces;

	public int championshipnumber;
	public bool nz;
	public bool NZ;

	public int newchamp;

	public bool test;

	public bool stopracecount;
	

	

	void Start () {
		racenumbercareer = PlayerPrefs.GetInt("racenumberNZcareer", 0);
		racenumbercareernz = PlayerPrefs.GetInt("racenumbernzcareer", 0);


		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);

		// A startnew value of 1 marks the first race of a new championship; it is cleared at once
		// so only this race skips loading the stored count.
		newchamp = PlayerPrefs.GetInt ("startnew", 0);
		if (newchamp == 1) {
			test = true;
			PlayerPrefs.SetInt("startnew", 0);
			}



		// Career counters rise by one on every race start in that series, whether or not the
		// championship is new.
		if (NZ == true && (championshipnumber ==3 || championshipnumber ==4 || championshipnumber == 6 || championshipnumber == 7 || championshipnumber == 8)) {
			racenumbercareer=racenumbercareer+1;
			PlayerPrefs.SetInt ("racenumberNZcareer", racenumbercareer);
		}
		if (nz == true && (championshipnumber ==1 || championshipnumber ==2 || championshipnumber == 5)) {
					racenumbercareernz = racenumbercareernz+1;
			PlayerPrefs.SetInt ("racenumbernzcareer", racenumbercareernz);
		}
		
		if (nz == true && championshipnumber ==1) {
			// For a new championship the saved count is ignored and counting starts from the
			// field's current value, so with the default 0 this race is stored as 1; otherwise a
			// stored racenumbernz1 of 3 makes this race 4.
			if(newchamp ==0){
				racenumber = PlayerPrefs.GetInt("racenumbernz1", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumbernz1", racenumber);
		}
		if (nz == true && championshipnumber ==2) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumbernz2", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumbernz2", racenumber);
			}
		if (nz == true && championshipnumber ==5) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumbernz5", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumbernz5", racenumber);
		}
		
		if (NZ == true && championshipnumber ==3) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumberNZ3", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumberNZ3", racenumber);
			}
		if (NZ == true && championshipnumber ==4) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumberNZ4", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumberNZ4", racenumber);
		}
		if (NZ == true && championshipnumber ==6) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumberNZ6", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumberNZ6", racenumber);
		}
		
		if (NZ == true && championshipnumber ==7) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumberNZ7", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumberNZ7", racenumber);
		}
		
		if (NZ == true && championshipnumber ==8) {
			if(newchamp ==0){
			racenumber = PlayerPrefs.GetInt("racenumberNZ8", 0);
			}
			racenumber = racenumber+1;
			PlayerPrefs.SetInt("racenumberNZ8", racenumber);
		}

		// The total comes from its own preference and is not computed here; racenumber stays
		// unchanged when no championship branch matched.
		numberofchampionshipraces = PlayerPrefs.GetInt ("championshipracetotal", 0);

		championshipracetotal.text = numberofchampionshipraces.ToString ("F0");
		championshipraces.text = racenumber.ToString ("F0");
		}

	void Update () {
	
		// racenumber changes only in Start, so the outcome is fixed for the scene, and
		// stopracecount limits each Champquit write to one. Race totals are 6 for championships 1
		// and 2, 12 for 5, 10 for 3, 4, 6 and 7, and 4 for 8; e.g. championship 2 at race 6 sets
		// Champquit2 to 1.
		if (championshipnumber == 1 && racenumber == 6 && stopracecount == false) {
				stopracecount = true;
				PlayerPrefs.SetInt ("Champquit1", 1);
			}
		if (championshipnumber == 2 && racenumber == 6 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit2", 1);
		}
		if (championshipnumber == 5 && racenumber == 12 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit5", 1);
		}
		
		if (championshipnumber == 3 && racenumber == 10 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit3", 1);
		}
		if (championshipnumber == 4 && racenumber == 10 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit4", 1);
		}


		if (championshipnumber == 6 && racenumber == 10 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit6", 1);
		}
		if (championshipnumber == 7 && racenumber == 10 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit7", 1);
		}
		if (championshipnumber == 8 && racenumber == 4 && stopracecount == false) {
			stopracecount = true;
			PlayerPrefs.SetInt ("Champquit8", 1);

		}
	}
}
