using UnityEngine;

public class ResetOnTravel : MonoBehaviour 
{
  public int setValueToMin = 1;         //starts days, also used for ranging
  public int setValueToMax = 1;         //starts days, also used for ranging 
  
  //per difficulty level
  public ToggleDifficultySettings difficulty;
	public int modifyOnDifficultyLevelOne;
	public int modifyOnDifficultyLevelTwo;
	public int modifyOnDifficultyLevelThree;  
  
  private MultipleRemaining remaining;

  // Use this for initialization
  void Start () 
  {
	  remaining = gameObject.GetComponent<MultipleRemaining>();
	  
	  if(difficulty != null)
	  {
	    //ok
	  }
	  else
	  {
	    Debug.LogError(gameObject.name);
	  }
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
    // Replaces the value on each walk. Example: min 1, max 3 gives 1 to 3, and then the offset of
    // the active difficulty is added.
    remaining.SetRemainingCountTo(Random.Range(setValueToMin, setValueToMax+1));//adjust remainaing variable here!

    //per difficulty level
    if(difficulty.IsNormalDifficulty())
	  {
      remaining.IncreaseRemainingCount(modifyOnDifficultyLevelOne);
	  }
    
    if(difficulty.IsToughDifficulty())
	  {
      remaining.IncreaseRemainingCount(modifyOnDifficultyLevelTwo);
	  }

    if(difficulty.IsExtremeDifficulty())
	  {
      remaining.IncreaseRemainingCount(modifyOnDifficultyLevelThree);
	  }
  }
}
