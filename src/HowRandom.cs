/*
 * Each frame draws a whole number from 1 to 10 and counts draws equal to testnumber in one. A hit
 * counts only after a different number has been drawn since the last hit.
 */
using UnityEngine;

public class HowRandom : MonoBehaviour
{  
    public int random;
    public int one;
    public bool     stop;
    public float time;
    public int testnumber;

    // Use this for initialization
    void Start()
    { 
        

  


    }

    // Update is called once per frame
    void Update()
    {
        time = time + Time.deltaTime;

        random = Random.Range(1,11);
        

        if (random == testnumber && stop == true) 
        {
            one = one + 1;
            stop = false;

        }


        if (random > testnumber) {stop = true;}
        if (random < testnumber) {stop = true;}

    }




}
