/*
 * Defines one travel destination: its title, food and resource flags, and ranges for miles gained
 * toward safety and for travel hours. It also sets the day window in which it can be visited and
 * the areas it can lead to. A required counter on the same GameObject tracks the uses left; once
 * it has nothing left, GetRandomAreaTemplate hands out replacementLocation instead.
 * GetNewLocationsToGenerateCount tells how many next-area choices to offer.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[RequireComponent(typeof(MultipleRemaining))]
public class LocationArea : MonoBehaviour {

	public string title;
	public GameObject locationBackgroundGO;
	public bool isFinalLocation;

	public bool isLake;
	public bool isCreek;

	public bool foodForage = true;
	public bool foodDeadfall;
	public bool foodSnare;
	public bool foodHunt;
	public bool foodFishTrap;
	public bool foodSpearfish;
	public bool foodFish;

	public bool hasWaterSource;
	public bool hasCordageMaterial;
	public bool hasBetterVisibility;
	public bool hasPossiblyExtraGear;

	public int closerToSafetyCurrent;
	public int closerToSafetyMin;
	public int closerToSafetyMax;

	public int travelTimeMin;
	public int travelTimeMax;

	[Header("--- Food Resources ---")]
	public GameObject[] availableFoodOptions;
	public Transform foodOptionsContainer;

	[Header("--- Resources ---")]
	public MultipleRemaining[] findSomething;
	public MultipleRemaining[] hasResources;

	[Header("--- Leads to location ---")]
	public LocationArea leadsToSpecialLocation; //takes priority over the normal leadstoLocation
	public LocationArea[] leadsToLocation;

	[Header("--- if no more remaining, use other location: ---")]
	public LocationArea replacementLocation;

	public int availableForVisitingStartDay;
	/// <summary>
	/// With the default of 9999 the window has no practical end; the last day itself is excluded by
	/// IsAvailableForVisiting.
	/// </summary>
	public int availableForVisitingLastDay = 9999;
	private MultipleRemaining currentDayCounter;

	private MultipleRemaining remaining;

	public bool GetIsCreek() {
		return isCreek;
	}

	public bool GetIsLake() {
		return isLake;
	}

	public LocationArea GetReplacementLocation() {
		return replacementLocation;
	}

	public bool CheckIfUseReplacementLocation() {
		if (remaining.HasNothingRemaining()) {
			return true;
		}
		return false;
	}

	public string GetTitle() {
		return title;
	}

	public void PopulateFoodOptions() {

		//turn off first
		foreach (Transform option in foodOptionsContainer) {
			// Every child of the container is hidden first, including options that another area
			// turned on, so only this area's options end up visible.
			option.gameObject.SetActive(false);
		}

		//turn on available food options
		foreach (GameObject option in availableFoodOptions) {
			option.SetActive(true);
		}

	}

	public bool HasForageBonus() {
		return foodForage;
	}

	public bool HasTrapsBonus() {
		if (foodDeadfall || foodSnare) {
			return true;
		} else {
			return false;
		}
	}

	public bool HasHuntBonus() {
		return foodHunt;
	}

	public bool HasFishBonus() {
		if (foodFish || foodSpearfish) {
			return true;
		} else {
			return false;
		}
	}

	public void GenerateCloserToSafety() {
		// Int Random.Range excludes its upper bound, so the +1 makes closerToSafetyMax reachable:
		// min 2 and max 5 give 2 to 5.
		closerToSafetyCurrent = Random.Range(closerToSafetyMin, closerToSafetyMax + 1);
	}

	public int GetCloserToSafety() {
		return closerToSafetyCurrent;
	}

	public int GetTravelTime() {
		// Rolled anew on each call with the same inclusive +1 rule: min 3 and max 6 give 3 to 6
		// hours.
		int time = Random.Range(travelTimeMin, travelTimeMax + 1);
		return time;
	}


	public bool GetIsFinalLocation() {
		return isFinalLocation;
	}

	// Use this for initialization
	void Start () {
		// Found by tag, so a GameObject tagged DaysSurvived that carries a MultipleRemaining must
		// exist when Start runs.
		currentDayCounter = GameObject.FindWithTag("DaysSurvived").GetComponent<MultipleRemaining>();

		remaining = GetComponent<MultipleRemaining>();

		if (remaining == null) {
			Debug.LogError("Remaining is null! Add the component: " + remaining.gameObject.name);
		}

		if (replacementLocation == null) {
			Debug.LogError("replacementlocation is null! Add the component: " + remaining.gameObject.name);
		}
	}

	public void UpdateRemaining() {
		remaining.ReduceRemainingCountByOne();
	}

	public bool IsAvailableForVisiting() {
		
		if (currentDayCounter != null) {

		} else {
			// This lookup covers calls that arrive before this component's Start has filled
			// currentDayCounter.
			currentDayCounter = GameObject.FindWithTag("DaysSurvived").GetComponent<MultipleRemaining>();
		}

		// The start day is inclusive and the last day exclusive: start 3 and last 6 allow day
		// counts 3, 4 and 5.
		if (currentDayCounter.GetRemainingCount() >= availableForVisitingStartDay && currentDayCounter.GetRemainingCount() < availableForVisitingLastDay) {
			return true;
		}

		return false;
	}

	public LocationArea GetRandomAreaTemplate() {

		//leads to special area template?
		if (leadsToSpecialLocation != null && leadsToSpecialLocation.IsAvailableForVisiting() == true && Random.Range(0,100) < 33) {
			// The special location is tried first: it must be set and inside its day window, and
			// must then win a roll of 0..32 out of 0..99, about one chance in three.
			return leadsToSpecialLocation;
		}

		//otherwise normal route ...
		LocationArea randomLocation = leadsToLocation[Random.Range(0, leadsToLocation.Length)];

		//check if it shouldn't be there anymore! special replacement in that case
		if (randomLocation.CheckIfUseReplacementLocation()) {
			// Only the random pick is checked; its replacement is returned without its own
			// remaining or day-window test.
			return randomLocation.GetReplacementLocation();
		}

		//finally, return the area template
		return randomLocation;
	}

	public int GetNewLocationsToGenerateCount() {

		if (hasBetterVisibility) {
			// Better visibility offers three new locations instead of two.
			return 3;
		}

		return 2;
	}
		
}
