/*
 * Sets a car's paint when the scene starts. Depending on which of the three car flags is set, it
 * reads that car's saved livery index from PlayerPrefs, reduces it modulo the number of materials,
 * and assigns that material to this object's Renderer. The flags are checked in a fixed order, so
 * if more than one is set, the later block's material replaces the earlier one.
 */
using UnityEngine;

public class YourLivery : MonoBehaviour {

	public Material[] materials;
	public int livery;
	public int liveryv;
	public int liveryc;
	public Renderer rend;
	
	public bool granada;
	public bool capri;
	public bool volvo;
	
	void Start () {
	
	  if(granada == true){
	  livery = PlayerPrefs.GetInt("livery",0);
	  rend = GetComponent<Renderer>();
	  rend.enabled = true;
		
// An empty array ends Start here, which also skips the car blocks that follow.
if (materials.Length == 0)
   return;

int index = Mathf.FloorToInt(livery);
// The modulo keeps the saved index inside the array; for example, a stored 7 with 6 materials
// selects materials[1].
index = index%materials.Length;
rend.sharedMaterial = materials[index];
	}
	
	if (volvo == true){
	  liveryv = PlayerPrefs.GetInt("liveryv",0);
	  rend = GetComponent<Renderer>();
	  rend.enabled = true;
	  if (materials.Length == 0)
   return;
   int index = Mathf.FloorToInt(liveryv);
	index = index%materials.Length;
	rend.sharedMaterial = materials[index];
	
	   }
	
	if (capri == true){
	  liveryc = PlayerPrefs.GetInt("liveryc",0);
	  rend = GetComponent<Renderer>();
	  rend.enabled = true;
	  if (materials.Length == 0)
   return;
   int index = Mathf.FloorToInt(liveryc);
	index = index%materials.Length;
	rend.sharedMaterial = materials[index];
	}
	
	if (granada == true){
	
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
	
 }

   if (volvo == true){
	if(liveryv == 0){
		liveryv = 0;
	}
	   if(liveryv == 6){
		liveryv = 6;
	}
	if(liveryv == 7){
		liveryv = 7;
	}
	if(liveryv == 8){
		liveryv = 8;
	}
	if(liveryv == 9){
		liveryv = 9;
	}
	if(liveryv == 10){
		liveryv = 10;
	}
	
   }

if (capri == true){
	
	if(liveryc == 0){
		liveryc = 0;
	}
	   if(liveryc == 11){
		liveryc = 11;
	}
	if(liveryc == 12){
		liveryc = 12;
	}
	if(liveryc == 13){
		liveryc = 13;
	}
	if(liveryc == 14){
		liveryc = 14;
	}
	if(liveryc == 15){
		liveryc = 15;
	}
	
   }
	

	}
		
}
