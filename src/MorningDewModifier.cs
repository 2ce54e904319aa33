/*
 * At each "DayBegins", with a chance of oddsOfMorningDew percent, sets the MultipleRemaining on
 * this object to exactly 1, replacing any larger count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MorningDewModifier : MonoBehaviour
{
    MultipleRemaining remaining;

    public int oddsOfMorningDew = 15;

	void Start ()
	{
	    remaining = gameObject.GetComponent<MultipleRemaining>();
	}

    void OnEnable()
    {
        Messenger.AddListener("DayBegins", OnDayBegins);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DayBegins", OnDayBegins);
    }

    void OnDayBegins()
    {
        // Range(1, 100) gives 1..99, so a value of 15 hits on 15 of 99 rolls.
        if (UnityEngine.Random.Range(1, 100) <= oddsOfMorningDew)
        {
            //we are going to have at least 1 water in the morning
            remaining.SetRemainingCountTo(1);
        }
    }
}
