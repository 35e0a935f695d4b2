/*
 * Drives the results screen shown after a race. Start reads the active championship and its race
 * counter from PlayerPrefs. Update then sets up the results UI every frame; on a championship's
 * last race it writes completion flags and calls ChampionshipFinishCheck, which saves the scores,
 * stores the player's standing and records titles. NextRace is public and is not called in this
 * file; it uses the same championship and race counter to load the next race scene, or the main
 * menu once the last race is done. All state that passes between scenes goes through PlayerPrefs
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipSchedulesSaloons : MonoBehaviour {

	/// <summary>
	/// message and messageblk always receive the same string; continuemessage labels the continue
	/// action.
	/// </summary>
	public Text message;
	public Text messageblk;
	public Text continuemessage;
	/// <summary>
	/// championshipnumber selects every branch below: 0 gives the plain "Race Over" layout, 1 to 12
	/// pick a championship, and 323 has its own position key and reload path.
	/// </summary>
	public int championshipnumber;
	/// <summary>
	/// Loaded per championship from "racenumberloon" plus the championship number; each
	/// championship ends at a fixed value of it, for example 6 for championship 1 and 13 for
	/// championship 6.
	/// </summary>
	public int racenumber;
	public int raceclass;

	public GameObject positionbox;
	public GameObject mainmenu;
	public GameObject championshiptable;
	public GameObject nextrace;
	public GameObject restart;
	public GameObject damage;
	public GameObject title;
	public GameObject race;
	public GameObject of;
	public GameObject total;

	/// <summary>
	/// Points and PIC hold the last values copied in ChampionshipFinishCheck: the player's stored
	/// championship points and position.
	/// </summary>
	public int Points;
	public int PIC;
	public int n323;
	public int n698;

	private ScoreManager scoreManager;

	/// <summary>
	/// Trophy objects, each switched on only when the player finishes first in the matching final
	/// race.
	/// </summary>
	public GameObject gold;
	public GameObject british;
	public GameObject orc;
	public GameObject irish;
	public GameObject scottish;
	public GameObject national;

	/// <summary>
	/// titlebool and addchamp are one-shot guards that turn false after their first increment.
	/// Because ChampionshipFinishCheck runs every frame, they limit each instance to at most one
	/// added title and one national or world win.
	/// </summary>
	public bool titlebool = true;

	public bool addchamp = true;
	/// <summary>
	/// Set true in Start only when championshipnumber is 5.
	/// </summary>
	public bool loonchampionship;

	/// <summary>
	/// Rolled once in Start; NextRace copies it into track for the championship 6 world final, and
	/// loadChampionshipTrack maps track to a scene.
	/// </summary>
	public int random;
	public int track;

	/// <summary>
	/// Read from the "level" preference and stored as the Champ1 to Champ4 result when the player
	/// wins those championships; other championships store 1 instead.
	/// </summary>
	public float level;
	public float levelnum;

	/// <summary>
	/// Career counters, loaded in Start and written back to PlayerPrefs each time one is
	/// incremented.
	/// </summary>
	public int titles;
	public int worldchampion;
	public int nationalchampion;

	// Use this for initialization
	void Start () {
	
		positionbox.SetActive(true);
	
		titles = PlayerPrefs.GetInt("titles", 0);
		worldchampion = PlayerPrefs.GetInt("worldchampion", 0);
		nationalchampion = PlayerPrefs.GetInt("nationalchampion", 0);

		level = PlayerPrefs.GetFloat("level", 0);

		// Random.Range with int arguments excludes the upper bound, so this yields 1 to 12,
		// exactly the cases loadChampionshipTrack handles.
		random = Random.Range(1,13);
		
		// Defaults to 0 when the key is absent, which Update treats as the non-championship
		// layout.
		championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);

		// Each championship keeps its own race counter key, such as "racenumberloon3" for
		// championship 3; for any other number, racenumber keeps its serialized value.
		if(championshipnumber == 1){

			racenumber = PlayerPrefs.GetInt("racenumberloon1", 0);

		}

		if(championshipnumber == 2){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon2", 0);
			
		}

		if(championshipnumber == 3){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon3", 0);
			
		}
		
		if(championshipnumber == 4){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon4", 0);
			
		}

		if(championshipnumber == 5){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon5", 0);
			
		}		
		
		if(championshipnumber == 6){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon6", 0);
			
		}

		if(championshipnumber == 7){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon7", 0);
			
		}

		if(championshipnumber == 8){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon8", 0);
			
		}
		
		if(championshipnumber == 9){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon9", 0);
			
		}
		
		if(championshipnumber == 10){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon10", 0);
			
		}
		
		if(championshipnumber == 11){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon11", 0);
			
		}
		
		if(championshipnumber == 12){
			
			racenumber = PlayerPrefs.GetInt("racenumberloon12", 0);
			
		}
		
		raceclass = PlayerPrefs.GetInt ("raceclass", 0);

		if(championshipnumber == 5){

			loonchampionship = true;

		}

	}
	
	// Update is called once per frame
	void Update () {
	
		// With no championship, the screen shows the table, restart and main menu and hides the
		// race counters, damage and position box. This runs every frame, so the texts are
		// reassigned constantly.
		if(championshipnumber == 0){

			continuemessage.text = "Race Over";
			
			title.SetActive(false);
			
			race.SetActive(false);
			
			of.SetActive(false);
			
			total.SetActive(false);
			
			damage.SetActive(false);
			
			championshiptable.SetActive(true);
			
			mainmenu.SetActive(true);			
		
			positionbox.SetActive(false);
			
			restart.SetActive(true);
			
			message.text = "Race Over";
			
			messageblk.text = "Race Over";

		}

		// Any championship shows the next-race button; the final-race blocks below then overwrite
		// the texts and hide the position box.
		if(championshipnumber > 0){
			
			damage.SetActive(false);
			
			championshiptable.SetActive(true);
			
			mainmenu.SetActive(true);
		
			nextrace.SetActive(true);
			
		}

		// Last race of championship 1. Each block of this shape runs on every frame while its
		// condition holds, so its PlayerPrefs writes repeat with the same values, and titlebool
		// keeps the title count from climbing.
		if(championshipnumber == 1 && racenumber == 6){
				
			ChampionshipFinishCheck("Race Driver");
			
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = "Midland Championship Completed";
			
			messageblk.text = "Midland Championship Completed";
			
			// Both completion keys are set to 1 here, and nothing in this class resets them.
			PlayerPrefs.SetInt("Champquit1", 1);

			PlayerPrefs.SetInt("midlandsp", 1);

		}
		
		if(championshipnumber == 2 && racenumber == 9){
			
			ChampionshipFinishCheck("Race Driver");
			
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = "East Championship Completed";
			
			messageblk.text = "East Championship Completed";
			
			PlayerPrefs.SetInt("Champquit2", 1);

			PlayerPrefs.SetInt("eastp", 1);
			
		}
		
		if(championshipnumber == 3 && racenumber == 9){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);	
			
			continuemessage.text = "Continue";
			
			message.text = "Long Haul Championship Completed";
			
			messageblk.text = "Long Haul Championship Completed";
			
			PlayerPrefs.SetInt("Champquit3", 1);	

			PlayerPrefs.SetInt("longhaulp", 1);
			
		}
		
		if(championshipnumber == 4 && racenumber == 8){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = "South Championship Completed";
			
			messageblk.text = "South Championship Completed";
			
			PlayerPrefs.SetInt("Champquit4", 1);

			PlayerPrefs.SetInt("southp", 1);
			
		}
		
		if(championshipnumber == 5 && racenumber == 7){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);			
			
			continuemessage.text = "Continue";
			
			message.text = "Tarmac Championship Completed";
			
			messageblk.text = "Tarmac Championship Completed";
			
			PlayerPrefs.SetInt("Champquit5", 1);

			PlayerPrefs.SetInt("tarmacp", 1);
			
		}

		// Championship 6 has two closing races. Race 12 announces the world final. Race 13 hides
		// the main menu button, marks world and national progress, and resets "nationalstarted" to
		// 0, but leaves the headline texts unchanged.
		if(championshipnumber == 6)	{
			
			if(racenumber == 12 || racenumber == 13){
				
				ChampionshipFinishCheck("Race Driver");
				positionbox.SetActive(false);	
				
				if(racenumber == 12){
				
					continuemessage.text = "World Final";
				
					message.text = "World Final Next!";
				
					messageblk.text = "World Final Next!";
					
				}
				
				if(racenumber == 13){

				mainmenu.SetActive(false);
					
				continuemessage.text = "Continue";
																									
				PlayerPrefs.SetInt("Champquit6", 1);
					
				PlayerPrefs.SetInt("worldp", 1);
				
				PlayerPrefs.SetInt("nationalstarted", 0);
				
				PlayerPrefs.SetInt("nationalp", 1);
				
				}
				
			}
			
		}
		
		// For championships 7 to 11, the headline texts are cleared instead of naming the
		// championship.
		if(championshipnumber == 7 && racenumber == 4){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);

			continuemessage.text = "Continue";
			
			message.text = string.Empty;
			
			messageblk.text = string.Empty;
			
			PlayerPrefs.SetInt("Champquit7", 1);

			PlayerPrefs.SetInt("orcp", 1);
			
		}
		
		if(championshipnumber == 8 && racenumber == 4){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);			
			
			continuemessage.text = "Continue";
			
			message.text = string.Empty;
			
			messageblk.text = string.Empty;
			
			PlayerPrefs.SetInt("Champquit8", 1);

			PlayerPrefs.SetInt("britishp", 1);

			// Championship 8 also resets "britishstarted" to 0, the same way race 13 of
			// championship 6 resets "nationalstarted".
			PlayerPrefs.SetInt("britishstarted", 0);
			
		}
		
		if(championshipnumber == 9 && racenumber == 1){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);			
			
			continuemessage.text = "Continue";
			
			message.text = string.Empty;
			
			messageblk.text = string.Empty;
			
			PlayerPrefs.SetInt("Champquit9", 1);

			PlayerPrefs.SetInt("scottishp", 1);
			
		}
		
		if(championshipnumber == 10 && racenumber == 4){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = string.Empty;
			
			messageblk.text = string.Empty;
			
			PlayerPrefs.SetInt("Champquit10", 1);
			
			PlayerPrefs.SetInt("irishp", 1);
			
		}
		
		if(championshipnumber == 11 && racenumber == 1){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = string.Empty;
			
			messageblk.text = string.Empty;
			
			// Championship 11 ends after race 1 and sets "worldp", the same key championship 6
			// sets at race 13. ChampionshipFinishCheck has no winning branch for it, so no title
			// or Champ flag is recorded.
			PlayerPrefs.SetInt("Champquit11", 1);

			PlayerPrefs.SetInt("worldp", 1);
			
		}
		
		if(championshipnumber == 12 && racenumber == 5){
			
			ChampionshipFinishCheck("Race Driver");
			positionbox.SetActive(false);
			
			continuemessage.text = "Continue";
			
			message.text = "Shale Championship Completed";
			
			messageblk.text = "Shale Championship Completed";
			
			PlayerPrefs.SetInt("Champquit12", 1);
			
			PlayerPrefs.SetInt("shalep", 1);
			
		}

		// Runs for every championship on every frame, including frames where a final-race block
		// above already called it, so scores are saved and the position is refreshed continuously.
		if(championshipnumber > 0){

		// find player position
		ChampionshipFinishCheck("Race Driver");

		} 
		
	}
	
	/// <summary>
	/// Saves the scoreboard and copies the player's championship points and position into keys
	/// named for the championship. On a final race it then records a win when pos is 1, or clears
	/// the result flag when pos is above 1. playerName is looked up under the "kills" stat.
	/// </summary>
	void ChampionshipFinishCheck (string playerName) {

		// Looked up again on every call, which happens every frame; a ScoreManager must exist in
		// the loaded scene for the next line to work.
		scoreManager = FindObjectOfType<ScoreManager>();
					
		// Called before the "ChampionshipPoints" keys are read below, so the copies reflect
		// whatever is stored after it returns.
		scoreManager.SavePlayerPoints();
		
		// store points into temp
		
		if(championshipnumber == 1){			
			// Copies the stored player points to a "temp" key. For example, championship 3 reads
			// "ChampionshipPoints-3-playerloon" and writes that value to
			// "ChampionshipPoints3temp"; a missing key copies 0.
			Points = PlayerPrefs.GetInt("ChampionshipPoints-1-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints1temp", Points);				
		}
		
		if(championshipnumber == 2){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-2-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints2temp", Points);				
		}
		
		if(championshipnumber == 3){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-3-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints3temp", Points);				
		}
		
		if(championshipnumber == 4){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-4-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints4temp", Points);				
		}		
		
		if(championshipnumber == 5){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-5-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints5temp", Points);				
		}
		
		if(championshipnumber == 6){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-6-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints6temp", Points);				
		}
		
		if(championshipnumber == 7){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-7-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints7temp", Points);				
		}
		
		if(championshipnumber == 8){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-8-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints8temp", Points);				
		}
		
		if(championshipnumber == 9){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-9-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints9temp", Points);				
		}		
		
		if(championshipnumber == 10){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-10-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints10temp", Points);				
		}
		
		if(championshipnumber == 11){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-11-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints11temp", Points);				
		}
		
		if(championshipnumber == 12){			
			Points = PlayerPrefs.GetInt("ChampionshipPoints-12-playerloon", 0);
			PlayerPrefs.SetInt("ChampionshipPoints12temp", Points);				
		}

		// pos drives the win and loss branches below; PIC is fetched again with the same arguments
		// and saved under "ChampPos" plus the championship number.
		int pos = scoreManager.GetPlayerPosition(playerName, "kills");

		if(championshipnumber == 1){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos1", PIC);
			
		}		
		
		if(championshipnumber == 2){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos2", PIC);
			
		}
		
		if(championshipnumber == 3){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos3", PIC);
			
		}
		
		if(championshipnumber == 4){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos4", PIC);
			
		}
		
		if(championshipnumber == 5){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos5", PIC);
			
		}
		
		if(championshipnumber == 6){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos6", PIC);
			
		}
		
		if(championshipnumber == 7){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos7", PIC);
			
		}
		
		if(championshipnumber == 8){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos8", PIC);
			
		}
		
		if(championshipnumber == 9){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos9", PIC);
			
		}
		
		if(championshipnumber == 10){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos10", PIC);
			
		}
		
		if(championshipnumber == 11){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos11", PIC);
			
		}
		
		if(championshipnumber == 12){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos12", PIC);
			
		}
		
		// Championship 323 stores a position only: it has no points copy and no final-race branch.
		if(championshipnumber == 323){
			
			PIC = scoreManager.GetPlayerPosition(playerName, "kills");
			
			PlayerPrefs.SetInt("ChampPos323", PIC);
			
		}
		
		// First place on a final race records the result and adds one title. Example: championship
		// 2, race 9, pos 1, titles 4 stores Champ2 = level, raises titles to 5 and turns titlebool
		// false, so the next frame's call leaves titles at 5.
		if(pos == 1){
			
			if(championshipnumber == 1 && racenumber == 6){
				
				PlayerPrefs.SetFloat("Champ1", level);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 2 && racenumber == 9){
				
				PlayerPrefs.SetFloat("Champ2", level);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 3 && racenumber == 9){
				
				PlayerPrefs.SetFloat("Champ3", level);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			if(championshipnumber == 4 && racenumber == 8){
				
				PlayerPrefs.SetFloat("Champ4", level);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			// From championship 5 on, the stored result is 1 rather than level.
			if(championshipnumber == 5 && racenumber == 7){
				
				PlayerPrefs.SetFloat("Champ5", 1);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			// Winning race 12 of championship 6 counts as a national championship: the national
			// trophy appears, Champ6 and "currentnational" are set, and nationalchampion grows
			// once under the addchamp guard.
			if(championshipnumber == 6 && racenumber == 12){
				
				national.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ6", 1);
				
				PlayerPrefs.SetInt("currentnational", 1);
				
				if(pos == 1){
					
					if(addchamp){
						
						nationalchampion = nationalchampion + 1;
						
						PlayerPrefs.SetInt("nationalchampion", nationalchampion);
						
						addchamp = false;
						
					}
					
				}
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			// Winning race 13 records the world title under "Champ11" and "worldchampion" and
			// shows the gold trophy.
			if(championshipnumber == 6 && racenumber == 13){
				
				gold.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ11", 1);
				
				PlayerPrefs.SetInt("currentworld", 1);
				
				if(pos == 1){
					
					if(addchamp){
						
						worldchampion = worldchampion + 1;
						
						PlayerPrefs.SetInt("worldchampion", worldchampion);
						
						addchamp = false;
						
					}
					
				}
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 7 && racenumber == 4){
				
				orc.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ7", 1);
				
				PlayerPrefs.SetInt("currentorc", 1);

				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 8 && racenumber == 4){
				
				british.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ8", 1);
				
				PlayerPrefs.SetInt("currentbritish", 1);

				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 9 && racenumber == 1){
				
				scottish.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ9", 1);
				
				PlayerPrefs.SetInt("currentscottish", 1);

				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			
			if(championshipnumber == 10 && racenumber == 4){
				
				irish.SetActive(true);
				
				PlayerPrefs.SetFloat("Champ10", 1);
				
				PlayerPrefs.SetInt("currentirish", 1);

				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
			if(championshipnumber == 12 && racenumber == 5){
				
				PlayerPrefs.SetFloat("Champ12", 1);
				
				if(titlebool){
					
					if(championshipnumber > 0){
						
						titles = titles + 1;
						
						PlayerPrefs.SetInt("titles", titles);
						
						titlebool = false;
						
					}
					
				}
				
			}
			
		}
		
		// Any place after first on a final race sets the matching Champ flag to 0, which
		// overwrites an earlier win stored under that key. A pos below 1 runs neither this branch
		// nor the winning one.
		if(pos > 1){
			
			if(championshipnumber == 1 && racenumber == 6){
				
				PlayerPrefs.SetFloat("Champ1", 0);

			}
			
			
			if(championshipnumber == 2 && racenumber == 9){
				
				PlayerPrefs.SetFloat("Champ2", 0);
				
			}
			
			
			if(championshipnumber == 3 && racenumber == 9){
				
				PlayerPrefs.SetFloat("Champ3", 0);
				
			}
			
			if(championshipnumber == 4 && racenumber == 8){
				
				PlayerPrefs.SetFloat("Champ4", 0);
				
			}
			
			
			if(championshipnumber == 5 && racenumber == 7){
				
				PlayerPrefs.SetFloat("Champ5", 0);
				
			}
			
			
			if(championshipnumber == 6 && racenumber == 12){
				
				PlayerPrefs.SetFloat("Champ6", 0);
			}
			
			if(championshipnumber == 6 && racenumber == 13){
				
				PlayerPrefs.SetFloat("Champ11", 0);

			}
			
			
			if(championshipnumber == 7 && racenumber == 4){
				
				PlayerPrefs.SetFloat("Champ7", 0);

			}
			
			
			if(championshipnumber == 8 && racenumber == 4){
				
				PlayerPrefs.SetFloat("Champ8", 0);

			}
			
			
			if(championshipnumber == 9 && racenumber == 1){
				
				PlayerPrefs.SetFloat("Champ9", 0);

			}
			
			
			if(championshipnumber == 10 && racenumber == 4){
				
				PlayerPrefs.SetFloat("Champ10", 0);

			}
			
			if(championshipnumber == 12 && racenumber == 5){
				
				PlayerPrefs.SetFloat("Champ12", 0);

			}
			
		}

	}
	
	/// <summary>
	/// Chooses the next scene from championshipnumber and racenumber; on a championship's last race
	/// it clears "Penalty" and loads the main menu. The if blocks are independent rather than
	/// chained, so every block whose condition matches runs.
	/// </summary>
	public void NextRace () {
		
		// Championship 323 reloads the current scene.
		if(championshipnumber == 323){
			
			Application.LoadLevel(Application.loadedLevel);

		}			
		
		// Championship 1 alternates scenes: racenumber 1, 3 and 5 load loonCov, 2 and 4 load
		// loonStoke, and 6 goes to the main menu further down.
		if(championshipnumber == 1){
			if(racenumber == 1){

			Application.LoadLevel("loonCov");

			}
		}
		
		if(championshipnumber == 1){
			if(racenumber == 3){

			Application.LoadLevel("loonCov");

			}
		}
		
		if(championshipnumber == 1){
			if(racenumber == 5){

			Application.LoadLevel("loonCov");

			}
		}
		
		if(championshipnumber == 1){
			if(racenumber == 2){

			Application.LoadLevel("loonStoke");

			}
		}
		
		if(championshipnumber == 1){
			if(racenumber == 4){

			Application.LoadLevel("loonStoke");

			}
		}
		
		// Championship 2 cycles three scenes: 1, 4 and 7 load loonLynn; 2, 5 and 8 load
		// loonSkegness; 3 and 6 load loonMildenhall; 9 ends it.
		if(championshipnumber == 2){
			if(racenumber == 1){

			Application.LoadLevel("loonLynn");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 4){

			Application.LoadLevel("loonLynn");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 7){

			Application.LoadLevel("loonLynn");

			}
		}

		if(championshipnumber == 2){
			if(racenumber == 2){

			Application.LoadLevel("loonSkegness");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 5){

			Application.LoadLevel("loonSkegness");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 8){

			Application.LoadLevel("loonSkegness");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 3){

			Application.LoadLevel("loonMildenhall");

			}
		}
		
		if(championshipnumber == 2){
			if(racenumber == 6){

			Application.LoadLevel("loonMildenhall");

			}
		}
		
		// Championship 3 cycles loonSheffield, loonNutts and loonCowdie in the same pattern and
		// ends at 9.
		if(championshipnumber == 3){
			if(racenumber == 1){

			Application.LoadLevel("loonSheffield");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 4){

			Application.LoadLevel ("loonSheffield");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 7){

			Application.LoadLevel("loonSheffield");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 2){

			Application.LoadLevel("loonNutts");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 5){

			Application.LoadLevel("loonNutts");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 8){

			Application.LoadLevel("loonNutts");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 3){

			Application.LoadLevel("loonCowdie");

			}
		}
		
		if(championshipnumber == 3){
			if(racenumber == 6){

			Application.LoadLevel("loonCowdie");

			}
		}
		
		// Championship 4: 1 and 5 load loonIpswich, 2 and 6 loonNIR, 3 and 7 loonStDay, 4
		// loonTaunton; 8 ends it.
		if(championshipnumber == 4){
			if(racenumber == 1){

			Application.LoadLevel("loonIpswich");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 5){

			Application.LoadLevel("loonIpswich");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 2){

			Application.LoadLevel("loonNIR");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 6){

			Application.LoadLevel("loonNIR");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 3){

			Application.LoadLevel("loonStDay");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 7){

			Application.LoadLevel("loonStDay");

			}
		}
		
		if(championshipnumber == 4){
			if(racenumber == 4){

			Application.LoadLevel("loonTaunton");

			}
		}
		
		// Championship 5 runs a fixed sequence for races 1 to 6 and ends at 7.
		if(championshipnumber == 5){
			if(racenumber == 1){

			Application.LoadLevel("loonIpswich");

			}
		}
		
		if(championshipnumber == 5){
			if(racenumber == 2){

			Application.LoadLevel("loonNIR");

			}
		}
		
		if(championshipnumber == 5){
			if(racenumber == 3){

			Application.LoadLevel("loonSkegness");

			}
		}
		
		if(championshipnumber == 5){
			if(racenumber == 4){

			Application.LoadLevel("loonStDay");

			}
		}
		
		if(championshipnumber == 5){
			if(racenumber == 5){

			Application.LoadLevel("loonTaunton");

			}
		}
		
		if(championshipnumber == 5){
			if(racenumber == 6){

			Application.LoadLevel("loonNutts");

			}
		}
		
		// Championship 6 runs a fixed sequence for races 1 to 11 before the world final.
		if(championshipnumber == 6){
			if(racenumber == 1){

			Application.LoadLevel("loonCowdie");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 2){

			Application.LoadLevel("loonIpswich");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 3){

			Application.LoadLevel("loonLynn");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 4){

			Application.LoadLevel("loonMildenhall");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 5){

			Application.LoadLevel("loonNIR");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 6){

			Application.LoadLevel("loonSheffield");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 7){

			Application.LoadLevel("loonSkegness");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 8){

			Application.LoadLevel("loonStDay");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 9){

			Application.LoadLevel("loonStoke");

			}
		}
		
		if(championshipnumber == 6){
			if(racenumber == 10){

			Application.LoadLevel("loonTaunton");

			}
		}

		if(championshipnumber == 6){
			if(racenumber == 11){

			Application.LoadLevel("loonNutts");

			}
		}
		
		// After race 12, the world-final scene is random: track takes the roll made in Start, so
		// random 8 loads loonIpswich. The roll happens once per scene load, so calling this again
		// in the same scene picks the same track.
		if(championshipnumber == 6){
			if(racenumber == 12){

			track = random;
			
			loadChampionshipTrack();

			}
		}
		
		// Championships 7, 8 and 10 reload the current scene for every race. Execution continues
		// after LoadLevel returns, so after race 3 the "final" flag is still written in the same
		// call.
		if(championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10){
			
			Application.LoadLevel(Application.loadedLevel);
			
			if(championshipnumber == 7){
				
				if(racenumber == 3){
					
					PlayerPrefs.SetInt("final", 1);
					
				}
				
			}
			
			
			if(championshipnumber == 8){
				
				if(racenumber == 3){
					
					PlayerPrefs.SetInt("final", 1);
					
				}
				
			}
			
			if(championshipnumber == 10){
				
				if(racenumber == 3){
					
					PlayerPrefs.SetInt("final", 1);
					
				}
				
			}

		}
		
		// Championship 6 also sets "final" when race 12 sends the player to the random world
		// final.
		if(championshipnumber == 6){
			
			if(racenumber == 12){
				
				PlayerPrefs.SetInt("final", 1);
				
			}
			
		}
		
		// Championship 12 runs a fixed sequence for races 1 to 4 and ends at 5.
		if(championshipnumber == 12){
			if(racenumber == 1){

			Application.LoadLevel("loonLynn");

			}
		}
		
		if(championshipnumber == 12){
			if(racenumber == 2){

			Application.LoadLevel("loonMildenhall");

			}
		}
		
		if(championshipnumber == 12){
			if(racenumber == 3){

			Application.LoadLevel("loonStoke");

			}
		}
		
		if(championshipnumber == 12){
			if(racenumber == 4){

			Application.LoadLevel("loonSheffield");

			}
		}
		
		// On each championship's last race, "Penalty" is reset to 0 before the main menu loads.
		// For championships 9 and 11, this return to the menu at race 1 is the only branch in this
		// method.
		if(championshipnumber == 1){
			
			if(racenumber == 6){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 2){
			
			if(racenumber == 9){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 3){
			
			if(racenumber == 9){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 4){
			
			if(racenumber == 8){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 5){
			
			if(racenumber == 7){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 6){
			
			if(racenumber == 13){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 7){
			
			if(racenumber == 4){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 8){
			
			if(racenumber == 4){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 9){
			
			if(racenumber == 1){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 10){
			
			if(racenumber == 4){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 11){
			
			if(racenumber == 1){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}
		
		if(championshipnumber == 12){
			
			if(racenumber == 5){
				
				PlayerPrefs.SetInt("Penalty", 0);
				
				Application.LoadLevel("SaloonsUnleashedMainMenu");
				
			}
			
		}


	
	}

	/// <summary>
	/// Maps track values 1 to 12 to one scene each; the cases are not in numeric order. Any other
	/// value, such as the field's default 0, logs an error and loads nothing.
	/// </summary>
	void loadChampionshipTrack () {

		switch (track) {

		case 1:
						Application.LoadLevel ("loonSkegness");
			break;
		case 2:
						Application.LoadLevel ("loonMildenhall");
			break;
		case 3:
						Application.LoadLevel ("loonTaunton");
			break;
		case 4:
						Application.LoadLevel ("loonCov");
			break;
		case 5:
						Application.LoadLevel ("loonCowdie");
			break;
		case 8:
						Application.LoadLevel ("loonIpswich");
			break;
		case 9:
						Application.LoadLevel ("loonNIR");
			break;
		case 6:
						Application.LoadLevel ("loonSheffield");
			break;
		case 7:
						Application.LoadLevel ("loonStDay");
			break;
		case 10:
						Application.LoadLevel ("loonStoke");
			break;
		case 11:
						Application.LoadLevel ("loonNutts");
			break;
		case 12:
						Application.LoadLevel ("loonLynn");
			break;
		default:
						Debug.LogError ("Trying to load a Championship Track but no valid 'track' set currently");
			break;

		}

	}

}
