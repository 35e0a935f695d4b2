/*
 * Applies the saved "fontsize" preference, default 14, to this object's Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeFontSize : MonoBehaviour {

	public Text font1;
	
	public int fontsize;
	
	// Use this for initialization
	void Start () {
		
		fontsize = PlayerPrefs.GetInt("fontsize", 14);
		
		font1 = GetComponent<Text>();
		
		font1.fontSize = fontsize;

	}
	
}
