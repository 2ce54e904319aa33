/*
 * On start, shows the active continue button and the autosave label when a save flag exists for
 * the configured slot; otherwise it shows the disabled button. The flag is read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowContinueButton : MonoBehaviour {

    public GameObject continueButton;
    public GameObject continueButtonDisabled;
    public Text savegameinfotext;

    public int scenarioSaveSlot = 1;

    // Use this for initialization
    void Start() {

        if (SaveGameExists())
        {
            continueButton.SetActive(true);
            continueButtonDisabled.SetActive(false);
            savegameinfotext.text = "自动保存";
        }
        else
        {
            continueButton.SetActive(false);
            continueButtonDisabled.SetActive(true);
        }
    }

    public bool SaveGameExists ()
    {
        // The key is built from the slot, so slot 1 reads "scenario_1_savegameexists". Only a
        // stored 1 counts as a save; a missing key or any other value returns false.
        string saveTest_key = "scenario_" + scenarioSaveSlot.ToString() + "_savegameexists";
        bool result = false;
        if (PlayerPrefs.HasKey(saveTest_key))
        {
            int savegameexists = PlayerPrefs.GetInt(saveTest_key);
            if (savegameexists == 1)
                return true;
        }
        return result;
    }
}
