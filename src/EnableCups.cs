/*
 * Drives a career menu of championship buttons from saved progress. Start reads a 0/1 completion
 * flag per championship from PlayerPrefs and marks each finished one with a tick and a disabled
 * button. It then runs a fixed sequence of checks on sums of those flags, and each matching check
 * rewrites the career prompt and which buttons can be pressed. A later matching check overrides an
 * earlier one, so the order of the checks sets the career path. OnEnable separately reads a float
 * result per championship and shows trophy objects for it, and test clears the saved completion
 * flags.
 */
using UnityEngine;
using UnityEngine.UI; // Required when using UI elements.



public class EnableCups : MonoBehaviour
{
    /// <summary>
    /// Buttons that launch each championship; Start switches their interactable state so that only
    /// the next stage of the career can be picked.
    /// </summary>
    public   Button eastb;
    public   Button midlandsb;
    public   Button southb;
    public   Button longhaulb;
    public   Button tarmacb;
    public   Button shaleb;
    public   Button scottishb;
    public   Button irishb;
    public   Button britishb;
    public   Button nationalb;
    public   Button orcb;



    /// <summary>
    /// Tick marks shown over championships whose completion flag is 1.
    /// </summary>
    public   GameObject easttick;
    public   GameObject midlandstick;
    public   GameObject southtick;
    public   GameObject longhaultick;
    public   GameObject tarmactick;
    public   GameObject shaletick;
    public   GameObject scottishtick;
    public   GameObject irishtick;
    public   GameObject britishtick;
    public   GameObject nationaltick;
    public   GameObject orctick;
    public   GameObject    stats;
    /// <summary>
    /// Completion flags loaded in Start, where 1 means finished; the stage checks add them
    /// together, so they assume each flag holds only 0 or 1.
    /// </summary>
    public   int eastp, midlandsp, southp, longhaulp, tarmacp, shalep,scottishp, irishp, britishp, nationalp, orcp;
    /// <summary>
    /// Saved results loaded from keys Champ1 to Champ12 in OnEnable; for the first four they pick a
    /// trophy tier, for 5 to 10 and 12 any positive value counts.
    /// </summary>
    public float championship1;
    public float championship2;
    public float championship3;
    public float championship4;
    public float championship5;
    public float championship6;
    public float championship7;
    public float championship8;
    public float championship9;
    public float championship10;
    public float championship11;
    public float championship12;




    /// <summary>
    /// Trophy objects per championship: the first four have cup, silver and dog tiers, the rest a
    /// cup only. OnEnable only ever activates them, so a shown trophy stays shown.
    /// </summary>
    public GameObject cupchamp1;
    public GameObject silverchamp1;
    public GameObject dogchamp1;
    public GameObject cupchamp2;
    public GameObject silverchamp2;
    public GameObject dogchamp2;
    public GameObject cupchamp3;
    public GameObject silverchamp3;
    public GameObject dogchamp3;
    public GameObject cupchamp4;
    public GameObject silverchamp4;
    public GameObject dogchamp4;
    public GameObject cupchamp5;
    public GameObject cupchamp6;
    public GameObject cupchamp7;
    public GameObject cupchamp8;
    public GameObject cupchamp9;
    public GameObject cupchamp10;
    public GameObject cupchamp12;
    /// <summary>
    /// Shown only once National is finished after Scottish and ORC.
    /// </summary>
    public GameObject newseason;
    public int seasonprogress = 0;
    public bool   test2;
    /// <summary>
    /// Career prompt for what to do next; every matching stage check in Start overwrites it.
    /// </summary>
    public Text    career;


