/*
 * Applies the player's saved livery when the scene starts. It reads the livery index from
 * PlayerPrefs, reduces it modulo the number of materials, and puts that one material on this
 * object's Renderer and on six more renderers assigned in the Inspector.
 */
using UnityEngine;

public class playersSkin : MonoBehaviour {

	public Material[] materials;
	public int livery;
	public Renderer rend;
	public Renderer rendarch;
	public Renderer rendbarg;
	public Renderer rendchas;
	public Renderer rendinstockbars;
	public Renderer rendstockchas;
	public Renderer rendinside;
	
	void Start () {
	  livery = PlayerPrefs.GetInt("livery",0);
	  rend = GetComponent<Renderer>();
	 
	  rend.enabled = true;
		
// With no materials, Start stops before any renderer is changed.
if (materials.Length == 0)
   return;

int index = Mathf.FloorToInt(livery);
// The modulo keeps the index in range; for example, a saved 15 with 8 materials picks
// materials[7].
index = index%materials.Length;
rend.sharedMaterial = materials[index];
rendarch.sharedMaterial = materials[index];
rendbarg.sharedMaterial = materials[index];
rendchas.sharedMaterial = materials[index];
rendinstockbars.sharedMaterial = materials[index];
rendstockchas.sharedMaterial = materials[index];
rendinside.sharedMaterial = materials[index];
	
	
	 if(livery == 0){
		livery = 0;
	}
	if(livery == 1){
		livery = 1;
	}
	if(livery == 2){
		livery = 2;
	}
	if(livery == 3){
		livery = 3;
	}
	if(livery == 4){
		livery = 4;
	}
	if(livery == 5){
		livery = 5;
	}
	if(livery == 6){
		livery = 6;
	}
	if(livery == 7){
		livery = 7;
	}
	if(livery == 8){
		livery = 8;
	}
	if(livery == 9){
		livery = 9;
	}
	if(livery == 10){
		livery = 10;
	}
	if(livery == 11){
		livery = 11;
	}
	
	if(livery == 12){
		livery = 12;
	}
	
	if(livery == 13){
		livery = 13;
	}
	
	if(livery == 14){
		livery = 14;
	}
	
	if(livery == 15){
		livery = 15;
	}

	}
		
}
