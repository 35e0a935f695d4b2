/*
 * Shows the saved season number, or 1 when none is stored, on two texts. AddSeason increments and
 * saves it, but the texts are written only in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonCount : MonoBehaviour {

		public int seasonnumber;
		public Text whitetext;
		public Text blacktext;
	// Use this for initialization
	void Start () {
						
		seasonnumber = PlayerPrefs.GetInt ("seasonnumber", 1);

		whitetext.text = "Season " + seasonnumber.ToString ("F0");
		blacktext.text = "Season " + seasonnumber.ToString ("F0");
				
		}

	public void AddSeason()
	{
		seasonnumber = seasonnumber + 1;
		PlayerPrefs.SetInt ("seasonnumber",seasonnumber);
	}
}
