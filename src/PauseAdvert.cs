using UnityEngine;

public class PauseAdvert : MonoBehaviour {
	public GameObject Advert;
	public GameObject logo;
	public GameObject hud;
	public GameObject skill;
	public GameObject chase;
	public GameObject controls;



	//a boolean to determine the paused state
	public bool Paused;
	
	//a menu number 
	public int menunumber;
	
	
	// Use this for initialization
	void Start () {		
		//turns off the pause screen graphic
		Advert.SetActive(false);
		
		//resets time scale
		Time.timeScale = 1;
		// Starts muted; Update unmutes and hides the logo once half a second has passed.
		AudioListener.volume = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeSinceLevelLoad > 0.5f && menunumber == 0 || menunumber == 2) {
			AudioListener.volume = 1;
			logo.SetActive(false);
		}
	}
	
	//public function so your button can access this function
	public void Pause(){
		// Each call toggles the menu: the first press pauses, the second resumes and returns the
		// counter to 0.
		menunumber++;
	
		//pause the game
		if(menunumber == 1){
			// true to stop code
			Paused = true;
			// shows the pause graphics
			Advert.SetActive(true);
			hud.SetActive(false);
			skill.SetActive(false);
			controls.SetActive(false);
			// stops time so the game seems paused
			Time.timeScale = 0.01f;
						//paused cam
			chase.GetComponent<VehicleCameraFollow>().paused = true;
			// Time runs at 1% rather than zero here, so scaled-time code still advances slowly
			// behind the pause graphic.
			AudioListener.volume = 0;
		}
		
		//resume the game
		if(menunumber == 2){
			// to restart the code
			Paused = false;
			controls.SetActive(true);
			hud.SetActive(true);
			skill.SetActive(true);
			// restarts time so it continues
			Time.timeScale = 1;
			chase.GetComponent<VehicleCameraFollow>().paused = false;
			AudioListener.volume = 1;
			// gets rid of the huge pause button
			Advert.SetActive(false);
			// and resets the menu numbers
			menunumber = 0;
		}		
	}
}
