/*
 * Plays one randomly chosen bird clip each time a "DayBegins" message arrives while the component
 * is enabled.
 */
using UnityEngine;

public class BirdSoundWhenDayBegins : MonoBehaviour {

	AudioSource audiosource;
	public AudioClip[] birdclip;

	// Use this for initialization
	void Start () {
		audiosource = GetComponent<AudioSource>();
	}

	void OnEnable () {
		Messenger.AddListener("DayBegins", OnDayBegins);
	}


	void OnDisable () {
		Messenger.RemoveListener("DayBegins", OnDayBegins);
	}

	void OnDayBegins () {
		// Random.Range with int bounds excludes the upper bound, so with 3 clips the index is 0, 1
		// or 2.
		audiosource.clip = birdclip[Random.Range(0,birdclip.Length)];
		audiosource.Play();
	}
}
