/*
 * Keeps the stamina counter on the same GameObject: it drops by one each "HourPassed", fills to
 * its maximum on "RestedAtCar", and gains a base amount plus an optional bonus on
 * "StartedResting".
 */
using UnityEngine;

public class ModifyStamina : MonoBehaviour 
{
public int restIncreasesAlways = 20;
public int restingOffGroundBonusMax = 20;
public MultipleRemaining offGround; //how many tiles the player has stepped offground (trees, on/under tent)

//internal properties
private MultipleRemaining remaining;

  void OnEnable()
  {
    Messenger.AddListener("RestedAtCar", OnRestedAtCar);
    Messenger.AddListener("StartedResting", OnStartedResting);
    Messenger.AddListener("HourPassed", OnHourPassed);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("RestedAtCar", OnRestedAtCar);
    Messenger.RemoveListener("StartedResting", OnStartedResting);
    Messenger.RemoveListener("HourPassed", OnHourPassed);
  }
  
  private void OnRestedAtCar() //rest till the sun shines
  {
    remaining.SetRemainingCountTo(remaining.GetRemainingMax());
  }
  
  private void OnStartedResting()
  {
    int offgroundbonus = 0;
    // The bonus applies only while offGround counts one or more; it runs from 1 to
    // restingOffGroundBonusMax inclusive, so the defaults give a total gain of 21 to 40.
    if(offGround.HasOneOrMoreRemaining())
    {
      offgroundbonus += Random.Range(1, restingOffGroundBonusMax+1);
    }
    
    int increasedby = restIncreasesAlways + offgroundbonus;
    
    remaining.IncreaseRemainingCount(increasedby);
  }
  
  private void OnHourPassed()
  {
    remaining.ReduceRemainingCountByOne();
  }

  // Use this for initialization
  void Start () 
  {
    remaining = GetComponent<MultipleRemaining>();
	}
}
