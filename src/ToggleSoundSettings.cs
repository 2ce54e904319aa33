/*
 * Stores a 0/1 sound choice under settingName in PlayerPrefs. On Start and after each
 * ToggleSetting, it sets AudioListener.volume to 1 or 0 and updates the optional label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSoundSettings : MonoBehaviour {
    public Text settingText;
    public string settingName = "settings_sound_use_default";
    public string settingEnabledText = "ON (most recommende)";
    public string settingDisabledText = "OFF";

   

    public void ToggleSetting () {
        if (HasSettingTurnedOn()) {
            SetSettings(0);
        }
        else {
            SetSettings(1);
        }

        UpdateUI();
        UpdateMasterVolume();

    }

    void UpdateMasterVolume () {
        if (HasSettingTurnedOn()) {
            AudioListener.volume = 1f;
        }
        else {
            AudioListener.volume = 0f;
        }
    }

    void UpdateUI () {
        // Without a Text only the label update is skipped; the volume is still applied.
        if (!settingText) {
            return;
        }
        if (HasSettingTurnedOn()) {
            settingText.text = settingEnabledText;
        }
        else {
            settingText.text = settingDisabledText;
        }
    }

    void SetSettings (int value) {
        PlayerPrefs.SetInt(settingName, value);
    }

    /// <summary>
    /// Sound is on unless the key holds 0, so new players start with sound and the first toggle
    /// stores 0.
    /// </summary>
    public bool HasSettingTurnedOn () {
        if (PlayerPrefs.HasKey(settingName) && PlayerPrefs.GetInt(settingName) == 0) {
            return false;
        }
        return true;
    }

    // Use this for initialization
    void Start () {
        UpdateUI();
        UpdateMasterVolume();
    }
}
