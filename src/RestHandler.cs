/*
 * Starts rest actions through the shared action handler. Resting until morning uses all the
 * remaining day minutes, a short rest takes 180 minutes, and falling asleep broadcasts 60 and
 * shows a sleep screen.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class RestHandler : MonoBehaviour {

	private GenericActionHandler actionHandler;
	public MultipleRemaining DayMinutesRemaining;

	public GameObject sleepScreenGO;

	// Use this for initialization
	void Start () {
		actionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}

	public void RestUntilMorning () {
		Messenger.Broadcast("RestedAtCar");
		Messenger.Broadcast("StartedResting");
		// The rest lasts as long as the counter's current value, so 300 minutes remaining gives a
		// 300-minute rest.
		int minutesToAdvance = DayMinutesRemaining.GetRemainingCount();
		actionHandler.ShowActionUI("RESTING", "I rested relatively comfortably.", minutesToAdvance, null);
	}

	public void StartResting () {
		Messenger.Broadcast("StartedResting");
		// A fixed 180-minute rest, with no clip passed.
		actionHandler.ShowActionUI("休息", "恢复体力。", 180, null);
	}

	public void FellAsleep () {
		Messenger<int>.Broadcast("FellAsleep", 60);
		sleepScreenGO.SetActive(true);
	}
}
