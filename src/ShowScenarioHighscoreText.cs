/*
 * Fills a Text with the stored scenario result for the current difficulty, read through the
 * ScenarioScore on the same GameObject, at start and again on each "ToggledDifficulty" event.
 */
using UnityEngine;
using UnityEngine.UI;

//shows the highscore of the tournament: when the game was completed
public class ShowScenarioHighscoreText : MonoBehaviour
{
  private ScenarioScore scenarioScore;
  public Text text;

	private void Start()
	{
	  scenarioScore = gameObject.GetComponent<ScenarioScore>(); //same gameobject has this component
	  UpdateScoreText();
	}
	
	private void UpdateScoreText()
	{
	  // This placeholder stays when neither a won nor a lost result is stored.
	  text.text = "(no highscore available FOR THIS DIFFICULTY LEVEL)";
    
    // A stored win is shown in preference to a stored loss, and either one is upper-cased.
    if(scenarioScore.HasScenarioScoreByWinning())
    {
      text.text = "YOUR SCENARIO HIGHSCORE: " + scenarioScore.GetScenarioHighScoreTextByWinning().ToUpper();
    }
    else if(scenarioScore.HasScenarioScoreByLosing())
    {
      text.text = "YOUR SCENARIO HIGHSCORE: " + scenarioScore.GetScenarioHighScoreTextByLosing().ToUpper();
    }
	}
	
	#region difficulty check
	
	void OnEnable()
	{
	  Messenger.AddListener("ToggledDifficulty", OnToggledDifficulty);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("ToggledDifficulty", OnToggledDifficulty);	
	}

	private void OnToggledDifficulty()
	{
	  UpdateScoreText();
	}
	
	#endregion
}
