/*
 * Switches between the tracking and hunting UI based on the track count held by the
 * MultipleRemaining on the same GameObject. Finding tracks by searching adds one and refreshes the
 * UI. Walking, starting a new game and loading only refresh it.
 */
using UnityEngine;

public class ShowProperHuntingAction : MonoBehaviour {

	MultipleRemaining tracksRemaining;

	public GameObject trackingGO;
	public GameObject huntingGO;
	// Use this for initialization
	void Start () {
		tracksRemaining = gameObject.GetComponent<MultipleRemaining>();
	}
	
	void OnEnable() {
		Messenger.AddListener("FoundAnimalTracksBySearchingForThem", OnFoundAnimalTracksBySearchingForThem);
		Messenger.AddListener("StartedWalking", OnHuntingRelatedEventOccurred);
		Messenger.AddListener("StartedNewGame", OnHuntingRelatedEventOccurred);

		// Loading refreshes the UI from the current count; nothing here changes that count on
		// load.
		Messenger<int>.AddListener("LoadGame", OnLoadGame);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("FoundAnimalTracksBySearchingForThem", OnFoundAnimalTracksBySearchingForThem);
		Messenger.RemoveListener("StartedWalking", OnHuntingRelatedEventOccurred);
		Messenger.RemoveListener("StartedNewGame", OnHuntingRelatedEventOccurred);

		Messenger<int>.RemoveListener("LoadGame", OnLoadGame);
	}

	void OnFoundAnimalTracksBySearchingForThem() {
		tracksRemaining.IncreaseRemainingCountByOne();
		ShowGO();
	}

	void OnLoadGame(int scenario) {
		ShowGO();
	}

	void OnHuntingRelatedEventOccurred() {
		ShowGO();
	}

	void ShowGO() {
			// Tracking is shown while no tracks remain and hunting once any exist, so exactly one
			// of the two is active after each call.
			if (tracksRemaining.HasNothingRemaining()) {
				trackingGO.SetActive(true);
			huntingGO.SetActive(false);
			} else {
				trackingGO.SetActive(false);
			huntingGO.SetActive(true);
			}
	}
}
