/*
 * Adds increaseRemainingBy to the counter on this object on each "CompletedHeavyWork" message
 * received while enabled. The amount is fixed and does not depend on what the work was.
 */
using UnityEngine;

public class IncreaseOnHeavyWork : MonoBehaviour
{

	MultipleRemaining remaining;

	public int increaseRemainingBy = 1;

	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger.AddListener("CompletedHeavyWork", OnCompletedHeavyWork);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("CompletedHeavyWork", OnCompletedHeavyWork);
	}

	void OnCompletedHeavyWork()
	{
		remaining.IncreaseRemainingCount(increaseRemainingBy);
	}
	
}
