/*
 * Restart reloads the currently loaded scene from its start.
 */
using UnityEngine;

public class restart : MonoBehaviour {


	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel); 
	}
}
