/*
 * Holds one crafting recipe: gear that must be held, gear that is used up, an optional natural
 * resource, odds, time, texts and the counter that receives the output. Callers check
 * GetCanBeCrafted and GetOdds, then call ProduceCraftableItem to remove consumed gear and add the
 * output. ReduceNaturalResource and NotifyEventAfterSuccess are separate calls. RequiredGear pairs
 * a counter with an amount and tests it against that amount.
 */
using UnityEngine;

public class CraftingRecipe : MonoBehaviour
{
	public string RecipeTitle;
	public string RecipeDescription;

	public MultipleRemaining consumesNaturalResource;
	public GameObject showWhenNaturalResourceDepleted;

	public int CraftingTime = 30;
	public string notifyAfterSuccessEventName = string.Empty;

	[Header("[craftaction]")]
	public AudioClip craftingAudioClip;
	public string craftActionTitle;
	public string craftActionDoneSuccessfullyText;
	public string craftActionFailedText;

	[Header("[success]")]
	public int oddsOfSuccess = 50;
	public int oddsOfBreakingRequiredGearOnFailure;

	[Header("[requires]")]
	public RequiredGear[] RequiresGear;
	
	// for recharging batteries and and felling a tree
	public bool consumesAllAvailableGear;

	public RequiredGear[] ConsumesGear;

	/// <summary>
	/// Set by ReduceConsumesGear for each consumed entry in turn, so after the loop it holds the
	/// amount taken from the last entry; ProduceCraftableItem reads it when
	/// consumesAllAvailableGear is set.
	/// </summary>
	int amountOfConsumed;

	[Header("[consumes]")]
	public bool canFailIfNoEnergy = true;

	[Header("[produces gear]")]
	public MultipleRemaining producesGear;
	public int amountToProduce = 1;

	/// <summary>
	/// Broadcasts only when an event name is set; the empty default sends nothing.
	/// </summary>
	public void NotifyEventAfterSuccess()
	{
		if (notifyAfterSuccessEventName != string.Empty)
		{
			Messenger.Broadcast(notifyAfterSuccessEventName, MessengerMode.DONT_REQUIRE_LISTENER);
		}
	}

	/// <summary>
	/// A recipe with no natural resource counts as always available; one with a resource needs at
	/// least one unit left.
	/// </summary>
	public bool GetNaturalResourceIsAvailable()
	{
		if (consumesNaturalResource != null)
		{
			if (consumesNaturalResource.HasOneOrMoreRemaining())
				return true;
			else
				return false;
		}

		return true;
	}

	public void ReduceNaturalResource()
	{
		if (consumesNaturalResource != null)
		{
			consumesNaturalResource.ReduceRemainingCountByOne();
		}
	}

	public string GetCraftActionDoneSuccessfullyText()
	{
		return craftActionDoneSuccessfullyText;
	}

	public string GetCraftActionFailedText()
	{
		return craftActionFailedText;
	}

	public string GetCraftActionTitle()
	{
		return craftActionTitle;
	}

	public AudioClip GetCraftingAudioClip()
	{
		return craftingAudioClip;
	}

	public bool CanFailIfNoEnergy()
	{
		return canFailIfNoEnergy;
	}

	public MultipleRemaining GetProducesGear()
	{
		// can be null
		return producesGear;
	}

	public MultipleRemaining GetRequiredGearBreaks()
	{
		return requiredGearThatMightBreak;
	}

	/// <summary>
	/// Odds drop to 0 once the natural resource is used up; otherwise oddsOfSuccess is returned
	/// unchanged.
	/// </summary>
	public int GetOdds()
	{
		if (!GetNaturalResourceIsAvailable())
		{
			return 0;
		}

		return oddsOfSuccess;
	}

	public string GetDescription()
	{
		return RecipeDescription;
	}

	// crafting

	public int GetTimeNeededToCraft()
	{
		return CraftingTime;
	}

	/// <summary>
	/// Lists required gear and then consumed gear with their held counts, joined by ", ", and trims
	/// the final separator, e.g. "A (3), B (10+)". With no gear the text stays empty and the trim
	/// is skipped.
	/// </summary>
	public string GetYouHaveComponentsText()
	{
		string youhaveText = string.Empty;

		foreach (RequiredGear h in RequiresGear)
		{
			youhaveText += h.GetYouHaveText() + ", ";
		}

		foreach (RequiredGear h in ConsumesGear)
		{
			youhaveText += h.GetYouHaveText() + ", ";
		}

		if (youhaveText.Length > 2)
			youhaveText = youhaveText.Remove(youhaveText.Length - 2);
		// remove ,

		return youhaveText;
	}

