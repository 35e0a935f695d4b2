/*
 * Counts races for the current championship and for the whole career, keeps both counts in
 * PlayerPrefs, and shows the championship count on a UI Text. Start does all the counting, once
 * per scene load, and only when loon is set. The career count needs a stored championship number
 * above zero, and the per-championship count needs one from 1 to 12. Update then checks the result
 * against each championship's target and marks that championship as finished. RaceStats reads the
 * career key racenumberlooncareer and divides the total score by it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceNumberSaloons : MonoBehaviour {

	public int racenumber;
	public int racenumbercareer;
	public int numberofchampionshipraces;

	public Text championshipraces;
	public int championshipnumber;
	public bool loon;

	public int newchamp;

	public bool test;


	// Use this for initialization
	void Start () {

		racenumbercareer = PlayerPrefs.GetInt("racenumberlooncareer",0);
		championshipnumber = PlayerPrefs.GetInt("championshipnumber",0);
		// startnew is a one-shot flag, cleared right below. Only the first load after it was set
		// starts a championship's count afresh.
		newchamp = PlayerPrefs.GetInt("startnew",0);


		if(newchamp == 1)
		{
			test = true;
			PlayerPrefs.SetInt("startnew", 0);
		}

		// Any race started in a championship above zero adds one to the career count. This happens
		// before the per-championship blocks run, and it also covers numbers above 12.
		if (loon && championshipnumber > 0)
		{
			racenumbercareer = racenumbercareer + 1;
			PlayerPrefs.SetInt("racenumberlooncareer", racenumbercareer); 
		}

		if (loon && championshipnumber == 1)
		{
			// With startnew set, the stored count is not read, so counting restarts from the
			// racenumber field's inspector value. From 0, the first race stores 1 under
			// racenumberloon1.
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon1",0);
			}
			// Example: a stored racenumberloon1 of 3 becomes 4 and is saved. Update then compares
			// 4 with championship 1's target of 6.
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon1", racenumber); 
		}

		if (loon && championshipnumber == 2)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon2",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon2", racenumber); 
		}

		if (loon && championshipnumber == 3)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon3",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon3", racenumber); 
		} 

		if (loon && championshipnumber == 4)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon4",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon4", racenumber); 
		}

		if (loon && championshipnumber == 5)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon5",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon5", racenumber); 
		}

		if (loon && championshipnumber == 6)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon6",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon6", racenumber); 
		}

		if (loon && championshipnumber == 7)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon7",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon7", racenumber); 
		}

		if (loon && championshipnumber == 8)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon8",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon8", racenumber); 
		}

		if (loon && championshipnumber == 9)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon9",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon9", racenumber); 
		}

		if (loon && championshipnumber == 10)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon10",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon10", racenumber); 
		}

		if (loon && championshipnumber == 11)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon11",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon11", racenumber); 
		}

		if (loon && championshipnumber == 12)
		{
			if(newchamp == 0)
			{
				racenumber = PlayerPrefs.GetInt("racenumberloon12",0);
			}
			racenumber = racenumber + 1;
			PlayerPrefs.SetInt("racenumberloon12", racenumber); 
		}


	 
		numberofchampionshipraces = PlayerPrefs.GetInt("championshipracetotal",0);
		// Shown with no decimals. When loon is false or no block matched, this is still the
		// field's inspector value.
		championshipraces.text = racenumber.ToString ("F0");
	} 

	/// <summary>
	/// Latches after the first match, so each ChampquitN key is written at most once per scene
	/// load.
	/// </summary>
	public bool stopracecount;
	/// <summary>
	/// Within this class racenumber changes only in Start, so these checks give the same answer
	/// every frame and the latch stops them repeating. The targets for championships 1 to 12 are 6,
	/// 9, 9, 8, 7, 12, 4, 4, 1, 4, 1 and 5. They are matched by equality, so a count past its
	/// target sets nothing, and loon is not checked here.
	/// </summary>
	void Update () {

		if(championshipnumber == 1 && racenumber == 6 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit1", 1); }
		if(championshipnumber == 2 && racenumber == 9 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit2", 1);  }
		if(championshipnumber == 3 && racenumber == 9 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit3", 1); }
		if(championshipnumber == 4 && racenumber == 8 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit4", 1);}
		if(championshipnumber == 5 && racenumber == 7 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit5", 1); }
		if(championshipnumber == 6 && racenumber == 12 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit6", 1);  }
		if(championshipnumber == 7 && racenumber == 4 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit7", 1);  }
		// Finishing championship 8 also writes britishstarted back to 0.
		if(championshipnumber == 8 && racenumber == 4 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("britishstarted", 0); PlayerPrefs.SetInt("Champquit8", 1);   }

		if(championshipnumber == 9 && racenumber == 1 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit9", 1); }

		if(championshipnumber == 10 && racenumber == 4 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit10", 1); }

		if(championshipnumber == 11 && racenumber == 1 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit11", 1); }

		if(championshipnumber == 12 && racenumber == 5 && stopracecount == false)
		{ stopracecount = true; PlayerPrefs.SetInt("Champquit12", 1);  }

	}
}
