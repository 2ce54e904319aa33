/*
 * Adds a random amount to the MultipleRemaining counter on the same GameObject each time the
 * "ArrivedToLake" event is broadcast.
 */
using UnityEngine;

public class ArrivedToLake : MonoBehaviour 
{
private MultipleRemaining remaining;
public int increaseRemainingBy = 1;
public int increaseRemainingByMax = 1;

	#region event handling
	
	void OnEnable()
	{
	  Messenger.AddListener("ArrivedToLake", OnArrivedToLake);
	}

	
	void OnDisable()
	{
	  Messenger.RemoveListener("ArrivedToLake", OnArrivedToLake);
	}	
	
	#endregion

	private void OnArrivedToLake()
	{
	  // Unity's integer Random.Range leaves out its upper bound, and with both fields at 1 it
	  // returns 1, so the count rises by one.
	  remaining.IncreaseRemainingCount(Random.Range(increaseRemainingBy, increaseRemainingByMax));
	}
	
	private void Start()
	{
	  remaining = gameObject.GetComponent<MultipleRemaining>(); //same gameobject has this component
	}
}
