/*
 * Shows the difficulty label from the ToggleDifficultySettings on the same GameObject, at Start
 * and on each ToggledDifficulty broadcast received while enabled. That component must be present
 * on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDifficulty : MonoBehaviour {

    ToggleDifficultySettings difficulty;
    public Text text;


    // Use this for initialization
    void Start () {
        difficulty = gameObject.GetComponent<ToggleDifficultySettings>();
        text.text = "难度：" + difficulty.GetSettingText();
    }

    void OnEnable () {
        Messenger.AddListener("ToggledDifficulty", OnToggledDifficulty);
    }

    void OnDisable () {
        Messenger.RemoveListener("ToggledDifficulty", OnToggledDifficulty);
    }

    void OnToggledDifficulty () {
        text.text = "难度：" + difficulty.GetSettingText();
    }
}
