/*
 * On a "StartedNewGame" message, sets the counter on the same GameObject to a random value between
 * min and max inclusive. It then adds a bonus chosen by the saved difficulty setting.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class RandomizeRemainingOnNewGame : MonoBehaviour {

	public int min;
	public int max = 100;

	public int addOnLevelOneDifficulty; //easy
	public int addOnLevelTwoDifficulty; //normal
	public int addOnLevelThreeDifficulty; //hard
	

	// Use this for initialization
	void OnEnable () {
		Messenger.AddListener("StartedNewGame", OnStartedNewGame);
	}

	void OnDisable () {
		Messenger.RemoveListener("StartedNewGame", OnStartedNewGame);
	}

	void OnStartedNewGame() {
		MultipleRemaining remaining = GetComponent<MultipleRemaining>();
		// The +1 makes max reachable, so min 0 and max 100 give 0 to 100.
		int random = Random.Range(min, max + 1);
		remaining.SetRemainingCountTo(random);


		//additional difficulty
		int difficulty = 1;

		// Without a saved setting level 1 applies, and a saved value other than 1, 2 or 3 adds
		// nothing.
		if (PlayerPrefs.HasKey("settings_difficulty_level")) {
			difficulty = PlayerPrefs.GetInt("settings_difficulty_level");
		}

		if (difficulty == 1) {
			remaining.IncreaseRemainingCount(addOnLevelOneDifficulty);
		}

		if (difficulty == 2) {
			remaining.IncreaseRemainingCount(addOnLevelTwoDifficulty);
		}

		if (difficulty == 3) {
			remaining.IncreaseRemainingCount(addOnLevelThreeDifficulty);
		}
	}
}
