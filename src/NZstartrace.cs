using UnityEngine;

/// <summary>
/// Empty behaviour that has no effect beyond being on the object.
/// </summary>
public class NZstartrace : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
