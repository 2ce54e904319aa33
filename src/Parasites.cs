using UnityEngine;

/// <summary>
/// An item that may carry parasites, with a percent chance rolled on each use.
/// </summary>
public class Parasites : MonoBehaviour {

	public int oddsOfParasites = 50;

	/// <summary>
	/// The roll is 0 to 99, so 0 never and 100 always finds parasites.
	/// </summary>
	public bool RollContainsParasites() {
		if (Random.Range(0, 100) < oddsOfParasites) {
			return true;
		}
		return false;
	}
}
