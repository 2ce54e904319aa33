using UnityEngine;

/**
 * There are 4 different scores.
 * Saved at the end.
 **/
public class ScenarioScore : MonoBehaviour
{
  public MultipleRemaining milesTraveled;
  public MultipleRemaining milesToSafety;
  public MultipleRemaining daysSurvived;
  public int gameoverReason;                 //game Ends: Survived, Hydration, Fatal Wound, Body Heat?
  
  public ToggleDifficultySettings difficulty; //which difficulty level we are playing?
  private string scenarioScoreSaveName = string.Empty; //the scenario save name depends on the difficulty level

	//NOTE 1-99 signifies losing the game, +100 victory
	private int GAMEOVER_SURVIVED_BY_WALK_TO_SAFETY = 101;
	private int GAMEOVER_PERISHED_BY_THIRST = 1;
	private int GAMEOVER_PERISHED_BY_COLDNESS = 2;
	private int GAMEOVER_PERISHED_BY_FATAL_WOUND_BY_BEAR = 3;
	
	private void Start()
	{
    // Built in Start and rebuilt on each difficulty toggle; before Start runs the prefix is empty
    // and the keys carry no difficulty.
    scenarioScoreSaveName = "highscore_difficultylevel_" + difficulty.GetSettingValue() + "_";
	}

	void OnEnable()
	{
	  Messenger.AddListener("eventDeathByHydration", OnGameEndsLostByThirst);
	  Messenger.AddListener("eventDeathByFatalWoundByBear", OnGameEndsLostByBearKilled);
	  Messenger.AddListener("eventDeathByBodyHeat", OnGameEndsLostByBodyHeatLow);
	  Messenger.AddListener("EventSurvivedGameByTravelingToSafety", OnGameEndsVictory);	
    Messenger.AddListener("ToggledDifficulty", OnToggledDifficulty);
	}

	void OnDisable()
	{
    Messenger.RemoveListener("eventDeathByHydration", OnGameEndsLostByThirst);
    Messenger.RemoveListener("eventDeathByFatalWoundByBear", OnGameEndsLostByBearKilled);
    Messenger.RemoveListener("eventDeathByBodyHeat", OnGameEndsLostByBodyHeatLow);  
	  Messenger.RemoveListener("EventSurvivedGameByTravelingToSafety", OnGameEndsVictory);	
    Messenger.RemoveListener("ToggledDifficulty", OnToggledDifficulty);
	}
	
	private void OnToggledDifficulty()
	{
    scenarioScoreSaveName = "highscore_difficultylevel_" + difficulty.GetSettingValue() + "_";
	}
	
