/*
 * Counts down the clear days before rain on this object's counter. Each "DayBegins" message
 * removes one day, and each "ItStoppedRaining" message adds a random number of days.
 */
using UnityEngine;
using System;

public class RandomizeNextRainyDay : MonoBehaviour
{

	MultipleRemaining remaining;

	public int clearDaysBeforeRainMin = 1;
	public int clearDaysBeforeRainMax = 4;

	// Use this for initialization
	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger.AddListener("ItStoppedRaining", OnItStoppedRaining);
		Messenger.AddListener("DayBegins", OnDayBegins);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("ItStoppedRaining", OnItStoppedRaining);
		Messenger.RemoveListener("DayBegins", OnDayBegins);
	}

	void OnItStoppedRaining()
	{
		// The int Random.Range excludes its maximum, so the +1 makes the defaults pick 1 to 4
		// inclusive.
		remaining.IncreaseRemainingCount(UnityEngine.Random.Range(clearDaysBeforeRainMin, clearDaysBeforeRainMax + 1));
	}

	void OnDayBegins()
	{
		remaining.ReduceRemainingCountByOne();
	}
	
}
