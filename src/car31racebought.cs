/*
 * Polls three saved purchase flags from PlayerPrefs every frame and switches on the car objects
 * tied to each flag once it reads 1; nothing here ever switches them off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class car31racebought : MonoBehaviour {

public GameObject car31race;
public GameObject car31race2;
public GameObject wimbo;
public GameObject crimmond;
	public int inapppurchase1;
	public int inapppurchase2;
	public int inapppurchase3;
	 public bool check;
     public bool xmas;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	inapppurchase1 = PlayerPrefs.GetInt("inapp1_05_12_2016",0);
	
	inapppurchase2 = PlayerPrefs.GetInt("inapp2_6_12_16",0);
	
	inapppurchase3 = PlayerPrefs.GetInt("inapp3_99_12_99",0);
	
	if(inapppurchase1 == 1){
		car31race.gameObject.SetActive(true);
		// The second object for the first purchase only appears when xmas is set.
		if (xmas == true ){
		car31race2.gameObject.SetActive(true);	
		}
	}
	
	if(inapppurchase2 == 1){
		wimbo.gameObject.SetActive(true);
	}
	
	if(inapppurchase3 == 1){
		crimmond.gameObject.SetActive(true);
	}

	}
}
