/*
 * Turns objectToDeActivate off once secs seconds have passed, using a coroutine started from
 * Update.
 */
using UnityEngine;
using System.Collections;

public class Deactivate : MonoBehaviour {

		public GameObject objectToDeActivate;
		public float secs = 3;

		void Update()
		{
				StartCoroutine("deactivate1");
		}
		
		IEnumerator deactivate1 ()
		{
				yield return new WaitForSeconds(secs);
				objectToDeActivate.SetActive(false);
		}
}
