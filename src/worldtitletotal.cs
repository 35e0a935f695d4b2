/*
 * Shows the saved "worldchampion" count from PlayerPrefs, or zero if none, in wfwins2.
 */
using UnityEngine;
using UnityEngine.UI;

public class worldtitletotal : MonoBehaviour {

	public Text wfwins2;

	public int wfwin;

	// Use this for initialization
	void Start () {
	
		wfwin = PlayerPrefs.GetInt ("worldchampion", 0);

		wfwins2.text = wfwin.ToString("F0");
	}

}
