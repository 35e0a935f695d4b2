using UnityEngine;

/// <summary>
/// The car's engine sound: it plays while this component is enabled.
/// AiCarControllerBangertest switches it off on cars that are not loons.
/// </summary>
public class AudioController : MonoBehaviour {

	public AudioSource engineSound;

	void OnEnable()
	{
		if (engineSound == null) {
			engineSound = GetComponent<AudioSource>();
		}
		engineSound.volume = 1f;
		engineSound.Play();
	}

	void OnDisable()
	{
		engineSound.volume = 0f;
	}
}
