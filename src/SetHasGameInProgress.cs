/*
 * Keeps a save_game_exists flag in PlayerPrefs: any SaveGame broadcast sets it to 1 and
 * ResetHasGameInProgress clears it at Start. With LoadGameIfInProgress and the flag set, Start
 * broadcasts LoadGame for scenarioSaveSlot and shows the load screen for 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SetHasGameInProgress : MonoBehaviour {
    public bool ResetHasGameInProgress;
    public bool LoadGameIfInProgress = false;
    public GameObject loadGameScreen;
    public int scenarioSaveSlot = 1;

    MultipleRemaining remaining;

    void OnEnable () {
        Messenger<int>.AddListener("SaveGame", OnSaveGame);
    }

    void OnDisable () {
        Messenger<int>.RemoveListener("SaveGame", OnSaveGame);
    }

    void OnSaveGame (int scenario) {
        SetHasSaveGame(true);
    }

    void Start () {
        // The reset runs before the load check, so with both options on no load is broadcast,
        // because the flag was just cleared.
        if (ResetHasGameInProgress) {
            SetHasSaveGame(false);
        }

        if (LoadGameIfInProgress && HasSaveGame()) {
            Messenger<int>.Broadcast("LoadGame", scenarioSaveSlot);
            loadGameScreen.SetActive(true);
            StartCoroutine("DelayedHideLoadScreen");
        }
    }

    void SetHasSaveGame (bool flag) {
        int val = 0;
        if (flag) {
            val = 1;
        }
        PlayerPrefs.SetInt("save_game_exists", val);

    }
    /// <summary>
    /// A missing key counts as no save, and so does any stored value other than 1.
    /// </summary>
    bool HasSaveGame () {
        if (PlayerPrefs.HasKey("save_game_exists") && PlayerPrefs.GetInt("save_game_exists") == 1) {
            return true;
        }
        return false;
    }

    IEnumerator DelayedHideLoadScreen () {
        yield return new WaitForSeconds (2.5f);
        loadGameScreen.SetActive(false);
    }
}
