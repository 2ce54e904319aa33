using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vibration defaults to on; only a stored "settings_vibrate" of 0 turns it off.
/// </summary>
public class ToggleVibrateSettings : MonoBehaviour
{
	
	public Text vibrateSettingsText;

	public void DoVibrate()
	{
		if (HasVibrateSettingTurnedOn())
		{
			Handheld.Vibrate();
		}
	}

	private void OnEnable()
	{
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
	}

	void OnTrapWasTriggered()
	{
		DoVibrate();
	}

	public void ToggleVibrate()
	{
		// Writes 0 or 1 only, so every other stored value also reads as on.
		if (HasVibrateSettingTurnedOn())
		{
			// turn off
			SetVibrateSettings(0);
		}
		else
		{
			// turn on
			SetVibrateSettings(1);
		}

		UpdateUI();
	}

	void UpdateUI()
	{
		// The label is optional so DoVibrate can run from objects without settings UI.
		if (vibrateSettingsText == null)
			return;

		if (HasVibrateSettingTurnedOn())
		{
			vibrateSettingsText.text = "震动: 开";
		}
		else
		{
			vibrateSettingsText.text = "震动: 关";
		}
	}

	void SetVibrateSettings(int value)
	{
		PlayerPrefs.SetInt("settings_vibrate", value);
	}

	public bool HasVibrateSettingTurnedOn()
	{
		if (PlayerPrefs.HasKey("settings_vibrate")
		    && PlayerPrefs.GetInt("settings_vibrate") == 0)
		{
			return false;
		}

		// by default, return true
		// this covers when settings were never set before too.
		return true; // value is one or settings not found
	}

	void Start()
	{
		UpdateUI();
	}
}
