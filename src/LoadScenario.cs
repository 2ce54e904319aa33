/*
 * Loads a named scene after half a second. The triggered flag lets only the first request on this
 * object start a load. StartNewGame also writes 0 to the PlayerPrefs key for save slot 1 before
 * loading.
 */
using UnityEngine;
using System.Collections;

public class LoadScenario : MonoBehaviour {

	string nextLevelName = "survival";
	public bool triggered;

	// Use this for initialization
	void Start () {
	
	}

	public void LoadNextScenario(string levelName) {
		if(!triggered) {
			nextLevelName = levelName;
			triggered = true;
			// The coroutine is started by its name string, so the name must match the method
			// below.
			StartCoroutine("LoadNextLevelDelay");
		}
	}

	public void StartNewGame(string levelName) {
		if(!triggered) {
			int saveDataIndex = 1;
			nextLevelName = levelName;
			string saveKey = "scenario_" + saveDataIndex + "_savegameexists";
			int saveValue = 0; // False

			PlayerPrefs.SetInt(saveKey,saveValue);

			triggered = true;
			StartCoroutine("LoadNextLevelDelay");
		}
	}

	IEnumerator LoadNextLevelDelay() {
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(nextLevelName);
	}
}
