/*
 * While enabled, lowers this GameObject's MultipleRemaining by reduceRemainingBy on every
 * HourPassed message, with the count clamped at zero.
 */
using UnityEngine;

public class DropOnHourPassed : MonoBehaviour {

	private MultipleRemaining remaining;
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
		remaining.ReduceRemainingCountBy (reduceRemainingBy);
	}
}
