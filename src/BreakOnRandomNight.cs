/*
 * On each "NightBegins" message, once enough days have been survived, this may use up one of an
 * item, optionally add one of another item, and show the player a notification.
 */
using UnityEngine;

public class BreakOnRandomNight : MonoBehaviour {

	public int breakOnDay = 3;
	public int chanceOfBreaking = 75;

	public GenericActionHandler actionHandler;
	public MultipleRemaining daysSurvived;
	public MultipleRemaining itemToLose;
	public MultipleRemaining itemToGain;

	void OnEnable () {
		Messenger.AddListener("NightBegins", OnNightBegins);
	}


	void OnDisable () {
		Messenger.RemoveListener("NightBegins", OnNightBegins);
	}

	void OnNightBegins () {

		// With nothing left to lose there is no event, so no notification is shown either.
		if (itemToLose.HasNothingRemaining()) {
			return;
		}

		// Both conditions must hold: with breakOnDay 3 and chanceOfBreaking 75, from day count 3
		// on, 75 of the 100 values 0..99 trigger the break.
		if (daysSurvived.GetRemainingCount() >= breakOnDay && Random.Range(0,100) < chanceOfBreaking) {

			//show prompt
			actionHandler.ShowNotification("我醒来试图打开手电筒...看起来电池没电了。");

			//remove the item
			itemToLose.ReduceRemainingCountByOne();

			//add other stuff
			if (itemToGain != null) {
				itemToGain.IncreaseRemainingCountByOne();
			}

		}
	}
}
