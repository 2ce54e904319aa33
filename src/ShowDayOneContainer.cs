/*
 * At start, if a save game exists, shows a loading screen for one second and then hides it;
 * otherwise shows the day-one container. Needs an object tagged SaveLoadGameHandler.
 */
using UnityEngine;
using System.Collections;

public class ShowDayOneContainer : MonoBehaviour {

	public GameObject dayOneContainerToShowGO;
	public GameObject loadingExistingGame;

	private SaveLoadGameHandler saveLoadGameHandler;

	// Use this for initialization
	void Start () {
		saveLoadGameHandler = GameObject.FindWithTag("SaveLoadGameHandler").GetComponent<SaveLoadGameHandler>();
		if(saveLoadGameHandler.SaveGameExists()) {
			loadingExistingGame.SetActive(true);
			StartCoroutine(WaitAndHideLoadingScreen(1.0f));
		} else {
			dayOneContainerToShowGO.SetActive(true);
		}
	}

	IEnumerator WaitAndHideLoadingScreen (float waitTime) {
		yield return new WaitForSeconds (waitTime);
		loadingExistingGame.SetActive(false);
	}
}
