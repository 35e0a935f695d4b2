using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	public GameObject MainMenu;
	public GameObject nextrace;
	public GameObject restart;
	public GameObject champtable;
	public GameObject posrace;
	public GameObject retire;

	public GameObject chase;
	//a boolean to determine the paused state
	public bool Paused;
	
	//a menu number 
	public int menunumber;
	
	public int restartC;
	public bool restartbool;
	public int streak;

	public int mode;

	public int championshipnumber;

	public bool free;
	
	
	// Use this for initialization
	void Start () {

		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);

		// A championship race raises a penalty flag that only MainMenubt clears, so leaving any
		// other way carries it into the next session.
		if (free == false) {
			if (championshipnumber > 0) {
				PlayerPrefs.SetInt ("Penalty", 1);
					}
			}
		mode = PlayerPrefs.GetInt ("mode", 0);
		streak = PlayerPrefs.GetInt ("wf", 0);

		//resets time scale
		Time.timeScale = 1;
		AudioListener.volume = 1;

		restartC = PlayerPrefs.GetInt ("restart", 0);
	}
	
	// Update is called once per frame
	void Update () {
		// The restart happens in Update: the counter is saved, and time and audio are reset before
		// the scene reloads.
		if(restartbool==true)
		{
			restartC = restartC+1;
			PlayerPrefs.SetInt ("restart", restartC);
			PlayerPrefs.Save ();
			menunumber = 0;
			Paused = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.LoadLevel (Application.loadedLevel);
		}


		// Holding the n key shows the next-race button at any time.
		if (Input.GetKey ("n")) {
			nextrace.SetActive(true);
		}
	}
	
	//public function so your button can access this function
	public void Pause(){
		menunumber++;
	
		//pause the game
		if(menunumber == 1){
			// true to stop code
			Paused = true;
			// shows the pause menu buttons
			if (mode == 0) {
				MainMenu.SetActive(true);
			} 
			posrace.SetActive(false);
			// stops time so the game seems paused
			Time.timeScale = 0f;
						//paused cam
			chase.GetComponent<VehicleCameraFollow>().paused = true;
			AudioListener.volume = 0;
			// Mode 1 shows retire and the championship table; mode 0 shows the main menu and
			// restart.
			if (mode == 1) {
				retire.SetActive(true);
				champtable.SetActive(true);
			}
			if (mode == 0) {
				restart.SetActive(true);
			}
		}

		//resume the game
		if(menunumber == 2){
			// to restart the code
			Paused = false;
			// restarts time so it continues
				Time.timeScale = 1;
			chase.GetComponent<VehicleCameraFollow>().paused = false;
			AudioListener.volume = 1;
			// gets rid of the pause buttons
			MainMenu.SetActive(false);
			champtable.SetActive (false);
			nextrace.SetActive(false);
			restart.SetActive(false);
			posrace.SetActive (true);
			// and resets the menu numbers
			menunumber = 0;
			if (mode == 1) {
				retire.SetActive(false);
			}
		}		
	}
	public void Restart(){
		restartbool = true;
	}

	public void MainMenubt()
	{
		// Leaving this way clears the penalty, resets the win streak and stores positionKey 160
		// before loading the main menu.
		PlayerPrefs.SetInt ("Penalty", 0);
		PlayerPrefs.SetFloat ("positionKey", 160);
		Paused = false;
		PlayerPrefs.SetInt ("wf", 0);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel ("SaloonsUnleashedMainMenu");
	}
}
