/*
 * Runs two self-restarting coroutines: one flickers button1 off and on every 0.01 seconds, the
 * other toggles button every 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlashButton2 : MonoBehaviour
{   public GameObject button;
    public GameObject button1;
    public bool test;

    // Use this for initialization
    void Start()
    {

        StartCoroutine(BlinkText());
        StartCoroutine(BlinkText2());

    }


    /// <summary>
    /// Each pass ends by starting a fresh copy of itself instead of looping.
    /// </summary>
    IEnumerator BlinkText()
    {
        
    button1.SetActive(false);

        yield return new WaitForSeconds(.01f);

        button1.SetActive(true);
        test = true;

        yield return new WaitForSeconds(.01f);

    
        StartCoroutine(BlinkText());
		
		
    }



    IEnumerator BlinkText2()
    {

        button.SetActive(false);

        yield return new WaitForSeconds(2);

        button.SetActive(true);
        test = true;

        yield return new WaitForSeconds(2);


        StartCoroutine(BlinkText2());


    }


}