    // Use this for initialization
    void Start()
    {
        // Missing keys read as 0, so a fresh save shows no ticks and lands in the opening stage
        // below.
        eastp   = PlayerPrefs.GetInt("eastp",0);
        midlandsp   = PlayerPrefs.GetInt("midlandsp",0);
        southp   = PlayerPrefs.GetInt("southp",0);
        longhaulp   = PlayerPrefs.GetInt("longhaulp",0);
        tarmacp   = PlayerPrefs.GetInt("tarmacp",0);
        shalep   = PlayerPrefs.GetInt("shalep",0);
   scottishp   = PlayerPrefs.GetInt("scottishp",0);
   irishp      = PlayerPrefs.GetInt("irishp",0);
   britishp    = PlayerPrefs.GetInt("britishp",0);
   nationalp   = PlayerPrefs.GetInt("nationalp",0);
   orcp        = PlayerPrefs.GetInt("orcp",0);

     // First pass marks finished championships; the stage checks that follow can re-enable these
     // buttons and take precedence.
     if (eastp == 1)
     {
         easttick.SetActive(true);
         eastb.interactable = false;

     }
     if (midlandsp == 1)
     {
         midlandstick.SetActive(true);
         midlandsb.interactable = false;

     }
     if (southp == 1)
     {
         southtick.SetActive(true);
         southb.interactable = false;

     }
     if (longhaulp == 1)
     {
         longhaultick.SetActive(true);
         longhaulb.interactable = false;

     }
     if (tarmacp == 1)
     {
         tarmactick.SetActive(true);
         tarmacb.interactable = false;

     }
     if (shalep == 1)
     {
         shaletick.SetActive(true);
         shaleb.interactable = false;

     }
     if (britishp == 1)
     {
         britishtick.SetActive(true);
         britishb.interactable = false;

     }
     if (scottishp == 1)
     {
         scottishtick.SetActive(true);
         scottishb.interactable = false;

     }
     if (orcp == 1)
     {
         orctick.SetActive(true);
         orcb.interactable = false;

     }
     if (nationalp == 1)
     {
         nationaltick.SetActive(true);
         nationalb.interactable = false;

     }
     if (irishp == 1)
     {
         irishtick.SetActive(true);
         irishb.interactable = false;

     }


        // The short championships.
      
     if (eastp + midlandsp + southp + longhaulp < 2)
     {
         // Zero or one short championship finished. With exactly one, the next check overrides
         // this, so in effect it applies at zero: the four short championships open and everything
         // later is locked. orcb is not set by the early stages, so it keeps whatever the tick
         // pass or the scene left.
         career.text = "Complete Midland, South, East or Long Haul Championships";
         eastb.interactable = true;
         midlandsb.interactable = true;
         southb.interactable = true;
         longhaulb.interactable = true;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;

     }


        // then comes Irish.

     if (eastp + midlandsp + southp + longhaulp == 1)
     {
         // Example: eastp = 1 and the rest 0 gives a sum of 1; the check above runs first, then
         // this one replaces it, leaving Irish as the only pressable button.
         career.text = "Up next is the Irish Championship. You get one shot make the most of it!";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = true;
         britishb.interactable = false;
         nationalb.interactable = false;

     }
        // Back to the smaller championships.
     if (irishp + britishp == 1)
     {
         // Irish or British done but not both: with eastp = 1 and irishp = 1, the two checks above
         // run and this one runs last, so the four short buttons win over the Irish prompt.
         career.text = "Back to the smaller championships. Pick one";
         eastb.interactable = true;
         midlandsb.interactable = true;
         southb.interactable = true;
         longhaulb.interactable = true;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;

     }
        // then British
     if (eastp + midlandsp + southp + longhaulp == 2)
     {
         // Two short championships done: only British is offered; placed after the
         // Irish-or-British check so it overrides the reopened short buttons.
         career.text = "Lets win the British! Its at a random British track";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = true;
         nationalb.interactable = false;

     }
        // Tarmac and Shale Pick one.
     if (irishp + britishp == 2)
     {
         // Irish and British both done: Tarmac and Shale open together for the player to pick. The
         // short sum is still 2 here, so this must stay after the British check.
         career.text = "Your choice, Tarmac or Shale Championship";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = true;
         shaleb.interactable = true;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;

     }

        // Scottish is coming next!

     if (tarmacp + shalep == 1)
     {
         // One of Tarmac or Shale done: Scottish is offered next.
         career.text = "Time to visit Cowdenbeath for the Scottish, random grid!";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = true;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;

     }
        // after Scottish its ORC here.

     if (tarmacp + shalep == 2)
     {
         // Both Tarmac and Shale done: ORC is the only open button.
         career.text = "ORC Championship is at a random track! Hope you like the track!";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;
         orcb.interactable = true;
     }

     // Scottish done with only one of Tarmac or Shale finished reopens the other one.
     if (scottishp == 1 && tarmacp + shalep == 1)
     {
         // Scottish finished with only one of Tarmac or Shale: each button is enabled from its own
         // flag, so tarmacp = 1 and shalep = 0 leaves only Shale pressable. Placed after the
         // Scottish check so it replaces it.
         career.text = "If you did Shale Championship first its Tarmac Championship. If not its Shale. Crack on!";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = tarmacp == 0;
         shaleb.interactable = shalep == 0;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;
         orcb.interactable = false;
     }


        // After both ORC and Scottish are completed its National which includes World round.
     if (scottishp + orcp == 2)
     {
         // Scottish and ORC both done: only National is offered; placed after the earlier stages
         // so it overrides them.
         career.text = "National Points Championship. First 12 races will be the points battle and form the grid for race 13 of 13 which will be the World Final";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = true;
         orcb.interactable = false;
     }
        // then offer the press new season.
     if (nationalp == 1 && scottishp + orcp == 2)
     {
         // Season complete: New Season is shown and, after the second set of assignments, every
         // button including orcb ends up non-interactable.
         career.text = "You have completed the season. Take a screenshot and show us all how you got on. Then press New Season";
         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;
         orcb.interactable = true;
         newseason.SetActive(true);

         eastb.interactable = false;
         midlandsb.interactable = false;
         southb.interactable = false;
         longhaulb.interactable = false;
         tarmacb.interactable = false;
         shaleb.interactable = false;
         scottishb.interactable = false;
         irishb.interactable = false;
         britishb.interactable = false;
         nationalb.interactable = false;
         orcb.interactable = false;

     }




    }


