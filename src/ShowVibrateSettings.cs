/*
 * Flips the settings_vibrate PlayerPrefs value on each ToggledVibrateSettings broadcast received
 * while enabled.
 */
using UnityEngine;

public class ShowVibrateSettings : MonoBehaviour {


    void OnEnable () {
        Messenger.AddListener("ToggledVibrateSettings", OnToggledVibrateSettings);
    }

    void OnDisable () {
        Messenger.RemoveListener("ToggledVibrateSettings", OnToggledVibrateSettings);

    }

    void OnToggledVibrateSettings () {
        if (HasVibrateSettingTurnedOn()) {
            SetVibrateSettings(0);
        }
        else {
            SetVibrateSettings(1);
        }

    }

    void SetVibrateSettings (int value) {
        PlayerPrefs.SetInt("settings_vibrate", value);
    }

    /// <summary>
    /// Vibration counts as on unless the key exists and holds 0, so a missing key or any other
    /// value reads as on. The first toggle from unset therefore stores 0.
    /// </summary>
    public bool HasVibrateSettingTurnedOn () {
        if (PlayerPrefs.HasKey("settings_vibrate") && PlayerPrefs.GetInt("settings_vibrate") == 0) {
            return false;
        }
        return true;
    }

	// Use this for initialization
	void Start () {
	}
	

}
