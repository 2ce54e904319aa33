/*
 * Runs one hunt action. It advances game time by 180 minutes, then hunts with the first child of
 * animalsInThisArea whose HuntAnimal reports it can be hunted.
 */
using UnityEngine;

public class HuntingHandler : MonoBehaviour {

	public Transform animalsInThisArea;
	public GameTimeTicks gametime;

	public void Hunt() {
		// Time passes even when no animal qualifies. "HuntingActionHappened" is broadcast only
		// when a hunt actually starts.
		gametime.increaseMinutes(180);

		foreach (Transform animal in animalsInThisArea) {
			HuntAnimal huntAnimal = animal.gameObject.GetComponent<HuntAnimal>();

			if (huntAnimal.CanAnimalBeHunted()) {
				huntAnimal.BeginHunt();
				Messenger.Broadcast("HuntingActionHappened");
				return;
			}
		}
	}
}
