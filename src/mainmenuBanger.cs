/*
 * Touch menu for the banger tracks. Awake looks up each button's GUITexture by object name.
 * Update, when exactly one finger is down and that touch ends over a button, shows the loading
 * object and loads that button's scene, or quits for Exit.
 */
using UnityEngine;

public class mainmenuBanger : MonoBehaviour {
public GameObject loading;
	public GUITexture track1;
	public GUITexture track2;
	public GUITexture track3;
	public GUITexture track4;
	public GUITexture track5;
	public GUITexture exitgame;
	
	void Awake () {
		// GameObject.Find only returns active objects, so each named button must be active when
		// Awake runs or the GetComponent call fails.
		track1 =  GameObject.Find ("track1").GetComponent<GUITexture>();
		track2 =  GameObject.Find ("track2").GetComponent<GUITexture>();	
		track3 =  GameObject.Find ("track3").GetComponent<GUITexture>();
		track4 =  GameObject.Find ("track4").GetComponent<GUITexture>();	
		track5 =  GameObject.Find ("track5").GetComponent<GUITexture>();	
		exitgame =  GameObject.Find ("Exit").GetComponent<GUITexture>();	
	}

	void Start () {
		
	}
	
	void Update () {
		// Touches with two or more fingers are ignored entirely.
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
		
		  if (touch.phase == TouchPhase.Ended && track1.HitTest (touch.position)) {
				loading.SetActive(true);
				Application.LoadLevel("bangertest");
			}
			
			if (touch.phase == TouchPhase.Ended && track2.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("dirtoval");
			}
			
			if (touch.phase == TouchPhase.Ended && track3.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("bangerfig8");
			}
			
			if (touch.phase == TouchPhase.Ended && track4.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("dirtoval2");
			}
			
			if (touch.phase == TouchPhase.Ended && track5.HitTest (touch.position)) {
				loading.SetActive(true);
				 Application.LoadLevel("BangerBigOval");
			}
			
			if (touch.phase == TouchPhase.Ended && exitgame.HitTest (touch.position)) {
				 Application.Quit();
			}
			
			}
	
	}
}
