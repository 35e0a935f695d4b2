/*
 * Snaps wheel onto moveto's position at start when the saved cartype preference equals 1.
 */
using UnityEngine;

public class MoveFrontWheels : MonoBehaviour {
	public Transform wheel;
	public Transform moveto;

	public int cartype;

	void Start () {
		cartype = PlayerPrefs.GetInt ("cartype", 0);
		if (cartype == 1) {
			wheel.transform.position = moveto.transform.position;
		}
	}
}
