/*
 * Tracks the index of the current location within the locations array and saves or loads it per
 * scenario through PlayerPrefs. After each travel, the index is recomputed by matching names. A
 * new game resets the index to 0 and uses the handler's starting location. Loading restores the
 * stored index, or 0, and makes that entry the starting location. All of this goes through the
 * LocationHandler, which must sit on the same GameObject.
 */
using UnityEngine;

public class SaveLoadLocation : MonoBehaviour {

	LocationHandler locationHandler;
	public LocationArea[] locations;
	public int currentLocationIndex = 0;

	void Start() {
		locationHandler = GetComponent<LocationHandler>();

	}

	LocationArea GetLocationAreaByIndex(int index) {
		int locationsLength = locations.Length;
		if (index > locationsLength) {
			return null;
		}

		return locations[index];
	}

	void OnEnable() {

		Messenger<int>.AddListener("LoadGame", OnLoadGame);
		Messenger<int>.AddListener("SaveGame", OnSaveGame);
		Messenger.AddListener("StartedNewGame", OnStartedNewGame);
		Messenger.AddListener("TraveledToNextLocation", OnTraveledToNextLocation);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("LoadGame", OnLoadGame);
		Messenger<int>.RemoveListener("SaveGame", OnSaveGame);
		Messenger.RemoveListener("StartedNewGame", OnStartedNewGame);
		Messenger.RemoveListener("TraveledToNextLocation", OnTraveledToNextLocation);
	}

	void OnGeneratedNextLocationA(int i) {
	}

	void OnTraveledToNextLocation() {
		for (int i = 0; i < locations.Length; i++) {
			// Locations are matched by GameObject name, so among duplicate names the first entry
			// wins. A current location missing from the array resets the index to 0.
			if (locationHandler.GetCurrentLocation().gameObject.name == locations[i].gameObject.name) {
				currentLocationIndex = i;
				return;
			}
		}

		currentLocationIndex = 0;
	}

	void OnStartedNewGame() {
		int index = 0;
		// The handler's startingLocation field is used, while the index is set to 0 regardless of
		// which array entry that field refers to.
		locationHandler.SetStartingLocation(locationHandler.startingLocation);
		currentLocationIndex = index;
	}

	void OnSaveGame(int scenario) {
		string key = "currentlocation_index";

		// For example, scenario 2 gives "scenario_2_currentlocation_index", so each scenario keeps
		// its own slot.
		string playerScenarioKey = "scenario_" + scenario + "_" + key;
		// Stores the index as of the last travel, new game or load.
		PlayerPrefs.SetInt(playerScenarioKey, currentLocationIndex);
	}

	// So initialize current location only when we load the game
	void OnLoadGame(int scenario) {
		string key = "currentlocation_index";
		string playerScenarioKey = "scenario_" + scenario + "_" + key;
		// Load location
		if (PlayerPrefs.HasKey(playerScenarioKey)) {
			int locationIndex = PlayerPrefs.GetInt(playerScenarioKey);
			locationHandler.SetStartingLocation(GetLocationAreaByIndex(locationIndex));
			currentLocationIndex = locationIndex;
		} else {
			int index = 0;
			locationHandler.SetStartingLocation(GetLocationAreaByIndex(index));
			currentLocationIndex = index;

		}
	}
}
