/*
 * On each HourPassed message, lowers this GameObject's MultipleRemaining by reduceRemainingBy, but
 * only while the separate gametime counter reads below 700.
 */
using UnityEngine;

public class DecreaseOnNight : MonoBehaviour {

	private MultipleRemaining remaining;
	public MultipleRemaining gametime;
	public int reduceRemainingBy = 1;

	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener ("HourPassed", OnHourPassed);
	}

	void OnDisable () {
		Messenger.RemoveListener ("HourPassed", OnHourPassed);
	}

	void OnHourPassed() {
		if (gametime.GetRemainingCount() < 700) {
			remaining.ReduceRemainingCountBy (reduceRemainingBy);
		}
	}
}
