/*
 * Pressing Escape pauses game time, shows the quit screen and saves at once. Both public methods
 * hide that screen, broadcast QuittingBackToMainMenu, show the saving screen and load the intro
 * scene 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AskToQuit : MonoBehaviour {
    public GameObject quitScreen;
    public GameObject savingScreen;
    SaveLoadGameHandler saveLoadGameHandler;
    public GameTimeTicks gametime;

    void Start () {
        // FindWithTag must find the tagged object at Start, or the GetComponent call on its null
        // result throws.
        saveLoadGameHandler = GameObject.FindWithTag("SaveLoadGameHandler").GetComponent<SaveLoadGameHandler>();
    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            gametime.PauseTime();
            quitScreen.SetActive(true);
            saveLoadGameHandler.SaveWhenGoingToQuitScreen();
        }
    }

    public void QuitGameAndExitForGood () {
        quitScreen.SetActive(false);
        Messenger.Broadcast("QuittingBackToMainMenu");
        savingScreen.SetActive(true);
        StartCoroutine("DelayedGoToIntro");
    }

    public void BackToMainMenu () {
        savingScreen.SetActive(true);
        quitScreen.SetActive(false);
        Messenger.Broadcast("QuittingBackToMainMenu");
        savingScreen.SetActive(true);
        StartCoroutine("DelayedGoToIntro");

    }

    /// <summary>
    /// The wait keeps the saving screen visible for 2.5 seconds before the intro scene replaces
    /// this one.
    /// </summary>
    IEnumerator DelayedGoToIntro () {
        yield return new WaitForSeconds (2.5f);
        Application.LoadLevel("intro");
    }

}
