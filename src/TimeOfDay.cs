/*
 * Picks the lighting for a race once. On the first Update it finds the Day, LowSun and Night
 * objects and reads the current championship. For championships 1 to 12 it also reads that
 * championship's saved race number. Where a rule matches, it activates one of the three objects
 * and deactivates the other two; the stop flag makes every later frame do nothing.
 */
using UnityEngine;

public class TimeOfDay : MonoBehaviour {


		public int racenumber;
		public int championshipnumber;
		public GameObject Day;
		public GameObject LowSun;
		public GameObject Night;
		public bool stop;
	
	// Update is called once per frame
	void Update () 
	{
				// GameObject.Find returns only active objects, so all three must be active in the
				// scene when this first runs.
				if (!stop) 
				{
						//day object reference
						Day = GameObject.Find ("TimeOfDay/Day");
						//low sun object reference
						LowSun = GameObject.Find ("TimeOfDay/LowSun");
						//night object reference
						Night = GameObject.Find ("TimeOfDay/Night");
			
						//works out what race number for any championship
						//rallies have multiple race immaculates
						//so need to get the race number
						championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
						// The key is racenumberloon followed by the championship number; unmatched
						// numbers leave racenumber at its previous value.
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
			
						if (championshipnumber == 5) {
								racenumber = PlayerPrefs.GetInt ("racenumberloon5", 0);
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
						////////////////////////////////////////////////////////////end of championship number

			
						if (championshipnumber == 0 || championshipnumber == 1 || championshipnumber == 2 || championshipnumber == 3 || championshipnumber == 4) 
						{
								// Championships 0 to 4 always race in daylight; 0 is also the
								// default when nothing is saved.
								Day.SetActive (true);
								LowSun.SetActive (false);
								Night.SetActive (false);
						}
			
						if (championshipnumber == 5 || championshipnumber == 12) 
						{
								Day.SetActive (false);
								LowSun.SetActive (true);
								Night.SetActive (false);
						}
			
						if (championshipnumber == 6 || championshipnumber == 9) 
						{
								Day.SetActive (false);
								LowSun.SetActive (false);
								Night.SetActive (true);
						}
			
						// Championships 7, 8 and 10 vary by race: race 1 is day, race 2 is low
						// sun, and race 3 or 4 is night. Example: championship 8 with
						// racenumberloon8 at 2 gives LowSun.
						if (championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10) 
						{
								if (racenumber == 1) 
								{
										Day.SetActive (true);
										LowSun.SetActive (false);
										Night.SetActive (false);
								}
						}
			
						if (championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10) 
						{
								if (racenumber == 2) 
								{
										Day.SetActive (false);
										LowSun.SetActive (true);
										Night.SetActive (false);
								}
						}
			
			
						if (championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10) 
						{
								if (racenumber == 3 || racenumber == 4) 
								{
										Day.SetActive (false);
										LowSun.SetActive (false);
										Night.SetActive (true);
								}
						}
		
		
						// Championship 323 also gets night, and no race number is read for it.
						if (championshipnumber == 323) 
						{
								Day.SetActive (false);
								LowSun.SetActive (false);
								Night.SetActive (true);
						}


						// Set even when no rule matched, such as championship 11 or race 5 of
						// championship 7, so the objects then keep their scene states.
						stop = true;
				}//if stop
				
	}// end update function
}// end time of day class 