    void OnEnable()
    {
      

        // Missing keys read as 0, which is below every threshold, so no trophy shows.
        championship1 = PlayerPrefs.GetFloat("Champ1",0);
        championship2 = PlayerPrefs.GetFloat("Champ2",0);
        championship3 = PlayerPrefs.GetFloat("Champ3",0);
        championship4 = PlayerPrefs.GetFloat("Champ4",0);
        championship5 = PlayerPrefs.GetFloat("Champ5",0);
        championship6 = PlayerPrefs.GetFloat("Champ6",0);
        championship7 = PlayerPrefs.GetFloat("Champ7",0);
        championship8 = PlayerPrefs.GetFloat("Champ8",0);
        championship9 = PlayerPrefs.GetFloat("Champ9",0);
        championship10 = PlayerPrefs.GetFloat("Champ10",0);
        championship11 = PlayerPrefs.GetFloat("Champ11",0);
        championship12 = PlayerPrefs.GetFloat("Champ12",0);
        // Tiers traced for championships 1 to 4: 0.25 shows the dog only, 0.5 silver and dog, 1.0
        // cup, silver and dog. Values at or below 0.1 show nothing. A value such as 0.995 passes
        // both the silver and the cup tests, which gives the same result as the cup test alone.
        if (championship1 > 0.1 && championship1 < 0.4) {dogchamp1.SetActive(true);
   }
   if (championship1 > 0.4 && championship1 < 1 ) {silverchamp1.SetActive(true); 
        dogchamp1.SetActive(true);
    }
   if (championship1 > 0.99 ) {cupchamp1.SetActive(true);
        silverchamp1.SetActive(true);
        dogchamp1.SetActive(true);
   }


     
    // Same bands as championship 1, applied to championships 2, 3 and 4 and their own trophies.
    if (championship2 > 0.1 && championship2 < 0.4) {dogchamp2.SetActive(true);}
    if (championship2 > 0.4 && championship2 < 1 ) {silverchamp2.SetActive(true); dogchamp2.SetActive(true);}
    if (championship2 > 0.99 ) {cupchamp2.SetActive(true);silverchamp2.SetActive(true); dogchamp2.SetActive(true);}


   if (championship3 > 0.1 && championship3 < 0.4) {dogchamp3.SetActive(true);}
   if (championship3 > 0.4 && championship3 < 1 ) {silverchamp3.SetActive(true); dogchamp3.SetActive(true);}
   if (championship3 > 0.99 ) {cupchamp3.SetActive(true);silverchamp3.SetActive(true); dogchamp3.SetActive(true);}



   if (championship4 > 0.1 && championship4 < 0.4) {dogchamp4.SetActive(true);}
   if (championship4 > 0.4 && championship4 < 1 ) {silverchamp4.SetActive(true); dogchamp4.SetActive(true);}
   if (championship4 > 0.99 ) {cupchamp4.SetActive(true);silverchamp4.SetActive(true); dogchamp4.SetActive(true);}

        
        
   // Single-cup championships: any positive saved value shows the cup.
   if (championship5 > 0) { cupchamp5.SetActive(true);}
   if (championship6 > 0) { cupchamp6.SetActive(true);}
   if (championship7 > 0) { cupchamp7.SetActive(true);}
   if (championship8 > 0) { cupchamp8.SetActive(true);}
   if (championship9 > 0) { cupchamp9.SetActive(true);}
   if (championship10 > 0) { cupchamp10.SetActive(true);}
   if (championship12 > 0) { cupchamp12.SetActive(true);}



    }


    /// <summary>
    /// Resets the saved completion and started flags to 0 and writes them to disk with
    /// PlayerPrefs.Save, so the next Start opens at the first stage. The Champ results are not
    /// cleared, so trophies stay, and the buttons do not change until Start runs on a new instance,
    /// such as after a scene reload.
    /// </summary>
    public void test()

    {
           PlayerPrefs.SetInt("midlandsp",0);
           PlayerPrefs.SetInt("eastp",0);
           PlayerPrefs.SetInt("longhaulp",0);
           PlayerPrefs.SetInt("southp",0);
           PlayerPrefs.SetInt("nationalp",0);
           PlayerPrefs.SetInt("worldp",0);
           PlayerPrefs.SetInt("britishp",0);
           PlayerPrefs.SetInt("scottishp",0);
           PlayerPrefs.SetInt("irishp",0);
           PlayerPrefs.SetInt("shalep",0);
           PlayerPrefs.SetInt("tarmacp",0);
           PlayerPrefs.SetInt("orcp",0);
           PlayerPrefs.SetInt("midlandstarted",0);
        PlayerPrefs.SetInt("eaststarted",0);
        PlayerPrefs.SetInt("longhaulstarted",0);
        PlayerPrefs.SetInt("southstarted",0);
        PlayerPrefs.SetInt("tarmacstarted",0);
        PlayerPrefs.SetInt("nationalstarted",0);
        PlayerPrefs.SetInt("orcstarted",0);
        PlayerPrefs.SetInt("britishstarted",0);
        PlayerPrefs.SetInt("scottishstarted",0);
        PlayerPrefs.SetInt("irishstarted",0);
        PlayerPrefs.SetInt("shalestarted",0);




   		

   		PlayerPrefs.Save();

    }
    


   
}
