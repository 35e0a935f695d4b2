/*
 * Each frame reads speed and carhealth from the dad car's AiCarControllerBangertest. It tracks how
 * long he has been below 30 after first exceeding it, then shows a status message and a
 * colour-coded damage label.
 */
using UnityEngine;
using UnityEngine.UI; // Required when using UI elements.

public class HowsDadDoing : MonoBehaviour
{   private AiCarControllerBangertest       AiCarControllerBangertest;
    public Text                             dadmessage;
    public Text                             daddamage;
    public GameObject                       dad;
    public float                            dadshealth;
    public float                            dadsspeed;
    public float                            time;
    public float                            flash;
    public bool                             started;
 
    // Use this for initialization
    void Start()
    {


       
    }

    // Update is called once per frame
    void Update()
    {


        if (dadsspeed > 30) {started = true;}

        // Uses the speed read on the previous frame, since the fresh value is fetched below; after
        // one stopped second the message turns to HE NEEDS HELP.
        if (dadsspeed < 30 && started == true) {time = time + Time.deltaTime;}

        else { time = 0; }

        dadshealth = dad.GetComponent<AiCarControllerBangertest>().carhealth;
        dadsspeed = dad.GetComponent<AiCarControllerBangertest>().speed;

        if (time >= 0 )  {dadmessage.color = Color.green; dadmessage.text = "He is doing good!";}
        if ( time > 1)  {dadmessage.color = Color.red; dadmessage.text = "HE NEEDS HELP!";}

        // Higher carhealth means more damage here: 300 shows healthy, 500 okay, 700 almost
        // wrecked.
        if (dadshealth < 450)                               { daddamage.color = Color.green; daddamage.text = "He is healthy";}
        if (dadshealth > 450 && dadshealth < 650 )          { daddamage.color = Color.yellow; daddamage.text = "He is okay!";}
        if (dadshealth > 650 && dadshealth < 750 )          { daddamage.color = Color.red; daddamage.text = "Almost Wrecked!";}
        // Above 750 the text flashes on a one-second cycle, blank for its second half.
        if (dadshealth > 750 )                              { daddamage.color = Color.red; daddamage.text = "Wrecked!"; flash = flash + Time.deltaTime;
            if (flash > 0.5f) { daddamage.text = string.Empty;}
            if (flash > 1f) { flash = 0; }



        }

    }




}
