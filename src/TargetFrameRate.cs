using UnityEngine;

public class TargetFrameRate : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
			

			// Set in Awake so the cap is in place before the first Update.
			Application.targetFrameRate = 50;

	}
}