	/**
	 * Saves the current score when the game is lost
	 **/
	private void SaveCurrentScoreLostGame(int reason)
	{
	  gameoverReason = reason;
	  
    //the scenario highscore loses if not reaching safety.
    //store the highest highscore per difficulty level

    string currentMilesTraveledKey = scenarioScoreSaveName + "lostgame_currentgame_miles_traveled";
    PlayerPrefs.SetInt(currentMilesTraveledKey, milesTraveled.GetRemainingCount());
	  
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "lostgame_currentgame_miles_to_safety", milesToSafety.GetRemainingCount());
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "lostgame_currentgame_days_survived", daysSurvived.GetRemainingCount());
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "lostgame_reason", reason); // 1=thirst,2=hypothermia,3=killed by bear,4= ?
	}

	/**
	 * Saves the current score when the game is won
	 **/
	private void SaveCurrentScoreWonGame(int reason)
	{
	  gameoverReason = reason;
	  
    //the scenario highscore loses if not reaching safety.
    //store the highest highscore per difficulty level

	  PlayerPrefs.SetInt(scenarioScoreSaveName + "victory_currentgame_miles_traveled", milesTraveled.GetRemainingCount());
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "victory_currentgame_miles_to_safety", milesToSafety.GetRemainingCount());
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "victory_currentgame_days_survived", daysSurvived.GetRemainingCount());
	  PlayerPrefs.SetInt(scenarioScoreSaveName + "victory_reason", reason);
	}
	
	#region winner
	
	public bool HasScenarioScoreByWinning()
	{
	  return PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_reason");
	}
	
  public bool HasScenarioScoreByLosing()
  {
    return PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_reason");    
  }
	
  /**
	 * Gets the miles traveled during this very game
	 **/
	public int GetMilesTraveledByWin()
	{
	  if(PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_currentgame_miles_traveled"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_currentgame_miles_traveled");
	  }

    // -1 means no game of this kind has been recorded for this difficulty.
    return -1; //signify not found result
	}

	/**
	 * Gets the miles you should have traveled during this very game to reach safety
	 * Note: if you returned to you or camped, your numbers were higher
	 **/
	public int GetMilesToSafetyByWin()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_currentgame_miles_to_safety"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_currentgame_miles_to_safety");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Gets the days survived during this very game
	 **/
	public int GetDaysSurvivedByWin()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_currentgame_days_survived"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_currentgame_days_survived");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Gets the reason why the game ended
	 **/
	public int GetWinReason()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_reason"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_reason");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Formats the current score to see the current score more easily
	 **/
	public string GetScenarioHighScoreTextByWinning()
	{
	  return "Survived and reached safety after " + GetDaysSurvivedByWin() + " days. Traveled " + GetMilesTraveledByWin() + " miles. Difficulty: " + difficulty.GetSettingText();
	}
	
	#endregion
	
	#region losing
	
	/**
	 * Gets the miles traveled during this very game
	 **/
	public int GetMilesTraveledByLosing()
	{
	  if(PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_currentgame_miles_traveled"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_currentgame_miles_traveled");
	  }

    return -1; //signify not found result
	}

	/**
	 * Gets the miles you should have traveled during this very game to reach safety
	 * Note: if you returned to you or camped, your numbers were higher
	 **/
	public int GetMilesToSafetyByLosing()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_currentgame_miles_to_safety"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_currentgame_miles_to_safety");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Gets the days survived during this very game
	 **/
	public int GetDaysSurvivedByLosing()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_currentgame_days_survived"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_currentgame_days_survived");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Gets the reason why the game ended
	 **/
	public int GetLoseReason()
	{
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_reason"))
	  {
	    return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_reason");
	  }

    return -1; //signify not found result
	}
	
	/**
	 * Formats the current score to see the current score more easily
	 **/
	public string GetScenarioHighScoreTextByLosing()
	{
	  return "Perished after " + GetDaysSurvivedByLosing() + " days. Traveled " + GetMilesTraveledByLosing() + " miles. Difficulty: " + difficulty.GetSettingText();
	}
	
	#endregion
	
	/**
	 * Gets the reason why the game ended
	 * 1=thirst, etc, +100=victory
	 **/
	public int GetDeathReason()
	{
    return gameoverReason;
	}
	
	/// <summary>
	/// Reason 0 before any game ends counts as not won.
	/// </summary>
	public bool GetWonGame()
	{
	  if(gameoverReason >= 100)
	  {
	    return true;
	  }
	
	  return false;
	}	
	
	public bool DeadByBearAttack()
	{
    return (gameoverReason == GAMEOVER_PERISHED_BY_FATAL_WOUND_BY_BEAR); 
	}
	
	public bool DeadByCold()
	{
    return (gameoverReason == GAMEOVER_PERISHED_BY_COLDNESS); 
	}	
	
	public bool DeadByThirst()
	{
    return (gameoverReason == GAMEOVER_PERISHED_BY_THIRST); 
	}
	
	
	#region winning streaks
	
	/**
   * Checks whether there are travel days (miles) lowest yet which we can compare the results
   **/
  public bool HasAllTimeWinShortestDays()
  {
    return PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_alltimebest_days_survived");
  }
  
  public int GetAllTimeWinShortestDays()
  {
    if(HasAllTimeWinShortestDays())
    {
      return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_alltimebest_days_survived");
    }
    return -1;
  }
  
  public void SetAllTimeWinShortestDays(int days)
  {
    PlayerPrefs.SetInt(scenarioScoreSaveName + "victory_alltimebest_days_survived", days);
  }  
  
  public int GetCurrentWinShortestDays()
  {
    if(PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_currentgame_days_survived"))
    {
      return PlayerPrefs.GetInt(scenarioScoreSaveName + "victory_currentgame_days_survived");
    }
      
    return -1;
  }	
	
	public bool HasCurrentGameWonShortestDays()
	{
	  return PlayerPrefs.HasKey(scenarioScoreSaveName + "victory_currentgame_days_survived");
	}
	
	#endregion
	
	#region losing streaks
	
  public bool HasAllTimeLostLongestSurvivalDays()
  {
    return PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_alltimebest_days_survived");
  }
  
  public int GetAllTimeLostLongestSurvivalDays()
  {
    if(HasAllTimeLostLongestSurvivalDays())
    {
      return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_alltimebest_days_survived");
    }
    return -1;
  }
  
  public void SetAllTimeLostLongestSurvivalDays(int days)
  {
    PlayerPrefs.SetInt(scenarioScoreSaveName + "lostgame_alltimebest_days_survived", days);
  }   
  
  public int GetCurrentLostSurvivedDays()
  {
    if(HasCurrentLostSurvivedDays())
    {
      return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_currentgame_days_survived");
    }
    return -1;
  }	
  
  public bool HasCurrentLostSurvivedDays()
  {
    return PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_currentgame_days_survived");										
  }
  
  private void SetAllTimeLostLongestMilesTraveled(int miles)
  {
    PlayerPrefs.SetInt(scenarioScoreSaveName + "lostgame_alltimebest_miles_traveled", miles);
  }   
  
  public bool HasAllTimeLostLongestMilesTraveled()
  {
    return PlayerPrefs.HasKey(scenarioScoreSaveName + "lostgame_alltimebest_miles_traveled");
  }

  public int GetAllTimeLostLongestMilesTraveled()
  {
    if(HasAllTimeLostLongestMilesTraveled())
    {
      return PlayerPrefs.GetInt(scenarioScoreSaveName + "lostgame_alltimebest_miles_traveled");
    }
    
    return -1;
  }
  
  #endregion
	
	/// <summary>
	/// Lower is better. Example: best 7 days, this win 5 days, so 5 is stored; a win in 9 days
	/// leaves 7.
	/// </summary>
	private void UpdateWonScores()
	{
    if(HasAllTimeWinShortestDays())
    {
      //if this round took fewer days than all time best => set all time best
      int alltimebestshortestdays = GetAllTimeWinShortestDays();
      int currentfastestdays = GetDaysSurvivedByWin();
                  
      if(currentfastestdays < alltimebestshortestdays)
      {
        SetAllTimeWinShortestDays(currentfastestdays);
      }      
    }
    else
    {
      //no alltime best score yet: put the current one as best!
      SetAllTimeWinShortestDays(GetDaysSurvivedByWin());
    }		
	}

	/// <summary>
	/// Higher is better for both days and miles, each compared on its own. Example: best 4 days and
	/// 12 miles, this loss 6 days and 10 miles, so the result is 6 days and 12 miles.
	/// </summary>
	private void UpdateLostScores()
	{
    // Only the days key decides whether a best exists; once it is set, the miles key is set with
    // it.
    if(HasAllTimeLostLongestSurvivalDays())
    {
      int alltimelongestsurvivalinthisdifficultylevel = GetAllTimeLostLongestSurvivalDays();
      int survivaldays = GetDaysSurvivedByLosing();
                  
      if(survivaldays > alltimelongestsurvivalinthisdifficultylevel)
      {
        SetAllTimeLostLongestSurvivalDays(survivaldays);
      }
      
      int bestmilestraveled = GetAllTimeLostLongestMilesTraveled();
      int milestraveled = GetMilesTraveledByLosing();
      if(milestraveled > bestmilestraveled)
      {
        SetAllTimeLostLongestMilesTraveled(milestraveled);
      }
    }
    else
    {
      //no alltime best score yet: put the current one as best!
      SetAllTimeLostLongestSurvivalDays(GetDaysSurvivedByLosing());
      SetAllTimeLostLongestMilesTraveled(GetMilesTraveledByLosing());
    }		
	}

	/// <summary>
	/// The current score has to be saved first, because the all-time update reads it back from
	/// PlayerPrefs.
	/// </summary>
	private void UpdateAllTimeScores()
	{
	  if(GetWonGame())
	  {
	    UpdateWonScores();
	  }
	  else
	  {
	    UpdateLostScores();
	  }
	}
	
	private void OnGameEndsLostByThirst()
	{
	  SaveCurrentScoreLostGame(GAMEOVER_PERISHED_BY_THIRST);
	  UpdateAllTimeScores();
	}
	
	private void OnGameEndsLostByBearKilled()
	{
	  SaveCurrentScoreLostGame(GAMEOVER_PERISHED_BY_FATAL_WOUND_BY_BEAR);
	  UpdateAllTimeScores();
	}

	private void OnGameEndsLostByBodyHeatLow()
	{
	  SaveCurrentScoreLostGame(GAMEOVER_PERISHED_BY_COLDNESS);
    UpdateAllTimeScores();
	}

	private void OnGameEndsVictory()
	{
	  SaveCurrentScoreWonGame(GAMEOVER_SURVIVED_BY_WALK_TO_SAFETY);
    UpdateAllTimeScores();
	}
}
