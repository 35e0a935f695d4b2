/*
 * Moves an AI car back to its nearest safe point when it stays slow. Update starts a check once
 * the speed is 1 or less after more than five seconds. The coroutine resets the car only if the
 * speed is still that low three seconds later.
 */
using UnityEngine;
using System.Collections;

public class ResetVehicle : MonoBehaviour {

    public Transform[] safePoints;
    
    AIcar AIcar;
    public float speed;
    public float sec;

    System.Collections.IEnumerator resetcar()
    {
        yield return new WaitForSeconds(3);
        if (speed <= 1)
        {
            ResetCar();
        }
        else
        {
            StopCoroutine(resetcar());
        }
    }

    void Update()
    {
        sec = sec + Time.deltaTime;
        speed = gameObject.GetComponent<AIcar>().mySpeed;

        // sec starts again with each check, so a slow car is checked once every 5 seconds.
        if(speed <= 1 & sec > 5)
        {
            StartCoroutine(resetcar());
            sec = 0;
        }
    }

    void ResetCar()
    {
        Transform target = null;
        // Starts at 1e10 so any nearer point replaces it; distances of 12, 5 and 30 pick the
        // second point. At least one safe point is needed.
        float maxDist = 1e10f;
        Vector3 currentPos = transform.position;

        foreach (Transform t in safePoints)
        {
            float dist = Vector3.Distance(currentPos, t.position);
            if(dist < maxDist)
            {
                maxDist = dist;
                target = t;
            }
        }
        transform.position = target.position;
        transform.rotation = target.rotation;
    }
}
