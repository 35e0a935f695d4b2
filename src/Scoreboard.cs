using UnityEngine;
using UnityEngine.UI;


public class Scoreboard : MonoBehaviour {

	public Text[] Names;
	public Text[] Score;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
			// Rewritten every frame, from "Driver 1" as ScoreManager names them.
			for (int i = 0; i < Names.Length; i++)
				{
							Names [i].text = "Driver " + (i + 1) ;
				}
	}
}
