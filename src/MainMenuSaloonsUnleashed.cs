/*
 * Drives the main menu. Awake restores runtime settings and reads saved progress from PlayerPrefs.
 * Public handlers wired to UI buttons swap which panels are active and move hidecarslogo between
 * the top and bottom anchors, and Update polls the flags those handlers set. Championship handlers
 * write the championship number, mode and class keys to PlayerPrefs and set track; Update reads
 * championshipnumber back each frame to decide whether the start or continue buttons show.
 * startchamp, conchamp and loadWorld end by loading a race scene, by name or through
 * loadChampionshipTrack, and all state shared with race scenes travels through PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSaloonsUnleashed : MonoBehaviour {
	
	public GameObject gamecompletedeasy;
	public GameObject gamecompletedmedium;
	public GameObject gamecompletedhard;
	public GameObject gamecompletedbutton;
	public GameObject mainmenu;
	public GameObject store;
	public GameObject options;
	public GameObject championshipsscreen;
	public GameObject startchampionship;
	public GameObject startnewchampionship;
	public GameObject continuechamp;
	public GameObject back1; 
	public GameObject graphicsWarning;
	public Transform hidecarslogo;
	public Transform bottom;
	public Transform top;
	/// <summary>
	/// Index fed to loadChampionshipTrack; each career loader sets a fixed value or a random draw
	/// here, and startchamp may replace it for championships 7 and 8.
	/// </summary>
	public int track; //track where championship paused
	/// <summary>
	/// Copy of the saved championshipnumber key, refreshed at the end of every Update and again at
	/// the top of conchamp; the loaders write the key, not this field.
	/// </summary>
	public int championshipnumber;
	public int champquit1;// championship quit track
	public int champquit2;// championship quit track
	public int champquit3;// championship quit track
	public int champquit4;// championship quit track
	public int champquit5;// championship quit track
	public int champquit6;// championship quit track
	public int champquit7;// championship quit track
	public int champquit8;// championship quit track
	public int champquit9;// championship quit track
	public int champquit10;// championship quit track
	public int champquit11;// championship quit track
	public int champquit12;// championship quit track
	/// <summary>
	/// Filled from the matching started keys in Update; 0 shows the start-new button, 1 shows
	/// continue. There is no champ11 field, and championship 11 is started by loadWorld without
	/// this panel.
	/// </summary>
	public int champ1;// championship started bool
	public int champ2;// championship started bool
	public int champ3;// championship started bool
	public int champ4;// championship started bool
	public int champ5;// championship started bool
	public int champ6;// championship started bool
	public int champ7;// championship started bool
	public int champ8;// championship started bool
	public int champ9;// championship started bool
	public int champ10;// championship started bool
	public int champ12;// championship started bool
	public GameObject singleraceopt;
	public int racenumber;
	/// <summary>
	/// Set by deleteprogress and consumed on the next Update, which wipes PlayerPrefs and clears it
	/// so the wipe happens once.
	/// </summary>
	public bool deletestats;
	/// <summary>
	/// Track index drawn in the first Update and redrawn while it is 5 or 11; read by loadBritish,
	/// startchamp and the national decider in conchamp.
	/// </summary>
	public int random;
	/// <summary>
	/// Drawn once alongside random and not redrawn, so unlike random it can be 5 or 11; read by
	/// loadORC and loadWorld.
	/// </summary>
	public int randomORC;
	
	/// <summary>
	/// Reads the same key as level but without the 0.3 fallback, so on a first run it is 0 while
	/// level is 0.3.
	/// </summary>
	public float adaptivenumber;
	
	/// <summary>
	/// Set by every career loader except loadWorld, and cleared by championships(); while false,
	/// Update keeps the start panel hidden.
	/// </summary>
	public bool startchampionshipbool;
	/// <summary>
	/// Latches once the started flags have been read so those PlayerPrefs reads in Update happen
	/// once; only a scene reload, which rebuilds the component, resets it.
	/// </summary>
	public bool stop;
	/// <summary>
	/// Makes the first Update draw both random track indices, then is cleared.
	/// </summary>
	public bool startrandom = true;
	
	
	/// <summary>
	/// Progress values read in Awake; only their sum is used here, to decide gamecomplete.
	/// </summary>
	public int scottishp;
	public int irishp;
	public int britishp;
	public int nationalp;
	public int orcp;
	public int goldp;
	public bool gamecomplete;
	
	/// <summary>
	/// Set once random has had to be redrawn.
	/// </summary>
	public bool test;
	/// <summary>
	/// Difficulty read from the level key in Awake, defaulting to 0.3; gamecompletedchosen picks a
	/// completion screen by it.
	/// </summary>
	public float level;
     
/// <summary>
/// Runs before any button handler, so panels and saved values are in place by the first frame.
/// timeScale and the listener volume are global and can be left changed by a previous scene, so
/// they are set back to normal here.
/// </summary>
private void  Awake (){
	Time.timeScale = 1;
	AudioListener.volume = 1;
	level = PlayerPrefs.GetFloat ("level", 0.3f);
	adaptivenumber = PlayerPrefs.GetFloat("level");
		
	// Caps rendering at 30 frames per second for the whole application, not just this menu.
	Application.targetFrameRate = 30;
		
		
		mainmenu.SetActive(true);
		
		options.SetActive(false);
		
		startchampionship.SetActive(false);
		
		singleraceopt.SetActive(false);
		
		// Each quit-track value falls back to 1 when its key has never been written.
		champquit1 = PlayerPrefs.GetInt("Champquit1", 1);
        champquit2 = PlayerPrefs.GetInt("Champquit2", 1);
        champquit3 = PlayerPrefs.GetInt("Champquit3", 1);
        champquit4 = PlayerPrefs.GetInt("Champquit4", 1);
        champquit5 = PlayerPrefs.GetInt("Champquit5", 1);
        champquit6 = PlayerPrefs.GetInt("Champquit6", 1);
        champquit7 = PlayerPrefs.GetInt("Champquit7", 1);
        champquit8 = PlayerPrefs.GetInt("Champquit8", 1);
        champquit9 = PlayerPrefs.GetInt("Champquit9", 1);
        champquit10 = PlayerPrefs.GetInt("Champquit10", 1);
        champquit11 = PlayerPrefs.GetInt("Champquit11", 1);
        champquit12 = PlayerPrefs.GetInt("Champquit12", 1);
		scottishp = PlayerPrefs.GetInt("currentscottish", 0);
		irishp = PlayerPrefs.GetInt("currentirish", 0);
		britishp = PlayerPrefs.GetInt("currentbritish", 0);
		nationalp = PlayerPrefs.GetInt("currentnational", 0);
		orcp = PlayerPrefs.GetInt("currentorc", 0);
		goldp = PlayerPrefs.GetInt("currentworld", 0);
		
		// The six saved values must sum above 5: six values of 1 give 6 and mark the game
		// complete, while five of 1 and one of 0 give 5 and do not.
		if(scottishp + irishp + britishp + orcp + nationalp + goldp > 5)
		{
			gamecomplete = true;
		}
		
		if(gamecomplete)
		{
			gamecompletedbutton.SetActive(true);
		}
		
		// bring up graphics option dropdown if it is first go
		if(!PlayerPrefs.HasKey("GraphicsQualityLevel"))
		{
			graphicsWarning.SetActive(true);
		}
		
		// With no saved choice this applies quality index 0, the first entry in the project's
		// quality list.
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("GraphicsQualityLevel", 0)); // set quality on start up. 
}
	
	
	/// <summary>
	/// Polls the flags set by button handlers, so several button effects that touch saved data take
	/// hold here on a later frame rather than in the handler.
	/// </summary>
	void Update()
	{
		if(startrandom)
		{
			// The int overload of Random.Range excludes its upper bound, so both values fall in 1
			// to 12, the same range loadChampionshipTrack handles.
			random = Random.Range(1,13);
			randomORC = Random.Range(1,13);
			startrandom = false;
		}
		
		
		// A 5 is redrawn here and an 11 below; a 5 redrawn as 11 is caught by the next check in
		// the same frame, but an 11 redrawn as 5 waits one frame. random thus settles on one of
		// the other ten tracks.
		if(random == 5)
		{
			random = Random.Range(1,13);
			test = true;
		}
		
		if(random == 11)
		{
			random = Random.Range(1,13);
			test = true;
		}
		
		 
		
		// Reads the started flags only on the first frame a career loader has set
		// startchampionshipbool; afterwards stop keeps them cached, even if another championship
		// is picked.
		if(startchampionshipbool && !stop)
		{
			champ1 = PlayerPrefs.GetInt("midlandstarted", 0);
			champ2 = PlayerPrefs.GetInt("eaststarted", 0);
			champ3 = PlayerPrefs.GetInt("longhaulstarted", 0);
			champ4 = PlayerPrefs.GetInt("southstarted", 0);
			champ5 = PlayerPrefs.GetInt("tarmacstarted", 0);
			champ6 = PlayerPrefs.GetInt("nationalstarted", 0);
			champ7 = PlayerPrefs.GetInt("orcstarted", 0);
			champ8 = PlayerPrefs.GetInt("britishstarted", 0);
			champ9 = PlayerPrefs.GetInt("scottishstarted", 0);
			champ10 = PlayerPrefs.GetInt("irishstarted", 0);
			champ12 = PlayerPrefs.GetInt("shalestarted", 0);
			
			stop = true;
		}
		
		if(!startchampionshipbool)
		{
			startchampionship.SetActive(false);
		}
		
		if(startchampionshipbool)
	  	{
		// && binds tighter than ||, so this is a list of number-and-flag pairs: championshipnumber
		// 4 with champ4 equal to 0 matches the fourth pair. A not-yet-started championship shows
		// the start-new button and hides continue.
		if(championshipnumber == 1 && champ1 == 0 || championshipnumber == 2 && champ2 == 0|| championshipnumber ==  3 && champ3 == 0 || championshipnumber == 4 && champ4 == 0 || championshipnumber == 5 && champ5 == 0 || championshipnumber == 6 && champ6 == 0 || championshipnumber == 7 && champ7 == 0 || championshipnumber == 8 && champ8 == 0 || championshipnumber == 9 && champ9 == 0 || championshipnumber == 10 && champ10 == 0 || championshipnumber == 12 && champ12 == 0)
		{
		startchampionship.SetActive(true);
		startnewchampionship.SetActive(true);
		continuechamp.SetActive(false);
		}
	  }
		
		if(startchampionshipbool)
	  	{
		// Same pairing for started championships; continue is shown, but startnewchampionship is
		// not touched here, so it keeps whatever state it already had.
		if(championshipnumber == 1 && champ1 == 1 || championshipnumber == 2 && champ2 == 1|| championshipnumber ==  3 && champ3 == 1 || championshipnumber == 4 && champ4 == 1 || championshipnumber == 5 && champ5 == 1 || championshipnumber == 6 && champ6 == 1 || championshipnumber == 7 && champ7 == 1 || championshipnumber == 8 && champ8 == 1 || championshipnumber == 9 && champ9 == 1 || championshipnumber == 10 && champ10 == 1 || championshipnumber == 12 && champ12 == 1)
		{
		startchampionship.SetActive(true);
		continuechamp.SetActive(true);
			}
		
		}
		
		if(deletestats)
		{
			// Wipes every saved key, then writes one key back straight away so it survives the
			// wipe.
			PlayerPrefs.DeleteAll();
			deletestats = false;
			PlayerPrefs.SetInt("fullgame16_11_2016", 1);
			
		}
		
		
		// Read last, so the checks above use the value from the previous frame: a loader that
		// writes championshipnumber on a click is reflected in the panels one frame later.
		championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);
		
	}
		
		/// <summary>
		/// Picks a completion screen by level: 0.3 shows easy, 0.5 medium, and 4, as written by
		/// level4, hard. It then hides the menu panels and raises the logo to the top anchor.
		/// </summary>
		public void gamecompletedchosen()
		{
			if (level < 0.4)
			{
				gamecompletedeasy.SetActive(true);
			}
			if (level > 0.4 && level < 1)
			{
				gamecompletedmedium.SetActive(true);
			}
			if (level > 1)
			{
				gamecompletedhard.SetActive(true);
			}
			
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = top.transform.position;
		
			options.SetActive(false);
			
			singleraceopt.SetActive(false);
		
			championshipsscreen.SetActive(false);
		
			startchampionship.SetActive(false);
		}
		
		/// <summary>
		/// Returns to the menu by hiding the store, the three completion screens, options, single
		/// races, the championship list and the start panel, with the logo back at the top anchor.
		/// </summary>
		public void mainmenubt()
		{
			store.SetActive(false);
			
			gamecompletedeasy.SetActive(false);
			
			gamecompletedmedium.SetActive(false);
			
			gamecompletedhard.SetActive(false);
			
			mainmenu.SetActive(true);
			
			hidecarslogo.transform.position = top.transform.position;
		
			options.SetActive(false);
			
			singleraceopt.SetActive(false);
			
			championshipsscreen.SetActive(false);
		
			startchampionship.SetActive(false);
		}
		
		/// <summary>
		/// Only hides the main menu and shows the store; the other panels keep their current state.
		/// </summary>
		public void storebt()
		{
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
			
			store.SetActive(true);
		
		
		}
		
		/// <summary>
		/// Swaps to options with the logo lowered to the bottom anchor, hiding the championship,
		/// start and single-race panels first.
		/// </summary>
		public void optionsbt()
		{
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
			
			championshipsscreen.SetActive(false);
		
			startchampionship.SetActive(false);
			
			singleraceopt.SetActive(false);
			
			options.SetActive(true);
		}
		
		/// <summary>
		/// Clears startchampionshipbool so Update keeps the start panel hidden while the list is
		/// shown; stop stays set, so started flags read earlier remain cached.
		/// </summary>
		public void championships()
		{
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
		
			startchampionship.SetActive(false);
			
			championshipsscreen.SetActive(true);
			
			startchampionshipbool = false;
		
		
		}
		
		public void singleracesmenu()
		{
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
			
			singleraceopt.SetActive(true);
			
			options.SetActive(false);
		
			startchampionship.SetActive(false);
			
			championshipsscreen.SetActive(false);
		}
		
		/// <summary>
		/// Hides the menus without showing a panel of its own and leaves startchampionshipbool
		/// unchanged.
		/// </summary>
		public void startchampionships()
		{
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
		
			
			championshipsscreen.SetActive(false);
		}
		
		
		
		
		/// <summary>
		/// The single-race loaders share one pattern: championshipnumber 0, so no career panel or
		/// conchamp branch matches; mode, wf and raceclass 0; then the scene is loaded by name.
		/// </summary>
		public void loadSkegness()
		{
			PlayerPrefs.SetInt("championshipnumber",0); 
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonSkegness");
		}
		
		public void loadmildenhall()
		{
			PlayerPrefs.SetInt("championshipnumber",0); 
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonMildenhall");
		}
		
		public void loadTaunton()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonTaunton");
		}
		
		public void loadCoventry()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonCov");
		}
		
		public void loadCowdie()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonCowdie");
		}
		
		public void loadIpswich()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel ("loonIpswich");
		}
		
		public void loadNIR()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonNIR");
		}
		
		public void loadSheffield()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonSheffield");
		}
		
		public void loadStDay()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonStDay");
		}
		
		public void loadStoke()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland

			Application.LoadLevel("loonStoke");
		}
		
		
		public void loadNutts()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonNutts");
		}
		
		public void loadLynn()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonLynn");
		}
		
		
		/// <summary>
		/// Unlike the other single races, both mayhem loaders also write championshipnumber 323 and
		/// reset 1 before loading.
		/// </summary>
		public void loadMayhem()
		{
			PlayerPrefs.SetInt("championshipnumber",323);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			PlayerPrefs.SetInt("reset",1);
			Application.LoadLevel("loonMayhem");
		}
		
		public void loadMayhem2()
		{
			PlayerPrefs.SetInt("championshipnumber",323);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			PlayerPrefs.SetInt("reset",1);
			Application.LoadLevel("loonMayhem2");
		}
		
		public void loadWimbledon()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonWimbledon");
		}
		
		public void loadCrimmond()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonCrimmond");
		}
		
		public void loadXmas()
		{
			PlayerPrefs.SetInt("championshipnumber",0);
			PlayerPrefs.SetInt("mode",0); //not caareer
			PlayerPrefs.SetInt("wf",0); //not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland
			Application.LoadLevel("loonxmas");
		}
		
		
		
		
		
		/// <summary>
		/// The career loaders write championshipnumber, mode 1, wf and raceclass, and all but
		/// loadWorld also write carset. They hide the menu panels, set startchampionshipbool so
		/// Update shows the start panel, and store the opening track. No scene loads until
		/// startchamp or conchamp is pressed.
		/// </summary>
		public void loadmidland()
		{
			PlayerPrefs.SetInt("championshipnumber",1);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",1); //midland & Eastern set
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 10; //Stoke
			
			
			
		}
		
		public void loadeast()
		{
			PlayerPrefs.SetInt("championshipnumber",2);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",2); //eastern
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 2; //Mildenhall
			
			
		}
		
		public void loadlonghaul()
		{
			PlayerPrefs.SetInt("championshipnumber",3);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",1); //Midland
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 5; //cowdie
			
			
		}
		
		/// <summary>
		/// track copies random at click time, but startchamp copies random again for championship
		/// 8, so the opening track is whatever random holds when start is pressed.
		/// </summary>
		public void loadBritish()
		{
			PlayerPrefs.SetInt("championshipnumber",8);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",1); //midland
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = random;
			
			
		}
		
		
		public void loadSouth()
		{
			PlayerPrefs.SetInt("championshipnumber",4);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",1); // national
			PlayerPrefs.SetFloat("carset",2); // Eastern/southern
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 3; //taunton
		}
		
		public void loadtarmac()
		{
			PlayerPrefs.SetInt("championshipnumber",5);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",1); //national 
			PlayerPrefs.SetFloat("carset",1); //midland
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 5; //cowdie
			
			
		}
		
		public void loadNational()
		{
			PlayerPrefs.SetInt("championshipnumber",6);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",1); //national 
			PlayerPrefs.SetFloat("carset",1); //midland
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 4; //coventry
			
			
		}
		
		/// <summary>
		/// Saves randomORC under ORCtrack; for championship 7, startchamp later replaces track with
		/// random and saves it under orctrack, the key conchamp reads.
		/// </summary>
		public void loadORC()
		{
			PlayerPrefs.SetInt("championshipnumber",7);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",2); //eastern
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = randomORC;
			
			PlayerPrefs.SetInt("ORCtrack",randomORC);
			
			
		}
		
		public void loadScottish()
		{
			PlayerPrefs.SetInt("championshipnumber",9);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",0); //midland 
			PlayerPrefs.SetFloat("carset",1); //Midland
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 5; //located at Cowdie
			
			
		}
		
		public void loadIrish()
		{
			PlayerPrefs.SetInt("championshipnumber",10);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",1); //national 
			PlayerPrefs.SetFloat("carset",2); //eastern
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 11; //nutts 
			
			
		}
		
		
		
		/// <summary>
		/// Unlike the other career loaders, this writes no carset, leaves startchampionshipbool
		/// alone and loads the randomORC track at once, so no start or continue panel appears and
		/// startnew is not written.
		/// </summary>
		public void loadWorld()
		{
			PlayerPrefs.SetInt("championshipnumber",11);
			PlayerPrefs.SetInt("mode",1); //caareer
			PlayerPrefs.SetInt("wf",1); // world championship
			PlayerPrefs.SetInt("raceclass",1); // national
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			
			championshipsscreen.SetActive(false);
			
			track = randomORC; //random deciders for orc
			
			PlayerPrefs.SetInt("ORCtrack",randomORC);
			
			loadChampionshipTrack();
			
			
		}
		
		public void loadShale()
		{
			PlayerPrefs.SetInt("championshipnumber",12);
			PlayerPrefs.SetInt("mode",1); // caareer
			PlayerPrefs.SetInt("wf",0);  // not world championship
			PlayerPrefs.SetInt("raceclass",1); //national 
			PlayerPrefs.SetFloat("carset",2);// eastern
			mainmenu.SetActive(false);
			
			hidecarslogo.transform.position = bottom.transform.position;
		
			singleraceopt.SetActive(false);
		
			options.SetActive(false);
			
			startchampionshipbool = true;
			
			championshipsscreen.SetActive(false);
			
			track = 4; //coventry
			
			
		}
		
		
		/// <summary>
		/// Relies on championshipnumber having been refreshed by Update since the loader ran. For
		/// championships 7 and 8 the random track is saved so conchamp can reload the same venue
		/// later.
		/// </summary>
		public void startchamp()
		{
			if(championshipnumber == 7)
			{
				PlayerPrefs.SetInt("orctrack",random);
				
				track = random;
				
				
			}
			
			if(championshipnumber == 8)
			{
				PlayerPrefs.SetInt("britishtrack",random);
				
				track = random;
				
				
			}
			
			Debug.LogWarning("Starting New Championship at Track: " + track);
			
			// Marks the next race scene as the first of a new championship; conchamp does not
			// write this key.
			PlayerPrefs.SetInt("startnew",1); //new championship
			
			loadChampionshipTrack();
		}
		
		/// <summary>
		/// Re-reads championshipnumber straight from PlayerPrefs, so it does not wait on Update's
		/// one-frame delay. Each championship keeps its own racenumberloon counter, and for most
		/// championships the race number picks the venue. A number outside a championship's list
		/// loads nothing.
		/// </summary>
		public void conchamp()
		{
			
			championshipnumber = PlayerPrefs.GetInt("championshipnumber",0);
			
			if(championshipnumber == 1)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon1",0);
			}
			
			if(championshipnumber == 1)
			{
			// Midland alternates scenes: races 1, 3 and 5 load loonCov, and races 2 and 4 load
			// loonStoke.
			if (racenumber == 1 || racenumber == 3 || racenumber == 5)
			{
				Application.LoadLevel("loonCov");
				
			}
			}

			if(championshipnumber == 1)
			{
			if (racenumber == 2 || racenumber == 4)
			{
				Application.LoadLevel("loonStoke");
				
			}
			}
			
			if(championshipnumber == 2)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon2",0);
			}
			
			if(championshipnumber == 2)
			{
			// Races cycle through three scenes: 1, 4 and 7 load loonLynn; 2, 5 and 8 load
			// loonSkegness; 3 and 6 load loonMildenhall.
			if (racenumber == 1 || racenumber == 4 || racenumber == 7)
			{
				Application.LoadLevel("loonLynn");
			}
			}
			
			if(championshipnumber == 2)
			{
			if (racenumber == 2 || racenumber == 5 || racenumber == 8)
			{
				Application.LoadLevel("loonSkegness");			
			}
			}
			
			if(championshipnumber == 2)
			{
			if (racenumber == 3 || racenumber == 6)
			{
				Application.LoadLevel("loonMildenhall");
			}
			}
			
			
			
			
			if(championshipnumber == 3)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon3",0);
			}
			
			if(championshipnumber == 3)
			{
			// Same three-race cycle: 1, 4 and 7 load loonSheffield; 2, 5 and 8 load loonNutts; 3
			// and 6 load loonCowdie.
			if (racenumber == 1 || racenumber == 4 || racenumber == 7)
			{
				Application.LoadLevel("loonSheffield");
			}
			}
			
			if(championshipnumber == 3)
			{
			if (racenumber == 2 || racenumber == 5 || racenumber == 8)
			{
				Application.LoadLevel("loonNutts");
			}
			}
			
			if(championshipnumber == 3)
			{
			if (racenumber == 3 || racenumber == 6)
			{
				Application.LoadLevel("loonCowdie");
				
			}
			}
			
			
			if(championshipnumber == 4)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon4",0);
			}
			
			if(championshipnumber == 4)
			{
			// Championship 4 pairs races four apart: 1 and 5 load loonIpswich, 2 and 6 load
			// loonNIR, 3 and 7 load loonStDay, and race 4 alone loads loonTaunton.
			if (racenumber == 1 || racenumber == 5)
			{
				Application.LoadLevel("loonIpswich");
			}
			}
			
			if(championshipnumber == 4)
			{
			if (racenumber == 2 || racenumber == 6)
			{
				Application.LoadLevel("loonNIR");
			}
			}
			
			if(championshipnumber == 4)
			{
			if (racenumber == 3 || racenumber == 7)
			{
				Application.LoadLevel("loonStDay");
			}
			}
			
			if(championshipnumber == 4 && racenumber == 4)
			{
				Application.LoadLevel("loonTaunton");
			}
			
			
			if(championshipnumber == 5)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon5",0);
			}
			
			// Championship 5 uses a fixed order of six scenes, one for each race number from 1 to
			// 6.
			if(championshipnumber == 5 && racenumber == 1)
			{
				Application.LoadLevel("loonIpswich");
			}
			
			if(championshipnumber == 5 && racenumber == 2)
			{
				Application.LoadLevel("loonNIR");
			}

			if(championshipnumber == 5 && racenumber == 3)
			{
				Application.LoadLevel("loonSkegness");
			}
			
			if(championshipnumber == 5 && racenumber == 4)
			{
				Application.LoadLevel("loonStDay");
			}
			
			if(championshipnumber == 5 && racenumber == 5)
			{
				Application.LoadLevel("loonTaunton");
			}

			if(championshipnumber == 5 && racenumber == 6)
			{
				Application.LoadLevel("loonNutts");
			}
			
			
			if(championshipnumber == 6)
			{
			racenumber = PlayerPrefs.GetInt("racenumberloon6",0);
			}
			

			// A national series with no race run yet starts at Cowdie too, and the Scottish's one
			// venue is Cowdie.
			if(championshipnumber == 6 && (racenumber == 1 || racenumber == 0) || championshipnumber == 9)
				{
					Application.LoadLevel("loonCowdie");
				}
			
			// National races 2 to 11 each map to a single scene by name.
			if(championshipnumber == 6 && racenumber == 2)
			{
				Application.LoadLevel("loonIpswich");
			}
			
			if(championshipnumber == 6 && racenumber == 3)
			{
				Application.LoadLevel("loonLynn");
			}
			
			if(championshipnumber == 6 && racenumber == 4)
			{
				Application.LoadLevel("loonMildenhall");
			}
			
			if(championshipnumber == 6 && racenumber == 5)
			{
				Application.LoadLevel("loonNIR");
			}

			if(championshipnumber == 6 && racenumber == 6)
			{
				Application.LoadLevel("loonSheffield");
			}
			
			if(championshipnumber == 6 && racenumber == 7)
			{
				Application.LoadLevel("loonSkegness");
			}
			
			if(championshipnumber == 6 && racenumber == 8)
			{
				Application.LoadLevel("loonStDay");
			}
			
			if(championshipnumber == 6 && racenumber == 9)
			{
				Application.LoadLevel("loonStoke");
			}
			
			if(championshipnumber == 6 && racenumber == 10)
			{
				Application.LoadLevel("loonTaunton");
			}
			
			if(championshipnumber == 6 && racenumber == 11)
			{
				Application.LoadLevel("loonNutts");
			}
			
			if(championshipnumber == 6 && racenumber == 12)
			{
				
				track = random; // last race is the decider for national championship
			
			// Loads through the track switch instead of by name, because the decider's venue is
			// the random draw.
			loadChampionshipTrack();	
				
			}
			
			//ORC      *********************************
			
			if(championshipnumber == 7)
			{
			// ORC does not use racenumber to choose a venue; every race reloads the track
			// startchamp saved. A missing key gives 0, which loadChampionshipTrack only logs as an
			// error.
			racenumber = PlayerPrefs.GetInt("racenumberloon7",0);
			track = PlayerPrefs.GetInt("orctrack",0); 
			loadChampionshipTrack();
				
			}
			
			// British Car Championship
			
			
			
			if(championshipnumber == 8)
			{
			// As with ORC, every British race reloads the track startchamp saved under
			// britishtrack.
			racenumber = PlayerPrefs.GetInt("racenumberloon8",0);
			track = PlayerPrefs.GetInt("britishtrack",0); 
			loadChampionshipTrack();
				
			}
			
			// Irish Card Championship
			
			if(championshipnumber == 10)
			{
			// racenumber is read here only for the final check below; every Irish race loads the
			// same scene.
			racenumber = PlayerPrefs.GetInt("racenumberloon10",0);
			
				Application.LoadLevel("loonNutts"); //irish on nutts ORC1
			}
			
			//shale  championship ****
			
			if(championshipnumber == 12)
			{
			// Shale races 1 to 4 load loonLynn, loonMildenhall, loonStoke and loonSheffield in
			// that order.
			racenumber = PlayerPrefs.GetInt("racenumberloon12",0);
			if (racenumber == 1)
			{
				Application.LoadLevel("loonLynn");
			}
			if (racenumber == 2)
			{
				Application.LoadLevel("loonMildenhall");
			}
			if (racenumber == 3)
			{
				Application.LoadLevel("loonStoke");
			}
			if (racenumber == 4)
			{
				Application.LoadLevel("loonSheffield");
			}
			}
			
			// After 3 races the next one is the final for championships 7, 8 and 10. This flag is
			// written after the LoadLevel request above, which is carried out at the end of the
			// frame, so the new scene can still read it.
			if(championshipnumber == 7 || championshipnumber == 8 || championshipnumber == 10)
			{
				if(racenumber == 3)
				{
				PlayerPrefs.SetInt("final",1);
				}
			}
			
			// The national series runs its final, the decider, after 12 races.
			if(championshipnumber == 6 && racenumber == 12)
			{
			PlayerPrefs.SetInt("final",1);
			}
			
			
		
		}
		
		/// <summary>
		/// Maps track values 1 to 12 to scene names; the order of cases does not matter. The
		/// mapping must agree with the numbers the loaders store: loadeast's 2 loads
		/// loonMildenhall. Any other value, including 0, only logs an error and loads nothing.
		/// </summary>
		private void loadChampionshipTrack()
		{
			switch (track)
			{
				
				case 1:	// skeggy
				Application.LoadLevel("loonSkegness");
				break;
				
				case 2:	// mildenhall
				Application.LoadLevel("loonMildenhall");
				break;
				
				case 3:	// taunton
				Application.LoadLevel("loonTaunton");
				break;
				
				case 4:	// coventry
				Application.LoadLevel("loonCov");
				break;
				
				case 5:	// cowdie
				Application.LoadLevel("loonCowdie");
				break;
				
				case 8:	// ipswich
				Application.LoadLevel("loonIpswich");
				break;
				
				case 9:	// NIR
				Application.LoadLevel("loonNIR");
				break;
				
				case 6:	// sheffield
				Application.LoadLevel("loonSheffield");
				break;
				
				case 7:	// st day
				Application.LoadLevel("loonStDay");
				break;
				
				case 10:	// stoke
				Application.LoadLevel("loonStoke");
				break;
				
				case 11:	// nutts
				Application.LoadLevel("loonNutts");
				break;
				
				case 12:	// lynn
				Application.LoadLevel("loonLynn");
				break;
				
				default:
				Debug.LogError("Trying to load a Championship Track but no valid 'track' set currently");
				break;
			}
		}
		
	/// <summary>
	/// Each of these link handlers opens a fixed external page through the platform's URL handler.
	/// </summary>
	public void loadfacebook()
	{
		Application.OpenURL("https://www.facebook.com/groups/example-racing-group/");

	}	

	public void loadasd()
	{
		 Application.OpenURL("https://www.facebook.com/example-sponsor/");

	}	

	public void loadfacebookmusic()
	{
		Application.OpenURL("https://www.facebook.com/example-band/");

	}	
	
	public void loadtwitter()
	{
		Application.OpenURL("https://twitter.com/example_studio/");

	}	
	
	public void loadstore()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.saloonsunleashed");

	}
	
	public void loadfennetec()
	{
		Application.OpenURL("http://www.studio.example/");

	}
	
	/// <summary>
	/// Writes difficulty 4, which gamecompletedchosen treats as hard; level is only read in Awake,
	/// so the field keeps its old value until the scene reloads.
	/// </summary>
	public void level4()
	{
		PlayerPrefs.SetFloat("level", 4);
		
	}
	
	/// <summary>
	/// Defers the wipe to Update rather than deleting here.
	/// </summary>
	public void deleteprogress()
	{
		deletestats = true;
		
	}
	
	public void removeGraphicsWarning()
	{
		graphicsWarning.SetActive(false);
	}
	
	/// <summary>
	/// Zeroes each championship's race counter, its started flag and its key ending in p. It then
	/// reloads the current scene, so Awake and the field defaults run again, which also clears stop
	/// and draws new random tracks.
	/// </summary>
	public void startnewseason()
	{
			PlayerPrefs.SetInt("racenumberloon1",0);
			PlayerPrefs.SetInt("racenumberloon2",0);
			PlayerPrefs.SetInt("racenumberloon3",0);
			PlayerPrefs.SetInt("racenumberloon4",0);
			PlayerPrefs.SetInt("racenumberloon5",0);
			PlayerPrefs.SetInt("racenumberloon6",0);
			PlayerPrefs.SetInt("racenumberloon7",0);
			PlayerPrefs.SetInt("racenumberloon8",0);
			PlayerPrefs.SetInt("racenumberloon9",0);
			PlayerPrefs.SetInt("racenumberloon10",0);
			PlayerPrefs.SetInt("racenumberloon11",0);
			PlayerPrefs.SetInt("racenumberloon12",0);
			PlayerPrefs.SetInt("midlandstarted",0);
			PlayerPrefs.SetInt("eaststarted",0);
			PlayerPrefs.SetInt("longhaulstarted",0);
			PlayerPrefs.SetInt("southstarted",0);
			PlayerPrefs.SetInt("nationalstarted",0);
			PlayerPrefs.SetInt("worldstarted",0);
			PlayerPrefs.SetInt("britishstarted",0);
			PlayerPrefs.SetInt("scottishstarted",0);
			PlayerPrefs.SetInt("irishstarted",0);
			PlayerPrefs.SetInt("shalestarted",0);
			PlayerPrefs.SetInt("tarmacstarted",0);
			PlayerPrefs.SetInt("orcstarted",0);
			PlayerPrefs.SetInt("midlandsp",0);
			PlayerPrefs.SetInt("eastp",0);
			PlayerPrefs.SetInt("longhaulp",0);
			PlayerPrefs.SetInt("southp",0);
			PlayerPrefs.SetInt("nationalp",0);
			PlayerPrefs.SetInt("worldp",0);
			PlayerPrefs.SetInt("britishp",0);
			PlayerPrefs.SetInt("scottishp",0);
			PlayerPrefs.SetInt("irishp",0);
			PlayerPrefs.SetInt("shalep",0);
			PlayerPrefs.SetInt("tarmacp",0);
			PlayerPrefs.SetInt("orcp",0);
			Application.LoadLevel(Application.loadedLevel);
			

	}
	
	public void exit()
	{
			PlayerPrefs.SetInt("Penalty",0); // make sure penalty side challenge bool off
			// Application.Quit has no effect when running inside the editor.
			Application.Quit();
	}
		
}
