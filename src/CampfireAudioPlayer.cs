/*
 * While the fuel counter on this object has anything left, keeps its AudioSource playing and sets
 * the volume from the remaining fuel each frame; it stops the audio once the fuel is empty.
 */
using UnityEngine;

public class CampfireAudioPlayer : MonoBehaviour
{
	AudioSource audiosource;
	MultipleRemaining campfireFuel;

	// Use this for initialization
	void Start()
	{
		audiosource = GetComponent<AudioSource>();

		campfireFuel = GetComponent<MultipleRemaining>();
	}

	// Update is called once per frame
	void Update()
	{
		if (campfireFuel.HasNothingRemaining())
		{
			if (audiosource.isPlaying)
				audiosource.Stop();
		}
		else
		{
			if (!audiosource.isPlaying)
				audiosource.Play();

			int currentamount = campfireFuel.GetRemainingCount();

			// Volume steps: below 15 plays at 0.25, 15 to 119 at 0.5, and 120 or more at full
			// volume.
			if (currentamount < 15)
			{
				audiosource.volume = 0.25f;
			}
			else if (currentamount < 120)
			{
				audiosource.volume = 0.5f;
			}
			else
			{
				audiosource.volume = 1.0f;
			}
		}
	}
}
