/*
 * Plays an intro camera move for the first five seconds of the level, turning and drifting up and
 * left each frame, then snaps once to camposition with a 55 degree field of view.
 */
using UnityEngine;

public class MovesCameraAtStart : MonoBehaviour {

	public Transform camposition;
	public bool stop;
	public float fieldOfView = 60f;

	void Start(){
	}

	void Update () {
		if (stop == false) {
			transform.Rotate (Vector3.up, -15 * Time.deltaTime);
			transform.Translate(Vector3.up * Time.deltaTime);
			transform.Translate(Vector3.left * Time.deltaTime);
			}

		if (Time.timeSinceLevelLoad > 5 && stop == false) {
			stop = true;
			transform.position = camposition.transform.position;
			transform.rotation = camposition.transform.rotation;
			GetComponent<Camera>().fieldOfView = 55f;
		}
	}
}
