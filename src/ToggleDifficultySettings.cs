/*
 * Stores the difficulty level as 1, 2 or 3 in PlayerPrefs, writing the default 2 when the key is
 * missing, and shows the matching label. ToggleSetting steps through the levels in a loop,
 * broadcasts "ToggledDifficulty" and refreshes the label. The Is… queries read the stored value on
 * every call, so a change takes effect at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleDifficultySettings : MonoBehaviour
{
    string settingName = "settings_difficulty_level";//settings_difficulty_level = (standard, tough, extreme)

    string settingLevelOne = "简单 (非常轻松还会有额外装备)";
    string settingLevelTwo = "普通 (推荐)";
    string settingLevelThree = "困难 (你能生存多久)";

    int defaultDifficultySetting = 2;

    public Text settingText;

    public void ToggleSetting()
    {
        if(!HasSetting())
        {
            SetSettingsValue(defaultDifficultySetting);
        }

        int currentSetting = GetSettingValue();

        // Only the value 4 wraps back to 1, giving 1→2→3→1; a stored value outside 1..3 is
        // incremented without wrapping.
        currentSetting++;

        if(currentSetting == 4)
        {
            currentSetting = 1;
        }

        SetSettingsValue(currentSetting);

        Messenger.Broadcast("ToggledDifficulty");

        UpdateUI();
    }

    void UpdateUI()
    {
        // The label is optional; without it, only the stored value changes.
        if(settingText == null)
        {
            return;
        }

        if(GetSettingValue() == 1)
        {
            settingText.text = settingLevelOne;
        }

        if(GetSettingValue() == 2)
        {
            settingText.text = settingLevelTwo;
        }

        if(GetSettingValue() == 3)
        {
            settingText.text = settingLevelThree;
        }
    }

    void SetSettingsValue(int value)
    {
        PlayerPrefs.SetInt(settingName, value);
    }

    public bool HasSetting()
    {
        return PlayerPrefs.HasKey(settingName);
    }

    /// <summary>
    /// True for stored value 1, which is the first label in the cycle.
    /// </summary>
    public bool IsNormalDifficulty()
    {
        if (GetSettingValue() == 1)
        {
            return true;
        }

        return false;
    }

    public bool IsToughDifficulty()
    {
        if (GetSettingValue() == 2)
        {
            return true;
        }

        return false;
    }

    public bool IsExtremeDifficulty()
    {
        if (GetSettingValue() == 3)
        {
            return true;
        }

        return false;
    }

    public string GetSettingText()
    {
        if (GetSettingValue() == 1)
        {
            return settingLevelOne;
        }

        if (GetSettingValue() == 2)
        {
            return settingLevelTwo;
        }

        if (GetSettingValue() == 3)
        {
            return settingLevelThree;
        }

        // Values outside 1..3 fall back to the level-two label.
        return settingLevelTwo;//default
    }

    /// <summary>
    /// Reads PlayerPrefs on every call and returns 2 when the key is missing, without writing it.
    /// </summary>
    public int GetSettingValue()
    {
        if (PlayerPrefs.HasKey(settingName))
        {
            return PlayerPrefs.GetInt(settingName);
        }

        return defaultDifficultySetting;
    }

	void Start ()
	{
        if(!HasSetting())
        {
            SetSettingsValue(defaultDifficultySetting);
        }

        UpdateUI();
	}
}
