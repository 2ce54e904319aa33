/*
 * Adds a random amount to the MultipleRemaining counter on the same GameObject each time the
 * "ArrivedToCreek" event is broadcast.
 */
using UnityEngine;

public class ArrivedToCreek : MonoBehaviour 
{
private MultipleRemaining remaining;
public int increaseRemainingBy = 1;
public int increaseRemainingByMax = 1;

	#region event handling
	
	void OnEnable()
	{
	  Messenger.AddListener("ArrivedToCreek", OnArrivedToCreek);
	}

	
	void OnDisable()
	{
	  Messenger.RemoveListener("ArrivedToCreek", OnArrivedToCreek);
	}	
	
	#endregion

	private void OnArrivedToCreek()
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
