using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty behaviour that has no effect beyond being in the scene.
/// </summary>
public class RaceManager : MonoBehaviour {

	
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	}
