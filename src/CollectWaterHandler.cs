/*
 * Fills all empty bottles at once when water is collected. A filled rain catcher comes first: one
 * unit of it is used and gives safe water. Otherwise the first water source in the array that has
 * water gives unsafe water. Messages go through the GenericActionHandler that Start finds by tag.
 * GetCanBeCrafted runs the same checks without changing anything.
 */
using UnityEngine;

public class CollectWaterHandler : MonoBehaviour
{
	public MultipleRemaining[] waterSourceByPriority;
	public MultipleRemaining filledRainCatcher;

	public MultipleRemaining emptyBottles;

	public MultipleRemaining bottleOfSafeWater;
	public MultipleRemaining bottleofUnsafeWater;

	GenericActionHandler genericActionHandler;

	public void Start()
	{
		genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}

	/// <summary>
	/// The count is read before zeroing, so 3 empty bottles become 3 safe bottles and the empty
	/// count drops to 0.
	/// </summary>
	private void FillBottlesWithSafeWater()
	{
		int inFlask = emptyBottles.GetRemainingCount();
		emptyBottles.ReduceRemainingCountToZero();

		bottleOfSafeWater.IncreaseRemainingCount(inFlask);
	}

	private void FillBottlesWithUnsafeWater()
	{
		int inFlask = emptyBottles.GetRemainingCount();
		emptyBottles.ReduceRemainingCountToZero();

		bottleofUnsafeWater.IncreaseRemainingCount(inFlask);
	}

	/// <summary>
	/// True exactly when CollectWater would fill bottles: an empty bottle, and a filled rain catcher
	/// or a water source with water.
	/// </summary>
	public bool GetCanBeCrafted()
	{
		if (emptyBottles.HasNothingRemaining())
		{
			return false;
		}

		if (filledRainCatcher.HasOneOrMoreRemaining())
		{
			return true;
		}

		foreach (MultipleRemaining gamewaterSource in waterSourceByPriority)
		{
			if (gamewaterSource.HasOneOrMoreRemaining())
			{
				return true;
			}
		}

		return false;
	}

	// attached as onclick to CollectWaterHandler
	public void CollectWater()
	{
		// check if free slot
		if (emptyBottles.HasNothingRemaining())
		{
			// Zero minutes makes ShowActionUI show the result at once, with no progress bar.
			genericActionHandler.ShowActionUI("没有空瓶子", "所有瓶子都已经装满了水。我应该检查背包并喝掉一些水。", 0, null);
			return;
		}

		if (filledRainCatcher.HasOneOrMoreRemaining())
		{
			genericActionHandler.ShowActionUI("得到水资源", "把从雨水收集器得来的水资源放入空瓶中。", 0, null);
			filledRainCatcher.ReduceRemainingCountByOne();
			FillBottlesWithSafeWater();
			return;
		}

		// Array order is the priority; only the first source with water is used, and its own count
		// is left unchanged.
		foreach (MultipleRemaining gamewaterSource in waterSourceByPriority)
		{
			if (gamewaterSource.HasOneOrMoreRemaining())
			{
				genericActionHandler.ShowActionUI("得到水资源", "把未知水源放入空瓶中，从 " + gamewaterSource.gameObject.name, 0, null);
				FillBottlesWithUnsafeWater();
				return;
			}
		}

		genericActionHandler.ShowActionUI("没有水资源", "我需要找到一个小湖，水坑或者等待下雨。", 0, null);
		return;
	}
}
