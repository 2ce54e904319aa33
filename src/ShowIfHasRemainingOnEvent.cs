/*
 * Shows showGO when the counter on the same GameObject has at least one left and hides it
 * otherwise. It rechecks only when the configured event arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowIfHasRemainingOnEvent : MonoBehaviour {

	public GameObject showGO;
	private MultipleRemaining remaining;
	/// <summary>
	/// Both subscribing and unsubscribing read this name, so a change takes effect at the next
	/// OnEnable.
	/// </summary>
	public string eventName = "WolfTrackUpdate";

	// Use this for initialization
	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener(eventName, OnTrackUpdate);
	}
	
	void OnDisable () {
		Messenger.RemoveListener(eventName, OnTrackUpdate);
	}
	
	void OnTrackUpdate () {
		showGO.SetActive(remaining.HasOneOrMoreRemaining());
	}
}
