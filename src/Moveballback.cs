/*
 * Watches this object's rigidbody speed each frame: after it has been slow for over five seconds
 * it teleports ball to one of two spawn points picked at random, and it shows the jump objects at
 * low speed and the partypooper objects at high speed.
 */
using UnityEngine;

public class Moveballback : MonoBehaviour {
	public Transform position;
	public Transform position2;
	public GameObject ball;
	public GameObject jump1;
	public GameObject jump2;
	public GameObject partypooper1;
	public GameObject partypooper2;

	public float time;
	public int random;
	// Use this for initialization
	void Start () {
		// Random.Range with int bounds excludes the upper one, so random is 1 or 2.
		random = Random.Range (1, 3);
	}

	void Update () {
		if (GetComponent<Rigidbody> ().velocity.magnitude < 1) {
			time = time + Time.deltaTime;
			if (time > 5 && random == 1) {
				ball.transform.position = position.transform.position;
				random = Random.Range (1, 3);
				time = 0;
			}
			if (time > 5 && random == 2) {
				ball.transform.position = position2.transform.position;
				random = Random.Range (1, 3);
				time = 0;
			}
		}

		if (GetComponent<Rigidbody> ().velocity.magnitude < 2) {
			jump1.SetActive (true);
			jump2.SetActive (true);
		} else {
			jump1.SetActive (false);
			jump2.SetActive (false);
		}

		if (GetComponent<Rigidbody> ().velocity.magnitude > 12) {
			partypooper1.SetActive (true);
			partypooper2.SetActive (true);
		} else {
			partypooper1.SetActive (false);
			partypooper2.SetActive (false);

		}
	}
}
