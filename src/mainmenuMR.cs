/*
 * Main touch menu with nine track buttons, a bonus game button and Exit. Awake finds each
 * GUITexture by object name and clears two saved goal keys. Update loads the scene of the button
 * under a single ending touch.
 */
using UnityEngine;

public class mainmenuMR : MonoBehaviour {
	public GameObject loading;
	public GUITexture track1;
	public GUITexture track2;
	public GUITexture track3;
	public GUITexture track4;
	public GUITexture exitgame;
	
	public GUITexture track5;
	public GUITexture track6;
	public GUITexture track7;
	public GUITexture track8;
	public GUITexture track9;
	
	public GUITexture bonusgame;
	
	/// <summary>
	/// Keys of two saved goal values. Awake deletes both, so every load of this menu removes them
	/// and later reads fall back to their defaults.
	/// </summary>
	private string GoalKey1 = "Goal1";
	private string GoalKey2 = "Goal2";
	
	
	void Awake () {
		track1 =  GameObject.Find ("track1").GetComponent<GUITexture>();
		track2 =  GameObject.Find ("track2").GetComponent<GUITexture>();	
		track3 =  GameObject.Find ("track3").GetComponent<GUITexture>();
		track4 =  GameObject.Find ("track4").GetComponent<GUITexture>();	
		
		track5 =  GameObject.Find ("track5").GetComponent<GUITexture>();
		track6 =  GameObject.Find ("track6").GetComponent<GUITexture>();	
		track7 =  GameObject.Find ("track7").GetComponent<GUITexture>();
		track8 =  GameObject.Find ("track8").GetComponent<GUITexture>();	
		track9 =  GameObject.Find ("track9").GetComponent<GUITexture>();	
		
		bonusgame =  GameObject.Find ("bonusgame").GetComponent<GUITexture>();	
		
		exitgame =  GameObject.Find ("Exit").GetComponent<GUITexture>();	
		
		//Deleting playerprefs if there's any
		PlayerPrefs.DeleteKey(GoalKey1);
		PlayerPrefs.DeleteKey(GoalKey2);
		
	}
	
	void Start () {
		
	}
	
	void Update () {
		// Resetting timeScale each frame undoes any pause or slow motion carried over from the
		// scene that was left.
		Time.timeScale = 1.0f;
		if (Input.touchCount == 1) {
			// Only the first touch is read, and only while exactly one finger is down.
			Touch touch = Input.touches[0];
		
		  // Each button has its own independent check; scenes are loaded by name, so each name
		  // must match a scene included in the build.
		  if (touch.phase == TouchPhase.Ended && track1.HitTest (touch.position)) {
				loading.SetActive(true);
				Application.LoadLevel("Aussie");
			}
			
			if (touch.phase == TouchPhase.Ended && track2.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("3dgp2track");
			}
			
			if (touch.phase == TouchPhase.Ended && track3.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("OvalNew");
			}
			
			if (touch.phase == TouchPhase.Ended && track4.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("MicropowerNEW");
			}
			
			if (touch.phase == TouchPhase.Ended && track5.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("TestTracklayout");
			}
			
			if (touch.phase == TouchPhase.Ended && track6.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("TestVehiclePhysics");
			}
			
			if (touch.phase == TouchPhase.Ended && track7.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("3dStockTrack3");
			}
			
			if (touch.phase == TouchPhase.Ended && track8.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("bangertest");
			}
			
			if (touch.phase == TouchPhase.Ended && track9.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("caravantest");
			}
			
			// The bonus game goes through the same loading path as the tracks.
			if (touch.phase == TouchPhase.Ended && bonusgame.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("cartennis");
			}
			
			// Exit skips the loading object and calls Application.Quit, which has no effect in the
			// editor.
			if (touch.phase == TouchPhase.Ended && exitgame.HitTest (touch.position)) {
				 Application.Quit();
			}
			
			}
	
	}
}
