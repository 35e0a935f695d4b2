/*
 * Runs an options screen: Start loads toggles, unlock flags, career level, font size and three
 * label offsets from PlayerPrefs, UI button handlers change them, and Update redraws labels and
 * on/off images every frame. Toggles are counters: bleeper and squeal show on at 1 and off at 2,
 * while adaptive shows on below 4 and off at 4. Most handlers save to PlayerPrefs at once, but the
 * level is only saved by deletestatschangelevel, which wipes all PlayerPrefs, rewrites a kept set
 * of keys and reloads the scene. setlevel and continuethesame swap the confirmation panel and the
 * main options panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NZoptionscreen : MonoBehaviour {
	public float bleepernumber;
	public GameObject imageon;
	public GameObject imageoff;
	public float squealnumber;
	public GameObject squealimageon;
	public GameObject squealimageoff;
	public float adaptivenumber;
	public GameObject adaptiveimageon;
	public GameObject adaptiveimageoff;
	public GameObject deletestatslevels;
	public GameObject alloptions;
	
	public Button scottish;
	public Button irish;
	public Button british;
	public Button national;
	public Button orc;
	public Button gold;
	
	public int scottishp;
	public int irishp;
	public int britishp;
	public int nationalp;
	public int orcp;
	public int goldp;
	
	public float level;
	public Text leveltxt;
	public Text levelnum;
	
	public int fontsize;
	public Text fontsizetext;

	public int movename;
	public Text movenametext;
	
	public int movepoints;
	public Text movepointstext;

	public int moveposition;
	public Text movepositiontext;
	
	public int inapppurchase1;
	public int inapppurchase2;
	public int inapppurchase3;
	
	/// <summary>
	/// Enables only the buttons whose saved flag is exactly 1 and leaves the others as the scene
	/// set them.
	/// </summary>
	void Start () {
		inapppurchase1 = PlayerPrefs.GetInt("inapp1_05_12_2016",0);
		inapppurchase2 = PlayerPrefs.GetInt("inapp2_6_12_16",0);
		inapppurchase3 = PlayerPrefs.GetInt("inapp3_99_12_99",0);
		
		// The confirmation panel stays hidden until setlevel shows it.
		deletestatslevels.SetActive(false);

		//Load PlayerPrefs at start of game
		bleepernumber = PlayerPrefs.GetFloat("bleeper",1f);
		squealnumber = PlayerPrefs.GetFloat("squeal",1);
		// Reads the same "level" key as the career level, so it starts at a value such as 0.3,
		// which Update then collapses to 3.
		adaptivenumber = PlayerPrefs.GetFloat("level",0.3f);
		scottishp = PlayerPrefs.GetInt("currentscottish",0);
		irishp = PlayerPrefs.GetInt("currentirish",0);
		britishp = PlayerPrefs.GetInt("currentbritish",0);
		nationalp = PlayerPrefs.GetInt("currentnational",0);
		orcp = PlayerPrefs.GetInt("currentorc",0);
		goldp = PlayerPrefs.GetInt("currentworld",0);
		level = PlayerPrefs.GetFloat("level",0.3f);
		fontsize = PlayerPrefs.GetInt("fontsize",14);
		movename = PlayerPrefs.GetInt("movename",0);
		movepoints = PlayerPrefs.GetInt("movepoints",0);
		moveposition = PlayerPrefs.GetInt("moveposition",0);
		
		// "F1" shows one decimal, so 0.3 shows as "0.3".
		levelnum.text = level.ToString("F1");
		//Start Unlock Buttons
		if (scottishp==1)
		{
			scottish.interactable = true;
		}
		if (irishp==1)
		{
			irish.interactable = true;
		}
		if (britishp==1)
		{
			british.interactable = true;
		}
		if (nationalp==1)
		{
			national.interactable = true;
		}
		if (orcp==1)
		{
			orc.interactable = true;
		}
		if (goldp==1)
		{
			gold.interactable = true;
		}
	}

	void Update () {
		// These ints are formatted with "F1", so 14 shows as "14.0".
		fontsizetext.text = fontsize.ToString("F1");
		movenametext.text = movename.ToString("F1");
		movepointstext.text = movepoints.ToString("F1");
		movepositiontext.text = moveposition.ToString("F1");
		
		// 0.3 gives Rookie and 0.7 gives Semi-Pro. A level of exactly 0.4 or 1.0 matches no branch
		// and leaves the label as it was.
		if(level > 1.0){
			leveltxt.text = "Professional";
		}
		if(level > 0.4 && level < 1.0){
			leveltxt.text = "Semi-Pro";
		}
		if(level < 0.4){
			leveltxt.text = "Rookie";
		}
		
		if(bleepernumber == 1){
			imageon.SetActive(true);
			imageoff.SetActive(false);
		}
		if(bleepernumber == 2){
			imageon.SetActive(false);
			imageoff.SetActive(true);
		}
		
		// addon only increments, so 3 wraps to 1 here, and the on image appears on the next frame.
		if(bleepernumber > 2){
			bleepernumber = 1;
		}
		
		if(squealnumber == 1){
			squealimageon.SetActive(true);
			squealimageoff.SetActive(false);
		}
		if(squealnumber == 2){
			squealimageon.SetActive(false);
			squealimageoff.SetActive(true);
		}
		
		if(adaptivenumber < 4){
			adaptiveimageon.SetActive(true);
			adaptiveimageoff.SetActive(false);
		}
		if(adaptivenumber == 4){
			adaptiveimageon.SetActive(false);
			adaptiveimageoff.SetActive(true);
		}
		// Values below 4, such as the career level 0.3 to 1.0, collapse to 3, so one press gives 4
		// (off) and the next 5, which wraps back to 3 (on).
		if(adaptivenumber < 4){
			adaptivenumber = 3;
		}

		if(adaptivenumber == 5)
		{
			adaptivenumber = 3;
		}

	}
	
	/// <summary>
	/// Also sets "Champquit1" to 0 on each press. A saved 3 is wrapped to 1 by Update after the
	/// next load.
	/// </summary>
	public void addon(){
		PlayerPrefs.SetInt("Champquit1",0);

		bleepernumber ++;
		PlayerPrefs.SetFloat("bleeper",bleepernumber);
	}
	
	/// <summary>
	/// Cycles 1 to 2 to 1, and saves again after the wrap so a 3 is never left stored.
	/// </summary>
	public void squeal(){
		squealnumber ++;
		PlayerPrefs.SetFloat("squeal",squealnumber);
		if(squealnumber >= 3){
			squealnumber = 1;
			PlayerPrefs.SetFloat("squeal",squealnumber);
		}
	}
	
	/// <summary>
	/// Kept in memory only; Update reads 4 as off and turns 5 back into 3.
	/// </summary>
	public void adaptiveadd(){
		adaptivenumber ++;
	}

	/// <summary>
	/// Each roof handler stores a code under "championroof": british 1, scottish 2, world 3, orc 4,
	/// irish 5, national 6.
	/// </summary>
	public void britishroof(){
		PlayerPrefs.SetInt("championroof",1);
	}
	public void scottishroof(){
		PlayerPrefs.SetInt("championroof",2);
	}
	public void orcroof(){
		PlayerPrefs.SetInt("championroof",4);
	}
	public void irishroof(){
		PlayerPrefs.SetInt("championroof",5);
	}
	public void nationalroof(){
		PlayerPrefs.SetInt("championroof",6);
	}
	public void worldroof(){
		PlayerPrefs.SetInt("championroof",3);
	}

	public void carset1(){
		PlayerPrefs.SetFloat("carset",1);
	}
	public void carset2(){
		PlayerPrefs.SetFloat("carset",2);
	}

	/// <summary>
	/// Steps by 0.1 only while below 1.0, so 0.9 becomes 1.0. The value stays unsaved until
	/// deletestatschangelevel.
	/// </summary>
	public void uplevel(){
		if(level < 1.0){
			level = level + 0.1f;
			levelnum.text = level.ToString("F1");
		}
	}
	/// <summary>
	/// Lowest value is 0.3, matching the default read in Start.
	/// </summary>
	public void downlevel(){
		if(level > 0.3f){
			level = level - 0.1f;
			levelnum.text = level.ToString("F1");
		}
	}
	public void setlevel(){
		alloptions.SetActive(false);
		deletestatslevels.SetActive(true);
	}
	
	/// <summary>
	/// Keeps the font size between 10 and 50 and saves each change.
	/// </summary>
	public void upsize(){
		if(fontsize < 50){
			fontsize = fontsize + 1;
			PlayerPrefs.SetInt("fontsize",fontsize);
		}
	}
	
	public void downsize(){
		if(fontsize > 10){
			fontsize = fontsize - 1;
			PlayerPrefs.SetInt("fontsize",fontsize);


		}
	}
	
	/// <summary>
	/// Right lowers the offset and left raises it, with no bounds; the same holds for points and
	/// position.
	/// </summary>
	public void moverightname(){
		movename = movename - 1;
		PlayerPrefs.SetInt("movename",movename);
	}
	public void moveleftname(){
		movename = movename + 1;
		PlayerPrefs.SetInt("movename",movename);
	}
	
	public void moverightpoints(){
		movepoints = movepoints - 1;
		PlayerPrefs.SetInt("movepoints",movepoints);
	}
	public void moveleftpoints(){
		movepoints = movepoints + 1;
		PlayerPrefs.SetInt("movepoints",movepoints);
	}
	public void moverightposition(){
		moveposition = moveposition - 1;
		PlayerPrefs.SetInt("moveposition",moveposition);
	}
	public void moveleftposition(){
		moveposition = moveposition + 1;
		PlayerPrefs.SetInt("moveposition",moveposition);
	}
	
	/// <summary>
	/// Every key is wiped. Only level, font size, the three offsets, the three purchase values read
	/// in Start and a full-game flag are written back. Unlocks, bleeper, squeal, roof and car set
	/// are lost, and reloading the scene makes Start read the reset values.
	/// </summary>
	public void deletestatschangelevel(){
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("level",level);
		PlayerPrefs.SetInt("fontsize",fontsize);
		PlayerPrefs.SetInt("movename",movename);
		PlayerPrefs.SetInt("movepoints",movepoints);
		PlayerPrefs.SetInt("moveposition",moveposition);
		
		PlayerPrefs.SetInt("fullgame16_11_2016",1);
		
		PlayerPrefs.SetInt("inapp1_05_12_2016",inapppurchase1);
		PlayerPrefs.SetInt("inapp2_6_12_16",inapppurchase2);
		PlayerPrefs.SetInt("inapp3_99_12_99",inapppurchase3);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Leaves without saving, so level changes remain in memory only.
	/// </summary>
	public void continuethesame(){
		deletestatslevels.SetActive(false);
		alloptions.SetActive(true);
	}
	
}
