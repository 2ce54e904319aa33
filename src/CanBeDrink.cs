using UnityEngine;

/// <summary>
/// A drink: its calories, its own hydration value, and what it leaves behind, such as an empty
/// bottle. The drinking clip plays on the item's own AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CanBeDrink : MonoBehaviour {

	public AudioClip drinkingClip;
	public int receiveCalories;
	public int customHydrationValue;
	public MultipleRemaining produceAfterDrinkingCompleted;

	public int GetReceiveCalories() {
		return receiveCalories;
	}

	public int GetCustomHydrationValue() {
		return customHydrationValue;
	}

	/// <summary>
	/// May be null when drinking leaves nothing behind.
	/// </summary>
	public MultipleRemaining GetProduceAfterDrinkingCompleted() {
		return produceAfterDrinkingCompleted;
	}
}
