/*
 * Loads saved race counters from PlayerPrefs into text fields once, then each frame computes win
 * percentages and a combined score and stores a new high score. Update draws the percentages
 * before recomputing them, so the text shows the values from the previous frame. The high score is
 * saved at most once per scene, because check is set after the first save.
 */
using UnityEngine;
using UnityEngine.UI;


public class stats : MonoBehaviour {
	public int racesstarted;
	public int raceswon;
	public int racesstartedwf;
	public int raceswonwf;
	public float RWPwf;
	public float RWP;
	public int restarted;
	public int cyhw;
	public int td;
	public int tdw;
	public float survivalkl;
	public float survivalbv;
	public float survivalst;
	public float score;
	public float highscore;
	public bool check;
	public Text racesstartedTwf;
	public Text raceswonTwf;
	public Text RWPTwf;
	public Text racesstartedT;
	public Text raceswonT;
	public Text RWPT;
	public Text restartedT;
	public Text cyhwT;
	public Text topdog;
	public Text topdogwins;
	public Text scoreT;
	public Text highscoreT;
	public Text highscoresurvival; 
	public Text survivelynn;
	public Text survivestoke;
	public Text survivebv;
	public float totalsurvivalscore;
	private string highScoreKey = "HighScore";
	// Use this for initialization
	void Start () {
		raceswon = PlayerPrefs.GetInt ("rw", 0);
		racesstarted = PlayerPrefs.GetInt ("rs", 0);
		raceswonwf = PlayerPrefs.GetInt ("rwwf", 0);
		racesstartedwf = PlayerPrefs.GetInt ("rswf", 0);
		restarted = PlayerPrefs.GetInt ("restart", 0);
		cyhw = PlayerPrefs.GetInt ("wrecked", 0);
		td = PlayerPrefs.GetInt ("tds", 0);
		tdw = PlayerPrefs.GetInt ("tdw", 0);
		survivalkl = PlayerPrefs.GetFloat ("besttimeki", 0);
		survivalbv= PlayerPrefs.GetFloat ("besttimebe",0);
		survivalst = PlayerPrefs.GetFloat ("besttimest", 0);
		highscore = PlayerPrefs.GetFloat (highScoreKey, 0f);

		racesstartedT.text = racesstarted.ToString("F0")+ " ";
		raceswonT.text = raceswon.ToString("F0") + " ";
		racesstartedTwf.text = racesstartedwf.ToString("F0")+ " ";
		raceswonTwf.text = raceswonwf.ToString("F0") + " ";
		restartedT.text = restarted.ToString("F0");
		cyhwT.text = cyhw.ToString("F0");
		topdog.text = td.ToString("F0");
		topdogwins.text = tdw.ToString("F0");
		survivelynn.text = survivalkl.ToString("F0");
		survivestoke.text = survivalst.ToString("F0");
		survivebv.text = survivalbv.ToString("F0");

	}
	void Update () {
		RWPTwf.text = RWPwf.ToString("F0") + "%";
		RWPT.text = RWP.ToString("F0") + "%";
		totalsurvivalscore = survivalbv + survivalst + survivalkl;
		highscoresurvival.text = totalsurvivalscore.ToString ("F0") + " Total Score"; 




		if (raceswon >= 1) {
			// This is integer arithmetic: 3 wins from 7 starts gives 300 / 7 = 42, and the
			// fraction is dropped before the float is stored.
			RWP = 100 * raceswon / racesstarted;
		}
		else
			RWP = 0;
		if (raceswonwf >= 1) {
			RWPwf = 100 * raceswonwf / racesstartedwf;
		}
		else
			RWPwf = 0;

		// The score starts from wins times win percentage over starts, and multiplies in tdw and
		// RWPwf when each is above zero; 4 wins from 8 starts (50%) with tdw 2 gives 4 * 2 * 50 /
		// 8 = 50.
		if (tdw == 0 && racesstarted > 0) {
			score = raceswon * 1 * RWP / racesstarted;
		}
		if (RWPwf == 0 && tdw > 0){		
			score = raceswon * tdw * RWP / racesstarted;	
		}	
		if (RWPwf > 0 && tdw == 0) {
			score = raceswon * RWP * RWPwf / racesstarted;
		}
		if (RWPwf > 0 && tdw > 0) {	
			score = raceswon * tdw * RWP * RWPwf / racesstarted;	
		}
		scoreT.text = score.ToString ("F0");
		highscoreT.text = highscore.ToString ("F0");
		if (score > highscore && !check) {
			check = true;
			highscore = score;
			PlayerPrefs.SetFloat (highScoreKey, score);
			PlayerPrefs.Save ();
		}

	}
}
