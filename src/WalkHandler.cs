/*
 * Broadcasts StartedWalking only when CalculateCarryingCapacity reports the load within the
 * allowance.
 */
using UnityEngine;

public class WalkHandler : MonoBehaviour {

	public CalculateCarryingCapacity carryingCapacity;

	public void StartWalking() {
		if(carryingCapacity.GetIsCarryingTooMuch()) {
			return;
		}
		Messenger.Broadcast("StartedWalking");
	}
}
