/*
 * Loads career totals from PlayerPrefs once in Start and writes them into the stats screen's Text
 * fields. It derives an average score per race and a level label. The race count comes from
 * racenumberlooncareer, which RaceNumberSaloons increments. Nothing runs after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceStats : MonoBehaviour {

	public float playerchampionshipscore;

	public int racesstartedcareer;

	public float averagescore;

	public bool loons;

	public bool nz;

	public Text racetotal;
	public Text points;
	public Text average;
	public Text tlwins;
	public Text briwins;
	public Text natwins;
	public Text wfwins;
	public Text titlestxt;
	public Text besttxt;
	public Text worsttxt;
	public Text leveltxt;
	public int titles;
	public int loonwin;
	public int wfwin;
	public int briwin;
	public int natwin;
	public int best;
	public int worst;
	public float level;



	// Use this for initialization
	void Start () {

		level = PlayerPrefs.GetFloat("level",0);

		best = PlayerPrefs.GetInt("streakwinrecord",0);
		worst = PlayerPrefs.GetInt ("streaklooserecord",0);

		titles = PlayerPrefs.GetInt("titles",0);

		loonwin = PlayerPrefs.GetInt("loonwin",0);
		wfwin = PlayerPrefs.GetInt("worldchampion",0);
		briwin = PlayerPrefs.GetInt ("briwin",0);
		natwin = PlayerPrefs.GetInt ("nationalchampion",0);

		playerchampionshipscore = PlayerPrefs.GetFloat("totalloonscore",0);
		racesstartedcareer = PlayerPrefs.GetInt("racenumberlooncareer",0);

		// Dividing by a race count of zero would give no usable number, so the average is set to 0
		// instead.
		if(racesstartedcareer == 0)
		{
			averagescore = 0;
		}
		else
		{
			// Example: a total score of 450 over 30 races gives 15, which the "F2" format shows as
			// 15.00.
			averagescore = playerchampionshipscore / racesstartedcareer;
		}


		racetotal.text = racesstartedcareer.ToString("F0");
		wfwins.text = wfwin.ToString ("F0");
		points.text = playerchampionshipscore.ToString ("F0");
		average.text = averagescore.ToString ("F2");
		briwins.text = briwin.ToString ("F0");
		natwins.text = natwin.ToString ("F0");
		tlwins.text = loonwin.ToString("F0");
		// Lower-case "f0" gives the same fixed-point, no-decimal text as "F0".
		titlestxt.text = titles.ToString("f0");
		besttxt.text = best.ToString("f0");
		worsttxt.text = worst.ToString("f0");

		// The bands leave gaps. A level of exactly 0.4 or exactly 1.0
		// matches no branch, and leveltxt keeps whatever text it already had.
		if(level > 1)
		{
			leveltxt.text = "Professional";
		}

		if(level > 0.4 && level < 1.0f)
		{
			leveltxt.text = "Semi-Pro";
		}
		if(level < 0.4)
		{
			leveltxt.text = "Rookie";
		}

	
	} 
	
	// Update is called once per frame
	void Update () {
	
	}
}
