/*
 * Applies the chosen livery material to this object's Renderer and six other renderers, and stores
 * the choice in PlayerPrefs under livery. rightlivery and leftlivery only step the number. Each
 * frame, Update wraps it, picks the material and saves it.
 */
using UnityEngine;

public class RebelSelection : MonoBehaviour {


    public Material[] materials;
	public int livery;
	public Renderer rend;
    public Renderer rendarch;
    public Renderer rendbarg;
    public Renderer rendchas;
    public Renderer rendinstockbars;
    public Renderer rendstockchas;
    public Renderer rendinside;
    public bool below;
    
	// Use this for initialization
	void Start () {
        livery = PlayerPrefs.GetInt("livery", 0);



    }
	
	// Update is called once per frame
	void FixedUpdate () {


	}

    void Update () {

        // Stepping left from 0 wraps round to 14.
        if (livery <= -1)
        {
            livery = 14;
        }
        // The Renderer is fetched and enabled again on every frame.
        rend = GetComponent<Renderer>();
        rend.enabled = true;


        // With no materials there is nothing to index, so nothing is applied or saved.
        if (materials.Length == 0)
            return;


        // livery is already an int, so FloorToInt leaves it as it is. The modulo keeps the index
        // inside the array; for example, livery 14 with 10 materials uses materials[4].
        int i = Mathf.FloorToInt(livery);
        i %= materials.Length;

        rend.sharedMaterial = materials[i];
        rendarch.sharedMaterial = materials[i];
        rendbarg.sharedMaterial = materials[i];
        rendchas.sharedMaterial = materials[i];
        rendinside.sharedMaterial = materials[i];
        rendinstockbars.sharedMaterial = materials[i];
        rendstockchas.sharedMaterial = materials[i];





        // Each value from 0 to 14 is written back to the livery key every frame. The assignment
        // repeats the value livery already holds.
        if (livery == 0)
        {
            PlayerPrefs.SetInt("livery", 0);
            livery = 0;
        }
        if (livery == 1)
        {
            PlayerPrefs.SetInt("livery", 1);
            livery = 1;
        }
        if (livery == 2)
        {
            PlayerPrefs.SetInt("livery", 2);
            livery = 2;
        }
        if (livery == 3)
        {
            PlayerPrefs.SetInt("livery", 3);
            livery = 3;
        }
        if (livery == 4)
        {
            PlayerPrefs.SetInt("livery", 4);
            livery = 4;
        }
        if (livery == 5)
        {
            PlayerPrefs.SetInt("livery", 5);
            livery = 5;
        }
        if (livery == 6)
        {
            PlayerPrefs.SetInt("livery", 6);
            livery = 6;
        }
        if (livery == 7)
        {
            PlayerPrefs.SetInt("livery", 7);
            livery = 7;
        }
        if (livery == 8)
        {
            PlayerPrefs.SetInt("livery", 8);
            livery = 8;
        }
        if (livery == 9)
        {
            PlayerPrefs.SetInt("livery", 9);
            livery = 9;
        }
        if (livery == 10)
        {
            PlayerPrefs.SetInt("livery", 10);
            livery = 10;
        }
        if (livery == 11)
        {
            PlayerPrefs.SetInt("livery", 11);
            livery = 11;
        }
        if (livery == 12)
        {
            PlayerPrefs.SetInt("livery", 12);
            livery = 12;
        }
        if (livery == 13)
        {
            PlayerPrefs.SetInt("livery", 13);
            livery = 13;
        }

        if (livery == 14)
        {
            PlayerPrefs.SetInt("livery", 14);
            livery = 14;
        }

        // Stepping right from 14 reaches 15. It is set back to 0 only after this frame's materials
        // were picked with index 15 modulo the array length.
        if (livery == 15)
        {
            livery = 0;
        }
    }

    public void rightlivery()
    {
        livery++;
    }

    public void leftlivery()
    {
        livery--;
    }
}
