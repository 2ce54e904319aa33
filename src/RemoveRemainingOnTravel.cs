/*
 * When walking starts, any amount left on this GameObject's counter is cleared to zero, and one is
 * added to another counter if one is set. This happens once per walk, no matter how many were
 * left.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class RemoveRemainingOnTravel : MonoBehaviour {

	private MultipleRemaining remaining;
	public MultipleRemaining producePrefabOnTravel;

	// Use this for initialization
	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener("StartedWalking", OnStartedWalking);
		
	}
	
	void OnDisable () {
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}

	void OnStartedWalking () {
		if (remaining.HasOneOrMoreRemaining()) {

			//produce
			if (producePrefabOnTravel != null) {
				// Adds exactly one, even if several were just cleared.
				producePrefabOnTravel.IncreaseRemainingCountByOne();
			}

			//remove
			remaining.ReduceRemainingCountToZero();
		}
	}
}
