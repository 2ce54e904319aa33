/*
 * Drives travel between locations. A travel button resolves a generated destination slot and makes
 * it current. The handler then applies its mile progress, rolls new destination slots, switches
 * the UI to actions, rolls for found materials and broadcasts arrival messages. Progress is held
 * in MultipleRemaining counters for miles from safety and miles traveled. When miles from safety
 * reaches zero or below, the game ends with a victory screen, followed by timed result text and an
 * end button. SetStartingLocation sets a location and rolls destinations without counting any
 * travel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using HutongGames.PlayMaker;


public class LocationHandler : MonoBehaviour {

	public LocationArea startingLocation;
	public LocationArea currentLocation;

	public GameObject travelContainer;
	public GameObject actionContainer;

	public GameObject victoryUI;

	public GenericActionHandler genericAction;
	public MultipleRemaining cordageMaterial;

	public GameObject foundSomethingContainer;
	public Text foundSomethingText;

	public Text currentLocationText;
	public Text currentLocationText2;

	public GameObject[] locationArea;

	public MultipleRemaining milesFromSafety;
	public MultipleRemaining milesTraveled;
	public MultipleRemaining daysSurvived;

	public AudioClip walkClip;

	void Start () {
	
	}

	void TravelToNewLocation(LocationArea newLocation) {

		// This must run first. The progress, destinations, found items and travel time below all
		// read currentLocation, so they use the destination's values rather than those of the
		// place left behind.
		SetCurrentLocation(newLocation);

		UpdateTravelProgress();
		GenerateNewLocations();
		HideTravelContainerAndActivateActions();
		CheckIfFoundSomethingUseful();

		// The two checks are independent, so a location that is both a lake and a creek sends both
		// messages.
		if (newLocation.GetIsLake()) {
			Messenger.Broadcast("ArrivedToLake");
		}

		if (newLocation.GetIsCreek()) {
			Messenger.Broadcast("ArrivedToCreek");
		}

		newLocation.UpdateRemaining();
		Messenger.Broadcast("TraveledToNextLocation");
	}

	void UpdateTravelProgress() {
		int closerToSafetyCount = currentLocation.GetCloserToSafety();

		// For example, with 12 miles left and a closer-to-safety value of 5, 7 miles remain and
		// miles traveled grows by 5.
		milesFromSafety.ReduceRemainingCountBy(closerToSafetyCount);
		milesTraveled.IncreaseRemainingCount(closerToSafetyCount);

		// Reaching or passing zero ends the game and skips the walking action.
		if (milesFromSafety.GetRemainingCount() <= 0) {
			HandleEndOfGame();
		} else {
			// This tests the running total, so the walking UI and the "StartedWalking" message are
			// skipped only while no miles have been traveled at all.
			if (milesTraveled.GetRemainingCount() != 0) {

				int travelTimeInHours = currentLocation.GetTravelTime();
		
				// The hours are multiplied by 60 and passed as minutes, so 3 hours becomes 180.
				int travelTimeInMinutes = travelTimeInHours * 60;

				Messenger.Broadcast("StartedWalking");

				genericAction.ShowActionUI("行走", "在行走" + closerToSafetyCount + " 英里之后我远离了 " + currentLocation.GetTitle(), travelTimeInMinutes, walkClip);
			}
		}
	}

	public LocationArea GetCurrentLocation() {
		return currentLocation;
	}

	/// <summary>
	/// Unlike TravelToNewLocation, this applies no mile progress, rolls no found items and sends no
	/// arrival messages beyond those from SetCurrentLocation.
	/// </summary>
	public void SetStartingLocation(LocationArea newLocation) {
		SetCurrentLocation(newLocation);
		GenerateNewLocations();
	}

	void GenerateNewLocations() {
		// This count must not exceed locationArea.Length, because slot i is indexed directly.
		int numberOfLocations = currentLocation.GetNewLocationsToGenerateCount();

		// Reset visibility of all locations
		for (int i = 0; i < locationArea.Length; i++) {
			locationArea[i].SetActive(false);
		}

		for (int i = 0; i < numberOfLocations; i++) {
			LocationArea area = currentLocation.GetRandomAreaTemplate();
			// GenerateCloserToSafety runs on the template before its slot's UI is filled.
			area.GenerateCloserToSafety(); 
			
			UpdateLocationArea(area, i);
		}
	}

	void HideTravelContainerAndActivateActions() {
		travelContainer.SetActive(false);
		actionContainer.SetActive(true);
	}

	void CheckIfFoundSomethingUseful() {
		// 50% chance we found useful things
		if (Random.Range(0, 100) < 50) {
			int variationLength = currentLocation.findSomething.Length;

			if (variationLength > 0) {
				int randomItem = Random.Range(0, variationLength);
				MultipleRemaining item = currentLocation.findSomething[randomItem];
				item.IncreaseRemainingCountByOne();
				
				foundSomethingContainer.SetActive(true);

				foundSomethingText.text = "这里有一些材料。我发现了 " + item.gameObject.name.ToUpper();
			}
		}

		// Generate new items in location
		for (int i = 0; i < currentLocation.hasResources.Length; i++) {
			MultipleRemaining item = currentLocation.hasResources[i];
			item.IncreaseRemainingCountByOne();
		}
	}

	void SetCurrentLocation(LocationArea newLocation) {
		// currentLocation is null only before the first location is set. Hiding the old background
		// keeps just one background active.
		if (currentLocation != null) {
			currentLocation.locationBackgroundGO.SetActive(false);
		}

		currentLocation = newLocation;
		currentLocation.locationBackgroundGO.SetActive(true);

		UpdateCurrentLocationInformation();
		currentLocation.PopulateFoodOptions();

		// Broadcast this to active thingies
		Messenger.Broadcast("UpdatedCurrentLocation");
	}

	void HandleEndOfGame() {
		Messenger.Broadcast("EventSurvivedGameByTravelingToSafety");
		Messenger.Broadcast("GameOver");

		victoryUI.SetActive(true);

		// Both coroutines start together, so the result text appears 10 seconds and the end button
		// 20 seconds after the game ends, not 30.
		StartCoroutine(WaitToShowResultText(10f));
		StartCoroutine(WaitToShowEndButton(20f));
	}

	public GameObject theEndButton;
	
	IEnumerator WaitToShowEndButton (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		theEndButton.SetActive(true);
	}

	public Text resultTexts;
	IEnumerator WaitToShowResultText (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// Reports the daysSurvived count as it stands when the wait ends.
		resultTexts.text = "你行走了 " + daysSurvived.GetRemainingCount() + " 天并且一直保持自身安全。";
	}

	void UpdateLocationArea(LocationArea areaTemplate, int index) {
		locationArea[index].SetActive(true);
		
		// Every slot in locationArea must carry a LocationAreaUI component.
		LocationAreaUI locationUI = locationArea[index].GetComponent<LocationAreaUI>();
		locationUI.PopulateUI(areaTemplate);
	}

	public Text[] areaName;

	// These need to be PlayMaker friendly!!
	public void TravelToLocationA() {
		// Buttons A, B and C map to slots 0, 1 and 2. Each slot's LocationAreaUI returns the area
		// it was populated with in GenerateNewLocations.
		int index = 0;
		LocationAreaUI locationUI = locationArea[index].GetComponent<LocationAreaUI>();
		TravelToNewLocation(locationUI.GetLocationArea());
	}

	public void TravelToLocationB() {
		int index = 1;
		LocationAreaUI locationUI = locationArea[index].GetComponent<LocationAreaUI>();
		TravelToNewLocation(locationUI.GetLocationArea());
	}

	public void TravelToLocationC() {
		int index = 2;
		LocationAreaUI locationUI = locationArea[index].GetComponent<LocationAreaUI>();
		TravelToNewLocation(locationUI.GetLocationArea());
	}

	void UpdateCurrentLocationInformation () {
		currentLocationText.text = currentLocation.GetTitle();
		currentLocationText2.text = currentLocation.GetTitle();
	}
}
