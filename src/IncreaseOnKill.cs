/*
 * Adds one to the MultipleRemaining on the same GameObject each time the configured message is
 * broadcast.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class IncreaseOnKill : MonoBehaviour {

	MultipleRemaining remaining;

	public string gameEventToListen = "killedsomething";

	void Start() {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable() {
		// The listener is added under the name held at enable time and removed under the name held
		// at disable time. The field must therefore not change while the component is enabled.
		Messenger.AddListener(gameEventToListen, OnKilledSomething);
	}

	void OnDisable() {
		Messenger.RemoveListener(gameEventToListen, OnKilledSomething);
	}

	void OnKilledSomething() {
		remaining.IncreaseRemainingCountByOne();
	}

}
