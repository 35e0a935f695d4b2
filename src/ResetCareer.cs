/*
 * Reads the stored level and, when Reset is called, stores 1 as a float and saves PlayerPrefs.
 */
using UnityEngine;

public class ResetCareer : MonoBehaviour {

	public int levelB;
	string levelKey = "level";

	// Use this for initialization
	void Start () {

		levelB = PlayerPrefs.GetInt (levelKey, 0);

	}

	public void Reset ()
	{
		levelB = 1;
		PlayerPrefs.SetFloat (levelKey, levelB);
		PlayerPrefs.Save ();
	}
}
