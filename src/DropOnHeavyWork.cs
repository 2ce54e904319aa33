/*
 * While enabled, listens for CompletedHeavyWork and on each one lowers this GameObject's
 * MultipleRemaining by reduceRemainingBy; the count never drops below zero.
 */
using UnityEngine;

public class DropOnHeavyWork : MonoBehaviour {

	private MultipleRemaining remaining;
	public int reduceRemainingBy = 1;

	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener ("CompletedHeavyWork", OnCompletedHeavyWork);
	}

	void OnDisable () {
		Messenger.RemoveListener ("CompletedHeavyWork", OnCompletedHeavyWork);
	}

	void OnCompletedHeavyWork () {
		remaining.ReduceRemainingCountBy (reduceRemainingBy);
	}
}
