/*
 * Rolls whether one kind of animal track is found and records each find. A find shows the track
 * image and adds one to the MultipleRemaining required on the same GameObject, which other scripts
 * read through GetRemaining.
 */
using UnityEngine;

[RequireComponent (typeof (MultipleRemaining))]
public class AnimalTrackHandler : MonoBehaviour {
	
	MultipleRemaining animalTracksRemaining;
	public string tracksTitle;
	public GameObject trackImageGOToShow;
	public int chanceOfFindingTracks = 100;

	void Start () {
		animalTracksRemaining = GetComponent<MultipleRemaining>();

	}
	
	public MultipleRemaining GetRemaining() {
		return animalTracksRemaining;
	}

	public bool RollDiceIfFoundTracks() {
		// With ints, Random.Range excludes the upper bound, so dice is 0 to 99. A chance of 100
		// always succeeds, 30 succeeds on 30 of the 100 values, and 0 never does.
		int dice = Random.Range(0,100);
		
		if (dice < chanceOfFindingTracks) {
			return true;
		}

		return false;
	}

	public void FoundThisTrack() {
		trackImageGOToShow.SetActive(true);
		animalTracksRemaining.IncreaseRemainingCountByOne();
	}

	public void DidNotFindThisTrack() {
		trackImageGOToShow.SetActive(false);
	}
}
