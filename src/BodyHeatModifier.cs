/*
 * Changes the body-heat counter on this object each time a "GameTimeMinutesPassed" message reports
 * elapsed minutes. The handler reads the car shelter, rain, shelter, fire and game-time counters,
 * adds up a per-minute rate, scales it by the minutes and applies the result as an increase or a
 * reduction. Listening runs only between OnEnable and OnDisable.
 */
using UnityEngine;

public class BodyHeatModifier : MonoBehaviour
{
	public MultipleRemaining carShelter;
	public MultipleRemaining gametime;
	public MultipleRemaining rain;
	public MultipleRemaining shelter;
	public MultipleRemaining shelter2;
	public MultipleRemaining fire;
	public MultipleRemaining firewall;

	MultipleRemaining remaining;

	// Use this for initialization
	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	private void OnDisable()
	{
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnGameTimeMinutesPassed(int minutes)
	{
		// Car shelter overrides every other rule: heat rises by 5 per minute, so 10 minutes gives
		// +50.
		if (carShelter.HasOneOrMoreRemaining())
		{
			remaining.IncreaseRemainingCount(5 * minutes);
			return;
		}

		// Rain takes 2 off the fire once per message, however many minutes passed.
		if (rain.HasOneOrMoreRemaining())
		{
			fire.ReduceRemainingCountBy(2);
		}

		int totalchange = 0;

		if (gametime.GetRemainingCount() < 720)
		{
			totalchange -= 2;
		}

		if (rain.HasOneOrMoreRemaining() && fire.HasNothingRemaining() && shelter.HasNothingRemaining() && shelter2.HasNothingRemaining())
		{
			totalchange -= 5;
		}

		// Fire adds 3 per minute, plus 1 each for firewall, shelter and shelter2, so at most 6.
		if (fire.HasOneOrMoreRemaining())
		{
			totalchange += 3;

			if (firewall.HasOneOrMoreRemaining())
				totalchange += 1;

			if (shelter.HasOneOrMoreRemaining())
				totalchange += 1;
			if (shelter2.HasOneOrMoreRemaining())
				totalchange += 1;
		}

		totalchange = totalchange * minutes;

		// Gains are tripled and losses are not. Fire with shelter for 10 minutes gives 4*10*3 =
		// 120. Rain with no fire or shelter while game time is below 720 gives -7*10 = -70, a
		// reduction of 70. Zero goes to the reduction branch as 0.
		if (totalchange > 0)
		{
			totalchange *= 3;
			remaining.IncreaseRemainingCount(totalchange);
		}
		else
		{
			totalchange *= -1;
			remaining.ReduceRemainingCountBy(totalchange);
		}
	}
}
