/*
 * Listens for StartedNewGame only between OnEnable and OnDisable, pairing each AddListener with a
 * RemoveListener.
 */
using UnityEngine;

public class DifficultySettingModifier : MonoBehaviour {

    
    void OnEnable () {
        Messenger.AddListener("StartedNewGame", OnStartedNewGame);
    }

    void OnDisable () {
        Messenger.RemoveListener("StartedNewGame", OnStartedNewGame);
    }

    void OnStartedNewGame () {
    }
}
