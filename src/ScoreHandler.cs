using UnityEngine;

/// <summary>
/// Keeps the all-time best game in PlayerPrefs: the one with the most miles traveled, with its days
/// survived and how it ended (1 reached safety, 2 thirst, 3 cold, 4 fatal wound).
/// </summary>
public class ScoreHandler : MonoBehaviour
{
  public MultipleRemaining milesTraveled;
  public MultipleRemaining daysSurvived;

  private string alltimeMilesKey = "alltime_highscore_miles_traveled";
  private string alltimeDaysKey = "alltime_highscore_days_survived";
  private string alltimeReasonKey = "alltime_highscore_gameover_reason";

	void OnEnable()
	{
	  Messenger.AddListener("EventSurvivedGameByTravelingToSafety", OnSurvivedGame);
	  Messenger.AddListener("eventDeathByHydration", OnPerishedByThirst);
	  Messenger.AddListener("eventDeathByBodyHeat", OnPerishedByColdness);
	  Messenger.AddListener("eventDeathByFatalWoundByBear", OnPerishedByFatalWound);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("EventSurvivedGameByTravelingToSafety", OnSurvivedGame);
	  Messenger.RemoveListener("eventDeathByHydration", OnPerishedByThirst);
	  Messenger.RemoveListener("eventDeathByBodyHeat", OnPerishedByColdness);
	  Messenger.RemoveListener("eventDeathByFatalWoundByBear", OnPerishedByFatalWound);
	}

	private void OnSurvivedGame()
	{
	  RecordGame(1);
	}

	private void OnPerishedByThirst()
	{
	  RecordGame(2);
	}

	private void OnPerishedByColdness()
	{
	  RecordGame(3);
	}

	private void OnPerishedByFatalWound()
	{
	  RecordGame(4);
	}

	/// <summary>
	/// A finished game replaces the record only when it traveled more miles.
	/// </summary>
	private void RecordGame(int reason)
	{
	  int miles = milesTraveled.GetRemainingCount();
	  if(HasHighscore() && miles <= getAlltimeTraveled())
	  {
	    return;
	  }

	  PlayerPrefs.SetInt(alltimeMilesKey, miles);
	  PlayerPrefs.SetInt(alltimeDaysKey, daysSurvived.GetRemainingCount());
	  PlayerPrefs.SetInt(alltimeReasonKey, reason);
	}

	public bool HasHighscore()
	{
	  return PlayerPrefs.HasKey(alltimeReasonKey);
	}

	public int getAlltimeHighscoreGameOverReason()
	{
	  return PlayerPrefs.GetInt(alltimeReasonKey);
	}

	public int getAlltimeDaysSurvived()
	{
	  return PlayerPrefs.GetInt(alltimeDaysKey);
	}

	public int getAlltimeTraveled()
	{
	  return PlayerPrefs.GetInt(alltimeMilesKey);
	}
}
