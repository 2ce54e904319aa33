/*
 * Listens for "CollectTrap" while enabled and moves the whole count held by the MultipleRemaining
 * on this object into every entry of collectingTrapGetsYou, then zeroes it; an empty count does
 * nothing.
 */
using UnityEngine;

public class CollectTrapListener : MonoBehaviour
{
    [Header("Tip: check Recipe!")]
    public MultipleRemaining[] collectingTrapGetsYou;

    MultipleRemaining remaining;

	void Start ()
	{
	    remaining = GetComponent<MultipleRemaining>();
	}

    void OnEnable()
    {
        Messenger.AddListener("CollectTrap", OnCollectTrap);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CollectTrap", OnCollectTrap);
    }

    void OnCollectTrap()
    {
        if (remaining.HasNothingRemaining())
        {
            return;
        }
        else
        {
            foreach (MultipleRemaining addMeRemainings in collectingTrapGetsYou)
            {
                // Each target gains the full count, so with a count of 3 and two targets, each
                // target gains 3.
                addMeRemainings.IncreaseRemainingCount(remaining.GetRemainingCount());
            }
            remaining.ReduceRemainingCountToZero();
        }
    }
}
