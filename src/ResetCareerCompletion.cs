/*
 * Sets the stored level to 1 as a float and saves PlayerPrefs as soon as the object starts.
 */
using UnityEngine;

public class ResetCareerCompletion : MonoBehaviour {


	public int levelB;
	string levelKey = "level";

	// Use this for initialization
	void Start () {
		
		levelB = PlayerPrefs.GetInt (levelKey, 0);
		levelB = 1;
		PlayerPrefs.SetFloat (levelKey, levelB);
		PlayerPrefs.Save ();
	}

}
