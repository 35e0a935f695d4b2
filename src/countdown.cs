/*
 * Runs two timers each frame. One counts down to showing the next-race object and hiding the
 * countdown. The other starts only once the player's CarController reports finished, and three
 * seconds past zero it hides the camera, pause, HUD and controls.
 */
using UnityEngine;
using UnityEngine.UI;



public class countdown : MonoBehaviour {
	
	public float timeafterfinish;
	public float timeafterplayerfinish;
	public Text waitingtext;
	public Text waitingmsg;
	public GameObject nextrace;
	public GameObject cdobj;
	public GameObject pause;
	public GameObject camera;
	public GameObject hud;
	public GameObject player;
	public GameObject controls;
	public bool finished;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		finished = player.GetComponent<CarController>().finished;
			
		timeafterfinish -=Time.deltaTime;  
    
   
		if (finished == true)
		{
			
		timeafterplayerfinish -=Time.deltaTime;
		
		if (timeafterplayerfinish < -3){
			
		camera.SetActive(false);
		pause.SetActive(false);
		hud.SetActive(false);
		controls.SetActive(false);
		
		}
		
		}
	
     // F0 rounds to whole seconds, so 2.6 seconds left shows as 3.
     waitingtext.text = (timeafterfinish).ToString("F0");
    
	if(timeafterfinish < 0)
	{
	  nextrace.SetActive(true);
	   waitingtext.text = string.Empty;
	    waitingmsg.text = string.Empty;
	     cdobj.SetActive(false);
	     controls.SetActive(false);
	}
	}
}
