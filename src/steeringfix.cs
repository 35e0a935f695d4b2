using UnityEngine;

public class steeringfix : MonoBehaviour {

	public Transform carcollection;
	public Transform carcollectionposition;


	// Use this for initialization
	void Start () {
		// Copies the rotation only once, at start; later changes to the reference are not
		// followed.
		carcollection.transform.rotation = carcollectionposition.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
