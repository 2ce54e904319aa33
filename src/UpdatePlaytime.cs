using UnityEngine;

public class UpdatePlaytime : MonoBehaviour 
{
	private MultipleRemaining remaining; //stores playtime (seconds)
	private float currentTime;
	private bool gameover = false;
	
	#region event handling
	
	void OnEnable()
	{
	  Messenger.AddListener("GameOver", OnGameOver);
	}

	void OnDisable()
	{
	  Messenger.RemoveListener("GameOver", OnGameOver);
	}

	private void OnGameOver()
	{
	  gameover = true;
	}
	
	#endregion
	
	private void Start () 
	{
	  // The stored seconds keep counting from their loaded value; only the fraction accumulator
	  // starts at zero.
	  remaining = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	  //don't initialize starting time from remaining-remaining-value, it will increase by seconds as long as player has option to continue
	  currentTime = 0f; //the accumulator starts empty on scene loaded
	}

	private void Update () 
	{
	  if(gameover)
	  {
	    return;
	  }
	
	  currentTime += Time.deltaTime; //get the current game update
	  // At most one second is counted per frame; a frame longer than a second leaves the rest to
	  // later frames.
	  if(currentTime > 1) //1 second goes
	  {
	    currentTime -= 1f; //reverse it, till again greater than 1
	    remaining.IncreaseRemainingCountByOne(); //increment this counter
	  }
	}
}
