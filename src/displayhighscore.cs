/*
 * At Start this fills scoreText with the all-time best distance from ScoreHandler, plus a sentence
 * chosen by the stored game-over reason code, or with a no-highscore message. scoreHandler must be
 * assigned before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighScore : MonoBehaviour {
    
    public ScoreHandler scoreHandler;
    public Text scoreText;

    // Use this for initialization
    void Start () {
        if (scoreHandler.HasHighscore()) {

            string reason = string.Empty;
            int tmpReason = scoreHandler.getAlltimeHighscoreGameOverReason();
            // Codes 1 to 4 pick reached-safety, thirst, cold or wound wording together with the
            // day count. Any other code leaves the reason empty, so only the miles show, as in
            // "Your current best score is: 12 miles. ".
            switch (tmpReason) {
                case 1:
                    reason = "Survived " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness and reached safety.";
                    break;
                case 2:
                    reason = "Perished by thirst after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;
                case 3:
                    reason = "Perished by coldness after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;
                case 4:
                    reason = "Perished by fatal wound after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;
                default: 
                    reason = string.Empty;
                    break;
            }

            scoreText.text = "Your current best score is: " + scoreHandler.getAlltimeTraveled().ToString() + " miles. " + reason;
        }
        else {
            scoreText.text = "No highscore yet...";
        }
    }
    
    // Update is called once per frame
    void Update () {
    }
}
