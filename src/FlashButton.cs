/*
 * Blinks a button only when the national flag read at startup is 1: the timer wraps every 3
 * seconds, showing the button for roughly the last two.
 */
using UnityEngine;

public class FlashButton : MonoBehaviour
{
    public GameObject button;
    public float time;
    public int            nationalp;

    // Use this for initialization
    void Start()
    {
        nationalp   = PlayerPrefs.GetInt("nationalp",0);
    }

    // Update is called once per frame
    void Update()
    {
     


        time = time + Time.deltaTime;

        if (time > 3)

        { time = 0;}


        if (time > 1 && nationalp == 1)

        {button.SetActive(true);}

        else {button.SetActive(false);}
    }
}
