/*
 * Handles two on/off settings, bleeper and squeal, each stored as a float preference and shown by
 * a pair of on and off images, plus a howoften value set by three preset methods. Start restores
 * the images from the saved values.
 */
using UnityEngine;

public class PositionBleeper : MonoBehaviour {
	public float bleepernumber;
	public GameObject imageon;
	public GameObject imageoff;
	public float squealnumber;
	public GameObject squealimageon;
	public GameObject squealimageoff;

	public int howoftennumber;
		
	// Use this for initialization
	void Start () {
		// Both settings are stored as floats where 1 means on and 2 means off, and default to on;
		// any other value shows neither image.
		bleepernumber = PlayerPrefs.GetFloat ("bleeper", 1);
		squealnumber = PlayerPrefs.GetFloat ("squeal", 1);

		// The inspector value of howoftennumber is the fallback when nothing is saved; low, medium
		// and high write the preference but do not update this field.
		howoftennumber = PlayerPrefs.GetInt ("howoften", howoftennumber);

		if (bleepernumber == 1) {
			imageon.SetActive(true);
			imageoff.SetActive(false);
		}
		if (bleepernumber == 2) {
			imageon.SetActive(false);
			imageoff.SetActive(true);
		}
		if (squealnumber == 1) {
			squealimageon.SetActive(true);
			squealimageoff.SetActive(false);
		}
		if (squealnumber == 2) {
			squealimageon.SetActive(false);
			squealimageoff.SetActive(true);
		}





	}
	
	public void addon () {
		bleepernumber++;
		PlayerPrefs.SetFloat("bleeper", bleepernumber);
		// The value first saved here is 3, then overwritten with 1, so repeated calls go 1, 2, 1,
		// 2.
		if (bleepernumber>=3) {
			bleepernumber=1;
			PlayerPrefs.SetFloat("bleeper", bleepernumber);
		}
		if (bleepernumber == 1) {
			imageon.SetActive(true);
			imageoff.SetActive(false);
		}
		if (bleepernumber == 2) {
			imageon.SetActive(false);
			imageoff.SetActive(true);
		}
				
	}

	public void squeal () {
		squealnumber++;
		PlayerPrefs.SetFloat("squeal", squealnumber);
		if (squealnumber>=3) {
			squealnumber=1;
			PlayerPrefs.SetFloat("squeal", squealnumber);
		}
		if (squealnumber == 1) {
			squealimageon.SetActive(true);
			squealimageoff.SetActive(false);
		}
		if (squealnumber == 2) {
			squealimageon.SetActive(false);
			squealimageoff.SetActive(true);
		}
		
	}

	/// <summary>
	/// Unlike the toggles, these presets call PlayerPrefs.Save at once: low stores 30, medium 15
	/// and high 2.
	/// </summary>
	public void low () {
		PlayerPrefs.SetInt ("howoften", 30);
		PlayerPrefs.Save ();
	}
	public void medium () {
		PlayerPrefs.SetInt ("howoften", 15);
		PlayerPrefs.Save ();
	}
	public void high () {
		PlayerPrefs.SetInt ("howoften", 2);
		PlayerPrefs.Save ();
	}
	
}
