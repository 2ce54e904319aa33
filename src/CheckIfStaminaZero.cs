using UnityEngine;

/// <summary>
/// Counts the hours spent at zero stamina, warns at set hours and forces sleep once the limit is
/// passed.
/// </summary>
public class CheckIfStaminaZero : MonoBehaviour 
{
  public MultipleRemaining stamina; //where are the rest hours!
  public int howManyHoursCanGoZeroWithoutFallingAsleep = 10; //by default, the player falls asleep after 10 hours
  public int alertHourFirstTime; //day 2 will show a hint about sleeping
  public int alertHourLast = 9; //last hour before falling asleep gives last warning
  private MultipleRemaining currentHoursOnZeroStamina; //the rest hours increase while walking and player is at zero
  public RestHandler restHandler;
  public ToggleVibrateSettings VibrateHandler;
  public GenericActionHandler actionHandler;

	void Start () 
	{
	  // The fatigue-hour counter is a MultipleRemaining on this GameObject, separate from the
	  // stamina counter.
	  currentHoursOnZeroStamina = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	}
	
	#region event handling
	
	//events happen once, so OnEnable, OnDisable wont hurt performance
	void OnEnable()
	{
    Messenger.AddListener("HourPassed", OnHourPassed);
    Messenger<int>.AddListener("StartedSleeping", OnStartedSleeping);
	}

	void OnDisable()
	{
    Messenger.RemoveListener("HourPassed", OnHourPassed);
    Messenger<int>.RemoveListener("StartedSleeping", OnStartedSleeping);
	}	
	
	#endregion
	
	private void OnStartedSleeping(int slepthours)
  {
    currentHoursOnZeroStamina.SetRemainingCountTo(0);//reset sleep streak
    // Random.Range on ints excludes the upper bound, so the gain is 10+slepthours up to 19; at 10
    // or more slept hours the min reaches or passes 20.
    stamina.IncreaseRemainingCount(Random.Range(10+slepthours, 20)); // limited resting when at zero, recharges fast => endless loop
  }

	private void OnHourPassed()
	{
	  if(stamina.HasNothingRemaining())
	  {
	    currentHoursOnZeroStamina.IncreaseRemainingCountByOne(); //increase fatigue-hours count
	    
      // The alerts match exact counts, one hour at a time.
      if(currentHoursOnZeroStamina.GetRemainingCount() == alertHourFirstTime)
      {
        VibrateHandler.DoVibrate();
        actionHandler.ShowNotification("I'm tired. I need some rest."); 
      }
      else if(currentHoursOnZeroStamina.GetRemainingCount() == alertHourLast)
      {
        VibrateHandler.DoVibrate();
      }      
      else if(currentHoursOnZeroStamina.GetRemainingCount() > howManyHoursCanGoZeroWithoutFallingAsleep)
      {
        VibrateHandler.DoVibrate();
        
        //sleep because been zero way too long by default limit 10 hours
	      int hours = Random.Range(8, stamina.GetRemainingMax()); //how many hours we slept?
	      stamina.IncreaseRemainingCount(hours); //increase the stamina counter
	      currentHoursOnZeroStamina.SetRemainingCountTo(0);//reset the "staying at zero for too long" counter
        restHandler.FellAsleep();
      }
	  }
	  else
	  {
	    // While stamina is above zero the fatigue count goes down one per hour.
	    currentHoursOnZeroStamina.ReduceRemainingCountByOne(); //decrease fatigue-hours count
	  }
	}
}
