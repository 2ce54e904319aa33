using UnityEngine;

/// <summary>
/// Food: the calories it gives and how much it reduces thirst. The eating clip plays on the item's
/// own AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CanBeEaten : MonoBehaviour {

	public AudioClip eatingClip;
	public int receiveCalories;
	public int reduceThirstBy;

	public int GetReceiveCalories() {
		return receiveCalories;
	}

	public int GetReduceThirstBy() {
		return reduceThirstBy;
	}
}
