/*
 * On each "StartedResting" message, lowers the counter on this object by 100 when the ground
 * padding counter is empty. With any padding left, nothing changes.
 */
using UnityEngine;

public class RestingAffectsBodyHeat : MonoBehaviour
{
	MultipleRemaining remaining;
	public MultipleRemaining groundPadding;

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
		int reduction = 0;

		if (groundPadding.HasNothingRemaining())
		{
			reduction = 100;
			remaining.ReduceRemainingCountBy(reduction);
		}
	}
}
