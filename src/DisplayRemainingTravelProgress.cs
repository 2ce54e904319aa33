/*
 * Writes one label with the days survived and the miles left to safety. The label is refreshed at
 * start, every frame, and when location-update or day-survived messages arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class DisplayRemainingTravelProgress : MonoBehaviour {

	public Text currentValueText;

	public MultipleRemaining milesFromSafety;
	public MultipleRemaining daysSurvived;

	void Start () {
		UpdateTexts();
	}

	void OnEnable () {
		Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.AddListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.RemoveListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
	}

	void OnUpdatedCurrentLocation () {
		UpdateTexts();
	}

	void OnSurvivedAnotherDay () {
		UpdateTexts();

	}

	void Update () {
		UpdateTexts();
	}

	void UpdateTexts () {
		int miles = milesFromSafety.GetRemainingCount();

		// Both counters are read at call time, so every path that calls UpdateTexts shows the
		// current values.
		currentValueText.text = "天数 " + daysSurvived.GetRemainingCount() + " / " + miles.ToString() + "英里距离安全地带";
	}
}
