/*
 * Ties a UI Slider to Unity's quality level. Each change is rounded to an integer, applied through
 * QualitySettings and saved to PlayerPrefs, and the public methods nudge the slider by one step.
 */
using UnityEngine;
using UnityEngine.UI;

public class graphicsScript : MonoBehaviour {

	Slider graphicsSlider;

	void Start () {
			
		graphicsSlider = GetComponent<Slider>();
		
		graphicsSlider.onValueChanged.AddListener((v) => {
		
		onSliderChange(Mathf.RoundToInt(graphicsSlider.value));
		Debug.LogError (string.Format ("Slider Value: '{0}'", graphicsSlider.value));
	  });
		
		// The listener is registered before the saved level is written to the slider, so restoring
		// it runs onSliderChange and applies that level whenever it differs from the slider's
		// current value.
		int graphicsLevelValue = PlayerPrefs.GetInt("GraphicsQualityLevel",0);
		
		graphicsSlider.value = graphicsLevelValue;
	}
	
		// Update is called once per frame
	void Update () {
	}
	
	void onSliderChange( int value) {
		
		QualitySettings.SetQualityLevel(value, true);
			
		PlayerPrefs.SetInt("GraphicsQualityLevel", value);
		
		
		Debug.Log ( string.Format ("Graphics Value: '{0}'", QualitySettings.GetQualityLevel().ToString()));
	}

		//adjust graphics by 1
		public void increaseSliderValue (){
		
		graphicsSlider.value +=1;
	}
	
	public void decreaseSliderValue (){
		
		graphicsSlider.value -=1;
		
	}
	
	public void increaseSliderValuebutton (){
		
		graphicsSlider.value +=1;
	}
	
	public void decreaseSliderValuebutton (){
		
		graphicsSlider.value -=1;
		
	}
	
}
