/*
 * Shifts this object left along x at start by a saved whole-number offset for each enabled flag:
 * drivers reads movename, points reads movepoints and position reads moveposition, and with
 * several flags set the offsets add up.
 */
using UnityEngine;

public class MoveUIbutton : MonoBehaviour {

	public int move;
	public bool drivers;
	public bool points;
	public bool position;
	// Use this for initialization
	void Start () {
		if (drivers == true) {
			move = PlayerPrefs.GetInt ("movename", 0);
			Vector3 pp = gameObject.transform.position;
			pp.x -= move;
			gameObject.transform.position = pp;
		}
		if (points == true) {
			move = PlayerPrefs.GetInt ("movepoints", 0);
			Vector3 pp = gameObject.transform.position;
			pp.x -= move;
			gameObject.transform.position = pp;
		}
		if (position == true) {
			move = PlayerPrefs.GetInt ("moveposition", 0);
			Vector3 pp = gameObject.transform.position;
			pp.x -= move;
			gameObject.transform.position = pp;
		}
	}
}
