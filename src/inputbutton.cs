/*
 * Turns on-screen button events into input values on the assigned car's CarControllerBasic:
 * steering of -1, 0 or 1, and a gas value of 5 or -2. It also shows the box object while steering.
 */
using UnityEngine;

public class inputbutton : MonoBehaviour {
	public GameObject box;
	public GameObject car;
	
	
	private CarControllerBasic CarControllerBasic;
	
	private CarSteer CarSteer;
		
	 
	// Use this for initialization
	void Start () {
	
	// The controller is cached here, so the button handlers only work after Start has run.
	CarControllerBasic = car.GetComponent<CarControllerBasic>();
	
	}
	
	
   public void SteerRight(){
   
		CarControllerBasic.steerinput = 1;
		box.gameObject.SetActive(true);
		
		
   }
   public void SteerLeft(){
   box.gameObject.SetActive(true);
   
   CarControllerBasic.steerinput = -1;
		
   }
   public void NoSteer(){
   box.gameObject.SetActive(false);
   
		CarControllerBasic.steerinput = 0; 
   }
  

	 public void Acelerate(){
   
		CarControllerBasic.inputgasbrake = 5;
		
		
   }
   
    public void noAcelerate(){
		CarControllerBasic.inputgasbrake = -2;
		
   }
   
   public void restart (){
   Application.LoadLevel(Application.loadedLevel);
   
   }
}
