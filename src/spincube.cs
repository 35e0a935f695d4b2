using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; // Required when using UI elements.
using Random = UnityEngine.Random;




public class spincube : MonoBehaviour
{
    /// <summary>
    /// The negative default spins the model the other way; the speed is in degrees per second since
    /// it is scaled by deltaTime.
    /// </summary>
    public float turnSpeed = -100.0f;

    // Use this for initialization
    void Start()
    { 

      


    }

    // Update is called once per frame
    void Update()
    {


        transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);

    }



   



}
