/*
 * Picks a camera field of view from the display's aspect ratio and stores the choice in
 * PlayerPrefs every frame.
 */
using UnityEngine;

public class ScreenResoultion : MonoBehaviour {

	public float width;
	public float height;
	public float ratio;
	public int screensize;
	public bool widescreen;
	public bool standard;

	// Use this for initialization
	void Start () 
	
	{
				width = Screen.currentResolution.width;
				height = Screen.currentResolution.height;
				// Example: 1920 by 1080 gives 1.78, above 1.7, so widescreen uses field of view 22
				// and screensize 1; 1024 by 768 gives 1.33, so standard uses 26 and 0.
				ratio = width / height;

	}
	
	// Update is called once per frame
	void Update () 
	
	{
			screensize = PlayerPrefs.GetInt ("screensize", 99);
			

	if (ratio > 1.7f)
				{
						widescreen = true;
				}
				else
				{
						standard = true;
				}

	if (widescreen)
				{
						PlayerPrefs.SetInt ("screensize",1);	
						Camera.main.fieldOfView = 22;
				}

	if (standard)
				{
		PlayerPrefs.SetInt ("screensize",0);	
						Camera.main.fieldOfView = 26;
				}
}
}
