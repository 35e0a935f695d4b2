/*
 * Shows the latest result, the record and a grade for the record; a lower value is better, and 160
 * is the default for both. Start reads the stored values once. Each frame, Update replaces the
 * record when the latest result is lower and complete is 1, then picks the grade.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rebel10Stats : MonoBehaviour {


	public Text latesttext;
	public Text recordtext;
	public Text gradetext;
	public float lat;
	public float rec;
	public float test;
	public int complete;

	// Use this for initialization
	void Start () {
		complete = PlayerPrefs.GetInt("complete",0);
		lat = PlayerPrefs.GetFloat ("positionKey", 160);
		rec = PlayerPrefs.GetFloat ("recordKey", 160);
	}
	
	// Update is called once per frame
	void Update () {

		// A stored record of 0 is treated like no record and set to the default of 160.
		if(rec == 0)
		{
			rec = 160;
		}
		latesttext.text = "" + lat;
		recordtext.text = "" + rec;



		if(lat < rec && complete == 1)
		{
			rec = lat;
			string recordKey = "recordKey";
			PlayerPrefs.SetFloat (recordKey, rec);
		}

		// Each lower bound overwrites the text set by the one before, so the grade comes from the
		// smallest bound rec meets. For example, 45 ends on "European". Above 160 no branch runs
		// and the text stays as it was.
		if(rec <= 160)
		{
			gradetext.text = "Unranked";
		}
		if(rec <= 140)
		{
			gradetext.text = "White";
		}
		if(rec <= 120)
		{
			gradetext.text = "Yellow";
		}
		if(rec <= 100)
		{
			gradetext.text = "Blue";
		}
		if(rec <= 80)
		{
			gradetext.text = "Red";
		}
		if(rec <= 60)
		{
			gradetext.text = "Superstar";
		}
		if(rec <= 50)
		{
			gradetext.text = "European";
		}
		if(rec <= 40)
		{
			gradetext.text = "UK";
		}
		if(rec <= 30)
		{
			gradetext.text = "British";
		}
		if(rec <= 20)
		{
			gradetext.text = "National";
		}
		if(rec <= 15)
		{
			gradetext.text = "World";
		}
		if(rec <= 10)
		{
			gradetext.text = "Supremacy";
		}
	}

}
