/*
 * Toggles showGO by comparing a counter with value. The check reruns on every game-time tick and
 * at each day or night change.
 */
using UnityEngine;

public class ShowOnlyWhenRemainingIsBigger : MonoBehaviour {

	public GameObject showGO;
	public int value;
	public MultipleRemaining remaining;

	void OnEnable () {
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger.AddListener("NightBegins", OnSomethingHappened);
		Messenger.AddListener("DayBegins", OnSomethingHappened);
	}
	
	void OnDisable () {
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger.RemoveListener("NightBegins", OnSomethingHappened);
		Messenger.RemoveListener("DayBegins", OnSomethingHappened);
	}

	public void OnSomethingHappened () {
		// The minutes argument is ignored, so passing 0 simply reruns the same check.
		OnGameTimeMinutesPassed(0);
	}
	
	void OnGameTimeMinutesPassed (int minutes) {
		// Strictly greater: with value 5, a count of 5 hides showGO and a count of 6 shows it.
		if (remaining.GetRemainingCount() > value) {
			showGO.SetActive(true);
		} else {
			showGO.SetActive(false);
		}
	}
}
