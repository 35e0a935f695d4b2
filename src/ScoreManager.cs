/*
 * Keeps a table of named drivers' championship points and ranks them. When nz or loon is set,
 * OnEnable loads saved points for the player and every AICar. When driver or f1 is set, Update
 * overwrites sixteen fixed names from the public score fields. SavePlayerPoints writes each car's
 * rank back to PlayerPrefs. Car object names are mapped to display names through the nz or loon
 * dictionaries, and all scores use the score type "kills". Every write goes through SetScore,
 * which creates the table on demand and bumps changeCounter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ScoreManager : MonoBehaviour {

	/// <summary>
	/// nz and loon choose the dictionary used by getDriversFullName; driver and f1 choose the fixed
	/// names written in Update and checked in hasWonChampionship.
	/// </summary>
	public bool driver;
	public bool nz;
	public bool f1;
	public bool loon;
	/// <summary>
	/// Per-car points that Update pushes into the table each frame when driver or f1 is set;
	/// nothing in this class changes them.
	/// </summary>
	public float car1championshipscore=0;
	public float car2championshipscore=0;
	public float car3championshipscore=0;
	public float car4championshipscore=0;
	public float car5championshipscore=0;
	public float car6championshipscore=0;
	public float car7championshipscore=0;
	public float car8championshipscore=0;
	public float car9championshipscore=0;
	public float car10championshipscore=0;
	public float car11championshipscore=0;
	public float car12championshipscore=0;
	public float car13championshipscore=0;
	public float car14championshipscore=0;
	public float car15championshipscore=0;
	public float playerchampionshipscore=0;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	public Transform pos7;
	public Transform pos8;
	public Transform pos9;
	public Transform pos10;
	public Transform pos11;
	public Transform pos12;
	public Transform pos13;
	public Transform pos14;
	public Transform pos15;
	public Transform pos16;
	public bool test;
	public GameObject[] kills;

	/// <summary>
	/// Created on demand by Init and dropped by Reset; a missing user or score type reads as 0.
	/// </summary>
	Dictionary<string, Dictionary<string, float>> playerScores; // <Username, <ScoreType, value>>

	//big list of usernames for NZ rally games for NZSC and ARC
	Dictionary<string, string> nzDriversName = new Dictionary<string, string>()
	{
				{"HumanCar", "323 Race Driver"},
				{"581", "581p Alex Carter"},
				{"1", "1nz  Gus Foster"},
				{"2", "2nz  Sam Reeves"},
				{"89", "89w  Owen Hale"},
				{"22", "22w  Leo Marsh"},
				{"9", "9c   Finn Oakes"},
				{"33", "33s  Noah Pike"},
				{"62", "62p  Eli Stone"},
				{"87", "87b  Max Rowan"},
				{"3","3nz  Ian Crane"},
				{"37", "37s  Tim Fenwick"},
				{"81", "81r  Roy Ashdown"},
				{"34", "34p  Amy Crane"},
				{"26", "26s  Kai Dunmore"},
				{"118", "118r Cody Lark"},
			
	};


	/// <summary>
	/// Keys are the GameObject names of cars; values are the names the score table is keyed by.
	/// </summary>
	Dictionary<string, string> loonDriversName = new Dictionary<string, string>()

	                                                          
	{
								{"playerloon", "Race Driver"},
								{"698", "219 Nate Bristow"},
								{"6" , "6 Ray Colby"},
								{"499s", "499 Hugo Penrose"},
								{"128", "128 Wes Hollis"},
								{"626","626 Vic Moreby"},
								{"811","311 Len Ashby"},
								{"715","715 Drew Calder"},
								{"591","591 Ned Farrow"},
								{"220s","220 Reid Lowther"},
								{"399","399 Zac Pembury"},
								{"301s","301 Vince Harlow"},
								{"538","38 Ross Tinsley"},
								{"391","391 Jed Hollis"},
								{"331","331 Rory Kimble"},
								{"616","616 Ewan Sorby"},
								{"217","217 Ted Morland"},
								{"3","313 Liam Garside"},
								{"126","126 Neil Ostler"},
								{"192","192 Clive Renshaw"},
								{"321","321 Dean Varley"},
								{"124","124 Joe Varley"},
								{"87","538 Kit Brandon"},
								{"912","912 Pete Ashby"},
								{"292","292 Stu McArdle"},
								{"350","350 Billy Quarrie"},
								{"661","661 Alan Tovey"},
								{"311","811 Fergus McLeary"},
								{"677","677 Ron Pickett"},
								{"219","698 Lee Wrexford"},
								{"730","730 Carl Bentley"},
			
				
	};



	/// <summary>
	/// Incremented by every SetScore and Reset and never cleared, so a reader polling
	/// GetChangeCounter can tell that the table changed.
	/// </summary>
	int changeCounter=0;

	void OnEnable() {
		if (nz || loon)
		{
			// Needs an object tagged Player; its name is the key for both the saved points and the
			// dictionary lookup.
			string playerName = GameObject.FindGameObjectWithTag ("Player").name;
		
							kills = GameObject.FindGameObjectsWithTag ("Kills");			

							for(var i = 0 ; i < kills.Length ; i ++)
								{
									Destroy (kills [i]);
							
								}

							//if there is a saved points score for this time then use that score  //Championship-1-SaveCarNumber
							string saveString="ChampionshipPoints-"+PlayerPrefs.GetInt ("championshipnumber")+"-";

							//retrieve driver namme from array
							string driverFullName = getDriversFullName (playerName);
			
							// The key reads like ChampionshipPoints-3-HumanCar; a car with no
							// saved value starts at 0.
							int loadPoints = PlayerPrefs.GetInt (saveString + playerName, 0);
			
							SetScore (driverFullName, "kills", loadPoints);




		
			//for ai cars
					foreach (GameObject go in GameObject.FindGameObjectsWithTag("AICar").OrderBy(g => g.transform.GetSiblingIndex())) 	{
							// AI cars are visited in hierarchy order by sibling index. Cars that
							// map to the same display name, such as several unmapped ones under
							// Unknown Driver, share one entry, and the last one loaded wins.
							playerName = go.name;
							driverFullName = getDriversFullName (playerName);
							loadPoints = PlayerPrefs.GetInt (saveString + playerName, 0);
							SetScore (driverFullName, "kills", loadPoints);
					}
		}			
	}




	public void SavePlayerPoints()
	{

		string playerName = GameObject.FindGameObjectWithTag ("Player").name;
		
		//Championship-1-SaveCarname
		string saveString="ChampionshipPosition-"+PlayerPrefs.GetInt ("championshipnumber")+"-";

		//retrieve driver namme from array
		string driverFullName = getDriversFullName (playerName);

		// This is the rank by descending kills among all entries: 1 for the leader, -1 when the
		// name has no entry.
		int playerposition = GetPlayerPosition(driverFullName,"kills");

		// Positions go under a ChampionshipPosition- prefix, kept apart from the
		// ChampionshipPoints- keys that OnEnable reads.
		PlayerPrefs.SetInt (saveString + playerName, playerposition);



					foreach (GameObject go in GameObject.FindGameObjectsWithTag("AICar").OrderBy(g => g.transform.GetSiblingIndex())) 	{
				playerName = go.name;
				driverFullName = getDriversFullName (playerName);
				playerposition = GetPlayerPosition (driverFullName,"kills");
				PlayerPrefs.SetInt (saveString + playerName, playerposition);
		}			

	}


	/// <summary>
	/// Returns Unknown Driver when no enabled table holds carName. If nz and loon are both set and
	/// both hold the name, the loon value wins because it is looked up last.
	/// </summary>
	string getDriversFullName(string carName)
	{

		string name = "Unknown Driver";
		string found;
		if (nz && nzDriversName.TryGetValue (carName, out found))
						name = found;

		if (loon && loonDriversName.TryGetValue (carName, out found))
						name = found;

				
		return name;
	
	}

	
	// Update is called once per frame
	void Update () {
				// Runs every frame, so each of these sixteen writes also logs a warning and bumps
				// changeCounter each frame. While driver or f1 is set, the public score fields
				// overwrite any other change to these names.
				if (driver) {	
						SetScore ("Race Driver", "kills", playerchampionshipscore);
						SetScore ("Driver 15", "kills", car15championshipscore);
						SetScore ("Driver 14", "kills", car14championshipscore);
						SetScore ("Driver 13", "kills", car13championshipscore);
						SetScore ("Driver 12", "kills", car12championshipscore);
						SetScore ("Driver 11", "kills", car11championshipscore);
						SetScore ("Driver 10", "kills", car10championshipscore);
						SetScore ("Driver 9", "kills", car9championshipscore);
						SetScore ("Driver 8", "kills", car8championshipscore);
						SetScore ("Driver 7", "kills", car7championshipscore);
						SetScore ("Driver 6", "kills", car6championshipscore);
						SetScore ("Driver 5", "kills", car5championshipscore);
						SetScore ("Driver 4", "kills", car4championshipscore);
						SetScore ("Driver 3", "kills", car3championshipscore);
						SetScore ("Driver 2", "kills", car2championshipscore);
						SetScore ("Driver 1", "kills", car1championshipscore);
				}
				

				if (f1) {
						SetScore ("323 Race Driver", "kills", playerchampionshipscore);
						SetScore ("318 Ivan Croft", "kills", car15championshipscore);
						SetScore ("515 Otto Brindle", "kills", car14championshipscore);
						SetScore ("16  Phil Gant", "kills", car13championshipscore);
						SetScore ("2   Rick Dawson", "kills", car12championshipscore);
						SetScore ("160 Gary Tolley", "kills", car11championshipscore);
						SetScore ("259 Jon Whitby", "kills", car10championshipscore);
						SetScore ("445 Dom Archer", "kills", car9championshipscore);
						SetScore ("212 Seth Brindle", "kills", car8championshipscore);
						SetScore ("337 Bob Langley", "kills", car7championshipscore);
						SetScore ("25  Kevin Dawson", "kills", car6championshipscore);
						SetScore ("14  Hal Eccles", "kills", car5championshipscore);
						SetScore ("207 Roland Tate", "kills", car4championshipscore);
						SetScore ("326 Terry Vokes", "kills", car3championshipscore);
						SetScore ("134 Barney Quint", "kills", car2championshipscore);
						SetScore ("444 TJ Halloway", "kills", car1championshipscore);
								
				}
			

				// Logs the stored demo_player score, or 0 when no such entry exists.
				Debug.Log (GetScore ("demo_player", "kills"));

		}

void Init () {
	// An existing table is kept; only a null table, at first use or after Reset, is replaced by a
	// new empty one.
	if (playerScores != null) {
		return; 
	}
	playerScores = new Dictionary<string, Dictionary<string, float>>();
}

/// <summary>
/// Clears all scores; the next Get or Set call rebuilds an empty table through Init.
/// </summary>
public void Reset () {
	changeCounter ++;
	playerScores = null;
}

/// <summary>
/// A missing user or score type both give 0, so unknown names count as zero without error.
/// </summary>
public float GetScore (string username, string scoreType) {
	Init ();
	if (playerScores.ContainsKey (username) == false) {
		return 0;
	}
	if (playerScores[username].ContainsKey (scoreType) == false) {
		return 0;
	}
	return playerScores[username][scoreType];
}

public void SetScore (string username, string scoreType, float value) {
	Init();

	Debug.LogWarning ( string.Format ("Set Score for: user: {0} , scoreType: {1}, Value: {2}",username,scoreType,value) );

	changeCounter ++;
	// A user's first score creates its inner map; later calls overwrite the value for that type.
	if (playerScores.ContainsKey (username) == false) {
		playerScores[username] = new Dictionary<string, float>();
	}
	playerScores[username][scoreType] = value;
}

/// <summary>
/// A missing score starts from 0: old 3 with amount 2 stores 5, and an absent score with amount 2
/// stores 2.
/// </summary>
public void ChangeScore (string username, string scoreType, float amount) {
	Init();
	float oldScore = GetScore(username, scoreType);
	SetScore (username, scoreType, oldScore + amount);
}

public string[] GetPlayerNames () {
	Init();
	return playerScores.Keys.ToArray();
}

public string[] GetPlayerNames (string sortingScoreType) {
	Init();
	// Highest score comes first; tied names keep the order in which the dictionary keys enumerate.
	return playerScores.Keys.OrderByDescending(n => GetScore(n, sortingScoreType)).ToArray();
}

public int GetChangeCounter () {
	return changeCounter;
}

public int GetPlayerPosition (string username, string sortingScoreType) {
	// this is not efficient and could be improved by first sorting the keys and then doing IndexOf
	int counter = 0;
	// Reads playerScores without Init, so a score must have been set since the last Reset.
	// Example: B with 25 and A with 10 gives B 1 and A 2.
	foreach (string name in playerScores.Keys.OrderByDescending(n => GetScore(n, sortingScoreType)).ToArray()) {
		counter ++;
		if (username == name) {
			return counter;
		}
	}
	return -1;
}

/// <summary>
/// f1 is checked after driver, so its name wins when both are set. The result is true only when
/// that name ranks first on kills.
/// </summary>
public bool hasWonChampionship()
{
	string name = string.Empty;

	if (driver) 		
			name = "Race Driver";
	
	if (f1) 		
			name = "323 Race Driver";
		


	if (GetPlayerPosition(name, "kills") == 1)
			return true;
	else
			return false;
		



}


}
