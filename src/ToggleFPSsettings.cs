using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores a 0/1 frame-rate choice under settingName in PlayerPrefs. On Start and after each
/// ToggleSetting, it applies the choice to Application.targetFrameRate and to the optional label.
/// </summary>
public class ToggleFPSsettings : MonoBehaviour {
    public Text settingText;
    public string settingName = "settings_fps_use_default";
    public string settingEnabledText = "60 FPS";
    public string settingDisabledText = "30 FPS (省电)";

   

    public void ToggleSetting () {
        if (HasSettingTurnedOn()) {
            SetSettings(0);
        }
        else {
            SetSettings(1);
        }

        UpdateUI();
        UpdateFrameRate();
    }

    void UpdateFrameRate () {
        if (HasSettingTurnedOn()) {
            // On sets -1, which leaves the platform default rate that the enabled label calls 60
            // FPS; off caps the rate at 30.
            Application.targetFrameRate = -1;
        }
        else {
            Application.targetFrameRate = 30;
        }
    }

    void UpdateUI () {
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
    /// Unlike the sound toggle, a missing key or any value other than 0 or 1 reads as off. The
    /// first toggle from unset stores 1, and a fresh install runs at 30 FPS.
    /// </summary>
    public bool HasSettingTurnedOn () {
        if (PlayerPrefs.HasKey(settingName)) {
            if (PlayerPrefs.GetInt(settingName) == 0) {
                return false;
            }
            else if (PlayerPrefs.GetInt(settingName) == 1) {
                return true;
            }
        }
        return false;
    }

    // Use this for initialization
    void Start () {
        UpdateUI();
        UpdateFrameRate();
    }
}
