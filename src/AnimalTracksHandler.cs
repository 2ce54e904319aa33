/*
 * Handles the "FoundTracks" message by rolling each configured track in array order until one roll
 * succeeds. If every roll fails it falls back to a default track, and it then shows the hand
 * image. GetTrackOfAnimalThatApproaches walks the same order to pick the first track whose count
 * is above zero. Earlier array entries therefore take priority, both when finding tracks and when
 * an animal approaches.
 */
using UnityEngine;

public class AnimalTracksHandler : MonoBehaviour {

	public MultipleRemaining isRaining;
	public AnimalTrackHandler[] animalTracks;
	public GameObject humanHandGoToShow;
	public AnimalTrackHandler defaultAnimalTrackToFindIfNoOther;

	void OnEnable() {
		Messenger.AddListener("FoundTracks", OnFoundTracks);
	}

	void OnDisable() {
		Messenger.RemoveListener("FoundTracks", OnFoundTracks);
	}

	public MultipleRemaining GetTrackOfAnimalThatApproaches() {
		foreach(AnimalTrackHandler animal in animalTracks) {
			if (animal.GetRemaining().HasOneOrMoreRemaining()) {
				return animal.GetRemaining();
			}
		}

		// If no track count is above zero, the default track's counter is returned even when its
		// own count is zero too.
		return defaultAnimalTrackToFindIfNoOther.GetRemaining();
	}

	public void GenerateTracks() {
	}

	void OnFoundTracks() {
		if (isRaining.HasOneOrMoreRemaining()) {
		}

		AnimalTrackHandler defaultAnimalTrackToAdd = null;
		bool foundSomething = false;
		foreach(AnimalTrackHandler animal in animalTracks) {
			// Once a roll succeeds, later tracks are skipped, so their images keep whatever state
			// they had. Only tracks rolled before the success are hidden.
			if (!foundSomething) {
				foundSomething = animal.RollDiceIfFoundTracks();
				if (foundSomething) {
					animal.FoundThisTrack();
				} else {
					animal.DidNotFindThisTrack();
				}
			}
		}

		// The default is added only when every roll failed, which also covers an empty array.
		if (!foundSomething) {
			defaultAnimalTrackToAdd = defaultAnimalTrackToFindIfNoOther;
			defaultAnimalTrackToAdd.FoundThisTrack();
		}

		// Shown after every search, whether a rolled track or the default one was found.
		humanHandGoToShow.SetActive(true);
	}

}
