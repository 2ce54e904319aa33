using UnityEngine;

/// <summary>
/// An item that can be taken apart into the produced items.
/// </summary>
public class CanBeDisassembled : MonoBehaviour {

	public GameObject[] producesPrefabs;
	public string disassembleVerb = "拆开";

	public GameObject[] GetProducesPrefabs() {
		return producesPrefabs;
	}

	public string GetDisassembleVerb() {
		return disassembleVerb;
	}

	/// <summary>
	/// Joins the produced objects' names with ", ": two items give "a, b".
	/// </summary>
	public string GetProducesItemsText() {
		string result = string.Empty;

		foreach (GameObject item in producesPrefabs) {
			result = result + item.name + ", ";
		}

		//remove last comma and space
		if (result.Length > 2) {
			result = result.Remove(result.Length - 2);
		}

		return result;
	}
}
