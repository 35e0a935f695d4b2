/*
 * Applies and announces a championship penalty. PauseMenu sets the Penalty preference to 1 when a
 * non-free championship race starts and only its main-menu button clears it, so a value of 1 read
 * here at start means a championship race was entered and that button was not used afterwards.
 * Update takes 16 points once from the player's score in the current championship, clears the
 * stored flag, then flashes a warning or shows a reminder.
 */
using UnityEngine;
using UnityEngine.UI;

public class PenaltyForNotExiting : MonoBehaviour {

	public Text message;
	public int penalty;

	public GameObject penaltysound;

	public float flash;

	public int championshipnumber;
	public int playerscore;

	public bool penaltygiven;

	void Start () {
		penalty = PlayerPrefs.GetInt ("Penalty", 0);
		if (penalty == 1) {
			// A penalty also zeroes the saved win streak.
			PlayerPrefs.SetInt ("streakwin", 0);
			penaltygiven = true;
		}

		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Each branch handles one championship number from 1 to 12, and penaltygiven is cleared
		// after the first match so the deduction happens once per scene. Scores are not clamped:
		// 40 points become 24, and 10 become -6. Championship 0 or numbers above 12 match no
		// branch.
		if(championshipnumber ==1 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-1-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-1-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==2 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-2-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-2-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==3 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-3-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-3-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==4 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-4-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-4-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==5 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-5-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-5-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==6 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-6-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-6-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==7 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-7-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-7-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==8 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-8-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-8-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==9 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-9-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-9-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==10 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-10-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-10-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==11 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-11-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-11-playerloon", playerscore - 16);
			penaltygiven = false;
		}
		if(championshipnumber ==12 && penaltygiven == true){
			playerscore = PlayerPrefs.GetInt("ChampionshipPoints-12-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints-12-playerloon", playerscore - 16);
			penaltygiven = false;
		}


		// Clears the stored flag so the next start sees no penalty, while the local field stays 1
		// and keeps the warning showing.
		if (penalty == 1) {
			PlayerPrefs.SetInt ("Penalty", 0);
		}
		// flash counts up to just over 2 seconds and restarts at 0, giving roughly one second of
		// blank text and one second of warning text per cycle.
		flash = flash + Time.deltaTime;
		if (flash > 2) {
			flash = 0;
		}

		if (penalty == 0) {
			message.color = Color.white;
			message.text = "Make Sure You Exit The Game Properly";
		}
		// A penalty with championship number 0 leaves the message as it was.
		if (penalty == 1 && championshipnumber > 0) {
			if (flash > 1) {
				message.color = Color.yellow;
				message.text = "You have been given a penalty in the championship you was taking part in for not exiting the game properly!";
				penaltysound.SetActive (true);
			}
			if (flash < 1) {
				message.text = string.Empty;
			}
		}
	}
}
