/*
 * While enabled, listens for DrinkingSpoiledWater and on each one lowers this GameObject's
 * MultipleRemaining by reduceRemainingBy, 30 by default; the count clamps at zero.
 */
using UnityEngine;

public class DropOnDrinkingSpoiledWater : MonoBehaviour {

	private MultipleRemaining remaining;
	public int reduceRemainingBy = 30;

	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener ("DrinkingSpoiledWater", OnDrinkingSpoiledWater);
	}

	void OnDisable () {
		Messenger.RemoveListener ("DrinkingSpoiledWater", OnDrinkingSpoiledWater);
	}

	void OnDrinkingSpoiledWater () {
		remaining.ReduceRemainingCountBy (reduceRemainingBy);
	}
}
