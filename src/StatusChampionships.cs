/*
 * On start, reads the saved level and six championship values. It labels the player's rank from
 * the level and shows a tick for each championship with a value above 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusChampionships : MonoBehaviour {

		public int championship6;
		public int championship7;
		public int championship8;
		public int championship9;
		public int championship10;
		public int championship11;
		public GameObject tick6;
		public GameObject tick7;
		public GameObject tick8;
		public GameObject tick9;
		public GameObject tick10;
		public GameObject tick11;
		public Text leveltxt;
		public float level;

	// Use this for initialization
	void Start () {

			level = PlayerPrefs.GetFloat ("level", 0);
			
			championship6 = PlayerPrefs.GetInt("currentnational", 0);
			championship7 = PlayerPrefs.GetInt("currentorc", 0);
			championship8 = PlayerPrefs.GetInt("currentbritish", 0);
			championship9 = PlayerPrefs.GetInt("currentscottish", 0);
			championship10 = PlayerPrefs.GetInt("currentirish", 0);
			championship11 = PlayerPrefs.GetInt("currentworld", 0);

			// Bands: above 1 is Professional, between 0.4 and 1 is Semi-Pro, below 0.4 is Rookie.
			// Exactly 1 or 0.4 match no band and leave the text as set in the scene; the default 0
			// gives Rookie.
			if (level > 1)
			{
					
					leveltxt.text = "Professional";
			}

			if (level > 0.4 && level < 1)
			{
					
					leveltxt.text = "Semi-Pro";
			}

			if (level < 0.4)
			{
					leveltxt.text = "Rookie";
			}

			// Missing keys default to 0, so those ticks stay as they are in the scene.
			if(championship6 > 0)
			tick6.SetActive (true);
		
			if(championship7 > 0)
			tick7.SetActive (true);
		
			if(championship8 > 0)
			tick8.SetActive (true);
		
			if(championship9 > 0)
			tick9.SetActive (true);
		
			if(championship10 > 0)
			tick10.SetActive (true);
		
			if(championship11 > 0)
			tick11.SetActive (true);
	}
}
