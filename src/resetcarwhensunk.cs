using UnityEngine;

public class resetcarwhensunk : MonoBehaviour {
	public bool test;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		// Below y = -10 the car is moved back to y = 0, keeping x and z; velocity is untouched.
		float y = 10f;
		if (transform.position.y < -y) {
			test = true;
			float X = transform.position.x;
			float Z = transform.position.z;
			transform.position = new Vector3 (X, 0, Z);
		}
	}
}
