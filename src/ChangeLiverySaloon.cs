/*
 * Drives a livery picker for two saloon car models, with PlayerPrefs as the shared store. Start
 * loads the saved index once. Every Update then maps that index onto the materials array and
 * applies the material to this object's renderer and nine more. It also places one car transform
 * at inview and the other at outview, and writes "cartype" and "livery" back. rightlivery and
 * leftlivery only change the livery field, so their effect appears on the next Update.
 */
using UnityEngine;

public class ChangeLiverySaloon : MonoBehaviour
{

    public Material[] materials;
    /// <summary>
    /// Livery index, used both wrapped as the material index and raw to choose the car type.
    /// </summary>
    public int livery;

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

    public bool mondeo;
    public bool sapphire;

    public Transform mondeocar;
    public Transform sapphirecar;

    public Transform inview;
    public Transform outview;

    /// <summary>
    /// Read from PlayerPrefs every frame: 1 lets rightlivery go up to 32, 0 up to 29, and any other
    /// value stops rightlivery from increasing at all.
    /// </summary>
    public int inapppurchase1;


    void Start()
    {
        livery = PlayerPrefs.GetInt("livery", 0);
    }

    void FixedUpdate()
    {

    }

    void Update()
    {


        inapppurchase1 = PlayerPrefs.GetInt("inapp1_05_12_2016", 0);


        // Get a reference to our current renderer
        bwoa = GetComponent<Renderer>();
        bwoa.enabled = true;
        // See if we have any materials
        if (materials.Length == 0)
            return;
        int index = Mathf.FloorToInt(livery);
        // Wraps the index into the array: with 10 materials, livery 12 gives index 2.
        index %= materials.Length;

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
        // The car type is chosen from the raw livery, not the wrapped index. These eight values
        // select the sapphire model and store "cartype" 1; every other value selects the mondeo
        // and stores 0.
        if (livery == 4|| livery == 5 ||livery == 7 ||livery == 12 ||  livery == 15 ||livery == 16|| livery == 24|| livery == 25)
        {
            sapphire = true;
            mondeo = false;
            PlayerPrefs.SetInt("cartype", 1);

        }
        else
        {
            sapphire = false;
            mondeo = true;
            PlayerPrefs.SetInt("cartype", 0);

        }
        if (sapphire)
        {
            // Swaps the two models by position only: the selected car moves to inview and the
            // other to outview, and neither is deactivated.
            sapphirecar.transform.position = inview.transform.position;
            mondeocar.transform.position = outview.transform.position;

        } else
        {
            sapphirecar.transform.position = outview.transform.position;
            mondeocar.transform.position = inview.transform.position;
        }

        // Saves the current index under "livery" so Start restores it on the next load. Only
        // values 0 to 34 have a branch, so a value outside that range is kept in memory but not
        // saved. Reassigning livery leaves it unchanged.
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
        if (livery == 15)
        {
            PlayerPrefs.SetInt("livery", 15);
            livery = 15;
        }
        if (livery == 16)
        {
            PlayerPrefs.SetInt("livery", 16);
            livery = 16;
        }

        if (livery == 17)
        {
            PlayerPrefs.SetInt("livery", 17);
            livery = 17;
        }
        if (livery == 18)
        {
            PlayerPrefs.SetInt("livery", 18);
            livery = 18;
        }
        if (livery == 19)
        {
            PlayerPrefs.SetInt("livery", 19);
            livery = 19;
        }
        if (livery == 20)
        {
            PlayerPrefs.SetInt("livery", 20);
            livery = 20;
        }
        if (livery == 21)
        {
            PlayerPrefs.SetInt("livery", 21);
            livery = 21;
        }
        if (livery == 22)
        {
            PlayerPrefs.SetInt("livery", 22);
            livery = 22;
        }

        if (livery == 23)
        {
            PlayerPrefs.SetInt("livery", 23);
            livery = 23;
        }
        if (livery == 24)
        {
            PlayerPrefs.SetInt("livery", 24);
            livery = 24;
        }
        if (livery == 25)
        {
            PlayerPrefs.SetInt("livery", 25);
            livery = 25;
        }
        if (livery == 26)
        {
            PlayerPrefs.SetInt("livery", 26);
            livery = 26;
        }
        if (livery == 26)
        {
            PlayerPrefs.SetInt("livery", 26);
            livery = 26;
        }
        if (livery == 27)
        {
            PlayerPrefs.SetInt("livery", 27);
            livery = 27;
        }
        if (livery == 28)
        {
            PlayerPrefs.SetInt("livery", 28);
            livery = 28;
        }
        if (livery == 29)
        {
            PlayerPrefs.SetInt("livery", 29);
            livery = 29;
        }
        if (livery == 30)
        {
            PlayerPrefs.SetInt("livery", 30);
            livery = 30;
        }
        if (livery == 31)
        {
            PlayerPrefs.SetInt("livery", 31);
            livery = 31;
        }
	if (livery == 32)
        {
            PlayerPrefs.SetInt("livery", 32);
            livery = 32;
        }
	if (livery == 33)
        {
            PlayerPrefs.SetInt("livery", 33);
            livery = 33;
        }
	if (livery == 34)
        {
            PlayerPrefs.SetInt("livery", 34);
            livery = 34;
        }

	}
/// <summary>
/// Steps forward within the limit set by inapppurchase1: with the flag at 1, 31 goes to 32 and 32
/// stays; with it at 0, 28 goes to 29 and 29 stays. Only one branch can increment per call because
/// they need different flag values.
/// </summary>
public void rightlivery(){
	if(livery < 32){
		if(inapppurchase1==1){
			livery++;
		}
	}
	if(livery < 29){
		if(inapppurchase1==0){
		livery++;
		}
	}
}
/// <summary>
/// Steps back one livery and stops at 0, so this method never makes the index negative.
/// </summary>
public void leftlivery(){
	if(livery >0){
	livery--;
	}
}
}
