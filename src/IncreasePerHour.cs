/*
 * Adds one to the counter on the same GameObject for each "HourPassed" message received while the
 * component is enabled.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class IncreasePerHour : MonoBehaviour {

	private MultipleRemaining remaining;

	// Use this for initialization
	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener("HourPassed", OnHourPassed);

	}

	void OnDisable () {
		Messenger.RemoveListener("HourPassed", OnHourPassed);
	}

	void OnHourPassed () {
		remaining.IncreaseRemainingCountByOne();
	}
}