	/// <summary>
	/// Uses the same joining, but an amount shows only when above 1, e.g. "A (2), B".
	/// </summary>
	public string GetConsumesItemsText()
	{
		string consumesItemTxt = string.Empty;

		foreach (RequiredGear h in RequiresGear)
		{
			consumesItemTxt += h.GetConsumesText() + ", ";
		}
		
		foreach (RequiredGear h in ConsumesGear)
		{
			consumesItemTxt += h.GetConsumesText() + ", ";
		}

		if (consumesItemTxt.Length > 2)
			consumesItemTxt = consumesItemTxt.Remove(consumesItemTxt.Length - 2);
		// remove ,

		return consumesItemTxt;
	}

	/// <summary>
	/// Every consumed and required entry must hold at least its amount, and the output counter must
	/// be below its maximum; the first failing check returns false.
	/// </summary>
	public bool GetCanBeCrafted()
	{
		foreach (RequiredGear h in ConsumesGear)
		{
			if (!h.GetCanBeCrafted())
				return false;
		}

		foreach (RequiredGear h in RequiresGear)
		{
			if (!h.GetCanBeCrafted())
				return false;
		}

		if (HasProducedMaxAmountOfGear())
			return false;

		return true;
	}

	public MultipleRemaining requiredGearThatMightBreak;
	public int reduceSuccessOddsBy;
	public MultipleRemaining reducesSuccessOdds;

	/// <summary>
	/// Each entry loses its required amount, or its whole count when consumesAllAvailableGear is
	/// set.
	/// </summary>
	public void ReduceConsumesGear()
	{
		foreach(RequiredGear h in ConsumesGear)
		{
			MultipleRemaining gear = h.GetRemaining();

			if (consumesAllAvailableGear)
			{
				amountOfConsumed = gear.GetRemainingCount();
			}
			else
			{
				amountOfConsumed = h.GetRequiredAmount();
			}

			gear.ReduceRemainingCountBy(amountOfConsumed);

		}
	}

	public void ProduceCraftableItem()
	{
		// Consumption runs first so that amountOfConsumed is current when the output is added
		// below.
		ReduceConsumesGear();

		MultipleRemaining produce = producesGear;

		// With consumesAllAvailableGear, consuming all 7 units adds 7 to the output; otherwise the
		// output grows by amountToProduce.
		if (consumesAllAvailableGear)
		{
			// increase by amount consumed, not what is produced
			produce.IncreaseRemainingCount(amountOfConsumed);
		}
		else
		{
			// produced is default
			produce.IncreaseRemainingCount(amountToProduce);
		}
	}

	public bool HasProducedMaxAmountOfGear()
	{
		return producesGear.ReachedMaxRemaining();
	}
}

/// <summary>
/// Serializable, so each entry can be edited in the inspector as a counter plus an amount that
/// defaults to 1.
/// </summary>
[System.Serializable]
public class RequiredGear
{
	public MultipleRemaining gear;
	public int amount = 1;

	public MultipleRemaining GetRemaining()
	{
		return gear;
	}

	public string GetConsumesText()
	{
		string txt = gear.gameObject.name;

		if (amount > 1)
			txt += " (" + amount + ")";
		else
			txt += string.Empty;

		return txt;
	}

	/// <summary>
	/// Counts above 10 show as "10+": 14 shows "(10+)" and 10 shows "(10)".
	/// </summary>
	public string GetYouHaveText()
	{
		string txt = gear.gameObject.name;
		string havetext = gear.GetRemainingCount().ToString();

		if (gear.GetRemainingCount() > 10)
			havetext = "10+";

		txt += " (" + havetext + ")";

		return txt;
	}

	bool GetRequiresMultiple()
	{
		if (amount > 1)
			return true;

		return false;
	}

	public GameObject GetRequiredGear()
	{
		return gear.gameObject;
	}

	public int GetRequiredAmount()
	{
		return amount;
	}

	/// <summary>
	/// True when the counter holds at least the required amount.
	/// </summary>
	public bool GetCanBeCrafted()
	{
		return gear.HasRemainingAtLeast(GetRequiredAmount());
	}
}
