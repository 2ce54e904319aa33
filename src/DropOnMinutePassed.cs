/*
 * Lowers this GameObject's MultipleRemaining by the number of game minutes in each
 * GameTimeMinutesPassed message. When sendEventWhenDropsToZero is set, it broadcasts eventToSend
 * on the step that empties the count.
 */
using UnityEngine;

public class DropOnMinutePassed : MonoBehaviour {
	
	private MultipleRemaining remaining;
	public bool sendEventWhenDropsToZero;
	public int reduceRemainingBy = 1;
	public string eventToSend = string.Empty;

	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger<int>.AddListener ("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnDisable () {
		Messenger<int>.RemoveListener ("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnGameTimeMinutesPassed(int minutes) {
		int remainingBeforeUsingThis = 0;
		if (sendEventWhenDropsToZero) {
			remainingBeforeUsingThis = remaining.GetRemainingCount ();
		}

		remaining.ReduceRemainingCountBy (minutes);

		// Fires only on the step from positive to empty: a count of 3 and 5 minutes clamps to 0
		// and broadcasts, but an empty count stays silent.
		if (sendEventWhenDropsToZero && 
			remainingBeforeUsingThis > 0 &&
			remaining.HasNothingRemaining()) {
			Messenger.Broadcast (eventToSend);
		}
	}
}
