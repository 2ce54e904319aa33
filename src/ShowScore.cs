/*
 * Shows one all-time record from the ScenarioScore on the same GameObject, picked by the fetch
 * flags and set between beginText and endText, refreshing at start and on "ToggledDifficulty".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowScore : MonoBehaviour
{
	public string beginText = "FASTEST TRAVEL TO SAFETY: ";
	public string endText = " 天";
	public ToggleDifficultySettings difficulty; //which difficulty level we are playing?
  private ScenarioScore scoreHandler;
  public bool fetchAllTimeWinShortestDays;
  public bool fetchAllTimeLostDays;
  public bool fetchAllTimeLostMiles;
	public Text text; //shortest route to safety, days when game ends
	
	private void Start()
	{
	  scoreHandler = gameObject.GetComponent<ScenarioScore>(); //same gameobject has this component
	
	  // A missing difficulty reference is only logged, and the score text is still built.
	  if(difficulty != null)
	  {
	    //ok
	  }
	  else
	  {
	    Debug.LogError("difficulty is null: " + gameObject.name);
	  }

	  UpdateScoreText();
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
	
	private void UpdateScoreText()
	{
    // Starts from a no-record placeholder, then each enabled flag with a stored value overwrites
    // it.
    text.text = beginText + "(暂无记录)";
    
    // The checks are not chained, so when several flags are set the last one with data wins: lost
    // miles, then lost days, then shortest winning days.
    if(fetchAllTimeWinShortestDays && scoreHandler.HasAllTimeWinShortestDays())
    {
      text.text = beginText + scoreHandler.GetAllTimeWinShortestDays() + endText;
    }

    if(fetchAllTimeLostDays && scoreHandler.HasAllTimeLostLongestSurvivalDays())
    {
      text.text = beginText + scoreHandler.GetAllTimeLostLongestSurvivalDays() + endText;
    }

    if(fetchAllTimeLostMiles && scoreHandler.HasAllTimeLostLongestMilesTraveled())
    {
      text.text = beginText + scoreHandler.GetAllTimeLostLongestMilesTraveled() + endText;
    }    
	}
}
