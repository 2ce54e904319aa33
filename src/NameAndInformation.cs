using UnityEngine;

/// <summary>
/// The title and description an item shows in the inventory, and whether it can be thrown away.
/// </summary>
public class NameAndInformation : MonoBehaviour {

	public string title;
	public string description;
	public AudioClip selectedAudioClip;
	public bool canBeThrownAway = true;

	public string GetTitle() {
		return title;
	}

	public string GetDescription() {
		return description;
	}

	public AudioClip GetSelectedAudioClip() {
		return selectedAudioClip;
	}
}
