using UnityEngine;

/// <summary>
/// An item that cooking over the campfire turns into the produced items.
/// </summary>
public class CanBeCooked : MonoBehaviour {

	public AudioClip cookingClip;
	public GameObject[] producesPrefabs;

	public AudioClip GetCookingClip() {
		return cookingClip;
	}

	public GameObject[] GetProducesPrefabs() {
		return producesPrefabs;
	}
}
