/*
 * Counts selfDestructTime down by frame time and destroys its GameObject at zero.
 */
using UnityEngine;


public class SelfDestruct : MonoBehaviour {
    public float selfDestructTime = 1;
	
	void Update() {
        selfDestructTime -= Time.deltaTime;

        if( selfDestructTime <= 0) {
			Destroy(gameObject);
		}
	}
}
