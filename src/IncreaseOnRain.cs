/*
 * While rain has a count above zero, adds each reported passage of game minutes to the
 * MultipleRemaining on this GameObject. For example, a 180-minute broadcast during rain adds 180.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class IncreaseOnRain : MonoBehaviour {

	MultipleRemaining remaining;
	public MultipleRemaining rain;

	void Start() {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable() {
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnGameTimeMinutesPassed(int minutes) {
		// Without rain, the minutes are dropped rather than kept for later.
		if (rain.GetRemainingCount() > 0) {
			remaining.IncreaseRemainingCount(minutes);
		}

	}


}
