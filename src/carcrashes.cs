/*
 * Plays the crash sound when this body hits something with a relative speed above 2, and draws
 * each contact normal as a debug ray in the Scene view.
 */
using UnityEngine;

public class carcrashes : MonoBehaviour {
	

	public AudioSource audio2;
	public bool car10;
	
	// Use this for initialization
	void Start () {
		
	}

	
	void OnCollisionEnter(Collision collision){
		
        foreach(ContactPoint contact in collision.contacts){
		
        Debug.DrawRay(contact.point, contact.normal, Color.white);
		
        
        }
        if(collision.relativeVelocity.magnitude > 2)
        	audio2.Play();
					

}
}
