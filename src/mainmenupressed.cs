/*
 * Button handler that activates the assigned main menu object; it never hides it.
 */
using UnityEngine;

public class mainmenupressed : MonoBehaviour {

	public GameObject MainMenuObj;
	
	public void MainMenu (){
		MainMenuObj.SetActive(true);
	}
}
