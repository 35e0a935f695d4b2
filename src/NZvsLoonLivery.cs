/*
 * Applies the saved livery at start to this renderer and ten other renderers, all sharing one
 * material picked from materials, and sets the sapphire or mondeo flag from the livery number.
 */
using UnityEngine;

public class NZvsLoonLivery : MonoBehaviour {

	public Material[] materials;

	public int livery = 0;

	public Renderer rend;

	public bool mondeo;
	public bool sapphire;

	public Renderer bwoa;
	public Renderer rrc;
	public Renderer rwa;
	public Renderer sqa;
	public Renderer co;
	public Renderer np;
	public Renderer cos;
	public Renderer nps;
	public Renderer bss;
	public Renderer rrcs;

	public int car;


	// Use this for initialization
	void Start(){
		car = PlayerPrefs.GetInt ("cartype", 0);
		livery = PlayerPrefs.GetInt ("livery", 0);
		// Liveries 4, 5, 7 and 12 mark the car as a sapphire; every other value, including the
		// default 0, marks a mondeo.
		if (livery == 4 || livery == 5 || livery == 7 || livery == 12) {
			sapphire = true;
			mondeo = false;
		} else {
			sapphire = false;
			mondeo = true;
		}
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		if (materials.Length == 0)
			return; 

		int index = Mathf.FloorToInt(livery);

		// Wraps the livery into the array, e.g. livery 7 with 5 materials uses index 2.
		index %= materials.Length;
		rend.sharedMaterial = materials[index];
		bwoa.sharedMaterial = materials[index];
		rrc.sharedMaterial = materials[index];
		sqa.sharedMaterial = materials[index];
		rwa.sharedMaterial = materials[index];
		co.sharedMaterial = materials[index];
		np.sharedMaterial = materials[index];
		cos.sharedMaterial = materials[index];
		nps.sharedMaterial = materials[index];
		bss.sharedMaterial = materials[index];
		rrcs.sharedMaterial = materials[index];
	}
}
