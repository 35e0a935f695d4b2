/*
 * Holds a car in place after a level loads until a release time, then frees its horizontal
 * movement and tells the car's other components that the race has started. Start records in
 * PlayerPrefs that the selected championship has begun, unless smallgame is set. Each frame,
 * Update picks the release time from the mode flags and runs a red-then-green light sequence for
 * nz. Once level time reaches the release time, Update unfreezes the X and Z positions, then
 * disables this component shortly afterwards.
 */
using UnityEngine;

public class releasecars : MonoBehaviour {
	private CarstatsAndGrade CarstatsAndGrade;
	public GameObject playercar;
	public bool bangers = true;
	public int br;
	public float release;
	
	public bool rebels;
	public bool fone;
	public bool loon;
	public bool survive;
	public bool nz;
	public bool letdadwin;
	public bool human = true;
	public float random;
	public GameObject redlight;
	public GameObject greenlight;
	public bool championshiprace;
	public int championshipnumber;
	public int fullgame;
	public bool smallgame;

	void Start () 
	{
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		random = Random. Range(6f,6.5f);
		playercar = GameObject.FindGameObjectWithTag ("Player");
		// Championship 11 and values above 12 set no flag, so those values leave every stored key
		// unchanged.
		if (smallgame == false){
		if (championshipnumber == 1) {
			PlayerPrefs.SetInt("midlandstarted", 1);}

		if (championshipnumber == 2) {
			PlayerPrefs.SetInt("eaststarted", 1);}

		if (championshipnumber == 3) {
			PlayerPrefs.SetInt("longhaulstarted", 1);}

		if (championshipnumber == 4) {
			PlayerPrefs.SetInt("southstarted", 1);}
			
		if (championshipnumber == 5) {
				PlayerPrefs.SetInt("tarmacstarted", 1);}

		if (championshipnumber == 6) {
				PlayerPrefs.SetInt("nationalstarted", 1);}

		if (championshipnumber == 7) {
				PlayerPrefs.SetInt("orcstarted", 1);}

		if (championshipnumber == 8) {
				PlayerPrefs.SetInt("britishstarted", 1);}

		if (championshipnumber == 9) {
				PlayerPrefs.SetInt("scottishstarted", 1);}

		if (championshipnumber == 10) {
				PlayerPrefs.SetInt("irishstarted", 1);}
		
		if (championshipnumber == 12) {
				PlayerPrefs.SetInt("shalestarted", 1);}
				
				
		}
	}





	void Update () 

	{	
	
		// During the first five seconds of a smallgame level, a stored fullgame value of 1 sends
		// the player back to the main menu.
		if (Time.timeSinceLevelLoad < 5f && smallgame == true) {
		fullgame = PlayerPrefs.GetInt ("fullgame16_11_2016", 0);
		if (fullgame == 1){
		Application.LoadLevel("SaloonsUnleashedMainMenu");}
		}

	
		if (Time.timeSinceLevelLoad < 1f &&loon == true) {
			// This reads the value only in the first second, and only when loon is set. The result
			// still applies the 8 second release below, whatever other mode flags are set.
			championshiprace = playercar.GetComponent<CarstatsAndGrade>().championshiprace;
			
			
}
		if (bangers == true &&Time.timeSinceLevelLoad >= 0.01f) {
			GetComponent<AiCarControllerBangertest>().enabled = false;
		}
		
	    	if (nz == false && br == 5|| br == 6 ) 
			{
				release = 5f;	
			}
			

			// The random release of 6 to 6.5 seconds falls inside the green window of 6 to 9
			// seconds, so an nz car moves off after the green light shows.
			if (nz == true && Time.timeSinceLevelLoad > 4f && Time.timeSinceLevelLoad < 6f) 
			{
			   
				redlight.SetActive (true);	
			}
			
				if (nz == true && Time.timeSinceLevelLoad > 6f && Time.timeSinceLevelLoad < 9f) 
			{
				redlight.SetActive (false);	
			   
				greenlight.SetActive (true);	
			}
			if (nz == true && Time.timeSinceLevelLoad > 9f) {
				greenlight.SetActive (false);
			}
			
			
			if (nz == true ) {
				release = random;
			}
			// This runs after the nz assignment, so a championship race overrides it with 8
			// seconds.
			if(championshiprace == true){
			release = 8f;
			}


		// From release until this component is disabled, every frame repeats the message and the
		// unfreezing.
		if (Time.timeSinceLevelLoad >= release) 
		{
		
			// The car's lap timer counts from its release.
			SendMessage("SetRaceStart", SendMessageOptions.DontRequireReceiver);
			
			if (bangers == true) {
				GetComponent<AiCarControllerBangertest>().enabled = true;
				// Clearing only these two bits leaves the Y position and rotation constraints as
				// they were.
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;}
			if (fone == true) {
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;}	

			if (human == true) {

				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;}
					if (rebels == true && human == false) {
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;}
					if (loon == true) {
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;
				}
					if (nz == true) {
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
				GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionZ;}
		}
		
        	// An nz car keeps this component for 4 seconds after release, so the light sequence
        	// can finish turning green off at 9 seconds. Other cars keep it for 1 second.
        	if (nz == false && Time.timeSinceLevelLoad >= release +1f) 
			{
				GetComponent<releasecars>().enabled = false;	

			}
				if (nz == true && Time.timeSinceLevelLoad >= release +4f) 
			{
				GetComponent<releasecars>().enabled = false;	

			}

// This is set after the release check, so it first takes effect on the next frame.
if (survive == true) {
release = 5f;}



}

}
