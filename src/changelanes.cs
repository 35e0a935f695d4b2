/*
 * Moves a shared waypoint to the green or red marker depending on which player last entered this
 * trigger: the Player1 tag selects green and Player2 selects red.
 */
using UnityEngine;

public class changelanes : MonoBehaviour {
 
 public Transform waypoint;
 

public Transform red;
public Transform green;

	public bool touch1;
	public bool touch2;
	

	void start () {
		
	}
	public void Update () {
		
		if (touch1){
		waypoint.transform.position = green.transform.position;
		}
		
		if (!touch1){
			 
		 }
		 
		 
		 if (touch2){
		 waypoint.transform.position = red.transform.position;
		 }
		 
		 
		 if (!touch2){
		 
		 }
		
  
	}
	
	void OnTriggerEnter(Collider side){
		
	if (side.GetComponent<Collider>().tag == "Player1"){
			
				// Each tag clears the other flag, so only one branch in Update keeps moving the
				// waypoint.
				touch1 = true;
				
				touch2 = false;
			}
			
			if (side.GetComponent<Collider>().tag == "Player2"){
			
				touch2 = true;
				
				touch1 = false;
			}
		
	}
      	
}
