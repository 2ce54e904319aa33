/*
 * On each "StartedWalking" event, adds a fixed or random amount to the MultipleRemaining counter
 * on the same GameObject.
 */
using UnityEngine;

public class IncreaseOnTravel : MonoBehaviour 
{
  public int increaseByMin = 1; 
  public int increaseByMax = 1; //if this is greater than min, we use random range
  
	private MultipleRemaining remaining;

	// Use this for initialization
	void Start () 
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable()
	{
	  Messenger.AddListener("StartedWalking", OnStartedWalking);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("StartedWalking", OnStartedWalking);	
	}
	
	private void OnStartedWalking()
	{
	  int adder = 0;
	
	  // The +1 below makes the maximum reachable: min 2 and max 4 give 2, 3 or 4; when max is not
	  // above min, min is added as is.
	  if(increaseByMax > increaseByMin)
	  {
	    adder = Random.Range(increaseByMin, increaseByMax+1);
	  }
	  else
	  {
	    adder = increaseByMin;
	  }
	  
    remaining.IncreaseRemainingCount(adder);   
	}
}
