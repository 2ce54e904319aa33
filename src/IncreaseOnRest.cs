/*
 * Adds increaseRemainingBy to the counter on this object on each "StartedResting" message received
 * while enabled. The amount is fixed and does not depend on how long the rest lasts.
 */
using UnityEngine;

public class IncreaseOnRest : MonoBehaviour
{

	MultipleRemaining remaining;

	public int increaseRemainingBy = 1;

	// Use this for initialization
	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger.AddListener("StartedResting", OnStartedResting);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("StartedResting", OnStartedResting);
	}

	void OnStartedResting()
	{
		remaining.IncreaseRemainingCount(increaseRemainingBy);
	}
	
}
