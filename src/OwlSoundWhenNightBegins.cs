/*
 * Plays the AudioSource's assigned clip each time a "NightBegins" message arrives while the
 * component is enabled.
 */
using UnityEngine;

public class OwlSoundWhenNightBegins : MonoBehaviour {

	AudioSource audiosource;
	
	// Use this for initialization
	void Start () {
		audiosource = GetComponent<AudioSource>();
	}

	void OnEnable () {
		Messenger.AddListener("NightBegins", OnNightBegins);
	}
	
	
	void OnDisable () {
		Messenger.RemoveListener("NightBegins", OnNightBegins);
	}
	
	void OnNightBegins () {
		audiosource.Play();
	}
}
