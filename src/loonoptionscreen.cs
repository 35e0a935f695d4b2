/*
 * Drives the options screen. Start loads the saved settings and makes championship buttons
 * interactable from saved flags. Update shows an on or off image for each setting every frame.
 * Button handlers step the settings, store a championship or car-set choice, or wipe saved data
 * once a difficulty is confirmed.
 */
using UnityEngine;
using UnityEngine.UI;

public class loonoptionscreen : MonoBehaviour {
	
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
	// Use this for initialization
	void Start () {
	deletestatslevels.SetActive(false);
	
	bleepernumber = PlayerPrefs.GetFloat("bleeper",1);
	
	squealnumber = PlayerPrefs.GetFloat("squeal",1);
	
	// This reads the same key that deletestatschangelevel writes the difficulty to, with a default
	// of 3.
	adaptivenumber = PlayerPrefs.GetFloat("level",3);
	
	scottishp = PlayerPrefs.GetInt("currentscottish", 0);
	irishp = PlayerPrefs.GetInt("currentirish", 0);
	britishp = PlayerPrefs.GetInt("currentbritish", 0);
	nationalp = PlayerPrefs.GetInt("currentnational", 0);
	orcp = PlayerPrefs.GetInt("currentorc", 0);
	goldp = PlayerPrefs.GetInt("currentworld", 0);
	
	// A saved value of 1 makes the button usable; any other value leaves it as set in the scene.
	if(scottishp == 1){
		scottish.interactable = true;
	}
	
	if(irishp == 1){
		irish.interactable = true;
	}
	
	if(britishp == 1){
		british.interactable = true;
	}
	
	if(nationalp == 1){
		national.interactable = true;
	}
	
	if(orcp == 1){
		orc.interactable = true;
	}
	
	if(goldp == 1){
		gold.interactable = true;
	}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (bleepernumber == 1){
		imageon.SetActive(true);
		imageoff.SetActive(false);
	}
	
	if (bleepernumber == 2){
		imageon.SetActive(false);
		imageoff.SetActive(true);
	}
	
	// addon saves the raised value before this reset, so the key can hold 3 while the field is
	// back at 1; the next press then saves 2.
	if(bleepernumber > 2){
		bleepernumber = 1;
	}
	
	//squeal
	
	if (squealnumber == 1){
		squealimageon.SetActive(true);
		squealimageoff.SetActive(false);
	}
	
	if (squealnumber == 2){
		squealimageon.SetActive(false);
		squealimageoff.SetActive(true);
	}
	
	
	//adaptive
	
	if (adaptivenumber < 4){
		adaptiveimageon.SetActive(true);
		adaptiveimageoff.SetActive(false);
	}
	
	if (adaptivenumber == 4){
		adaptiveimageon.SetActive(false);
		adaptiveimageoff.SetActive(true);
	}
	
	// Values 0 to 3 collapse to 3 and 5 goes back to 3, so each adaptiveadd press toggles between
	// 3 (on) and 4 (off); the field is never saved.
	if(adaptivenumber == 0 || adaptivenumber == 1 
	   || adaptivenumber == 2 || adaptivenumber == 3){
			adaptivenumber = 3;
	}
	
	if(adaptivenumber == 5){
		adaptivenumber = 3;
	}
	}
	
	public void addon (){
	
		PlayerPrefs.SetInt("Champquit1",0);
		bleepernumber++;
		
		PlayerPrefs.SetFloat("bleeper",bleepernumber);
	}
	
	
	public void squeal (){
		squealnumber++;
		PlayerPrefs.SetFloat("squeal",squealnumber);
		
		// Unlike bleeper, squeal wraps here and saves the wrapped value: a press at 2 stores 3,
		// then 1.
		if(squealnumber>=3){
			squealnumber = 1;
			PlayerPrefs.SetFloat("squeal",squealnumber);
		}
	}
	
	
	public void adaptiveadd (){
	
		adaptivenumber++;
		
	}
	
		public void britishroof (){
	
		// Each roof method stores its own fixed code under the same key, so the last one pressed
		// wins.
		PlayerPrefs.SetInt("championroof",1);
		
	}
	
		public void scottishroof (){
	
		PlayerPrefs.SetInt("championroof",2);
		
	}
	
	
	public void orcroof (){
	
		PlayerPrefs.SetInt("championroof",4);
		
	}
	
	
	public void irishroof (){
	
		PlayerPrefs.SetInt("championroof",5);
		
	}
	
	
	public void nationalroof (){
	
		PlayerPrefs.SetInt("championroof",6);
		
	}
	
	
	public void worldroof (){
	
		PlayerPrefs.SetInt("championroof",3);
		
	}
	
	public void carset1 (){
	
		PlayerPrefs.SetFloat("carset",1);
		
	}
	
		public void carset2 (){
	
		PlayerPrefs.SetFloat("carset",2);
		
	}
	
	public void easy (){
		
		alloptions.SetActive(false);
		
		deletestatslevels.SetActive(true);
		
		level = 1;
	
	}
	
	public void medium (){
		alloptions.SetActive(false);
	
		deletestatslevels.SetActive(true);
		
		level = 2;
	
	}
	
	public void hard (){
	
		alloptions.SetActive(false);
		
		deletestatslevels.SetActive(true);
		
		level = 3;
	
	}
	
	public void deletestatschangelevel () {
	
		// DeleteAll also removes the sound settings and championship flags, so only the two values
		// written next survive the scene reload.
		PlayerPrefs.DeleteAll();
		
		// level holds whatever easy, medium or hard last set; without one of them it keeps its
		// serialized value.
		PlayerPrefs.SetFloat("level",level);
		
		PlayerPrefs.SetInt("fullgame16_11_2016",1);
	  
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void continuethesame () {
	
		deletestatslevels.SetActive(false);
		
		alloptions.SetActive(true);
	
	}
	

}
