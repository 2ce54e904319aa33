/*
 * Button handler that hides one text group, shows another and loads nextLevelName half a second
 * later. The triggered flag stops repeated clicks during that delay from starting a second load.
 */
using UnityEngine;
using System.Collections;

public class ClickButtonToLoadNextScene : MonoBehaviour {

    public GameObject textsToHide;
    public GameObject textToShow;

    public string nextLevelName = "survival";
    public bool triggered = false;


	// Use this for initialization
	void Start () {
	
	}
	
    public void LoadNextScene () {
        if (!triggered) {
            textsToHide.SetActive(false);
            textToShow.SetActive(true);
            triggered = true;
            StartCoroutine("LoadNextLevelDelay");
        }
    }

    IEnumerator LoadNextLevelDelay () {
        yield return new WaitForSeconds (0.5f); //wait for UI to load
        Application.LoadLevel(nextLevelName);
    }
}
