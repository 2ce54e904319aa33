using UnityEngine;

/// <summary>
/// The uses an item has left.
/// </summary>
public class Durability : MonoBehaviour {

	public int durability = 10;

	public int GetDurability() {
		return durability;
	}
}
