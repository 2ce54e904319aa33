/*
 * Holds one crafting recipe as data: the gear it consumes, its time in minutes, and the gear and
 * amount it produces. The text helpers join each RequiredGear's texts into a comma-separated line
 * for display. GetCanBeCrafted checks every consumed item and the cap on the produced gear.
 */
using UnityEngine;

public class Craftable : MonoBehaviour {

	public int craftingTimeMinutesRequired;
	public string recipeTitle;
	public string recipeDescription;

	[Header("[consumes]")]
	public RequiredGear[] consumesGear;

	[Header("[produces gear]")]
	public MultipleRemaining producesGear;
	public int amountToProduce = 1;

	public int GetCraftingTimeMinutesRequired() {
		return craftingTimeMinutesRequired;
	}

	public RequiredGear[] GetConsumesGear() {
		return consumesGear;
	}

	public string GetRecipeTitle() {
		return recipeTitle;
	}

	public string GetRecipeDescription() {
		return recipeDescription;
	}

	public string GetConsumesItemsText() {
		string result = string.Empty;

		// With items giving "A" and "B", this loop builds "A, B, " before the trim below.
		foreach (RequiredGear item in consumesGear) {
			result = result + item.GetConsumesText() + ", ";
		}

		//remove last comma and space
		if (result.Length > 2) {
			// The Length > 2 test skips the trim when consumesGear is empty, so the result stays
			// empty.
			result = result.Remove(result.Length - 2);
		}

		return result;
	}

	public string GetYouHaveItemsText() {
		string result = string.Empty;
		
		foreach (RequiredGear item in consumesGear) {
			result = result + item.GetYouHaveText() + ", ";
		}
		
		//remove last comma and space
		if (result.Length > 2) {
			result = result.Remove(result.Length - 2);
		}
		
		return result;
	}

	/// <summary>
	/// Returns false if any consumed item reports it can't be crafted, or if the produced gear has
	/// reached its maximum; an empty consumesGear passes the first check.
	/// </summary>
	public bool GetCanBeCrafted() {
		foreach (RequiredGear item in consumesGear) {
			if (item.GetCanBeCrafted() == false) {
				return false;
			}
		}

		if (HasProducedMaxAmountOfGear() == true) {
			return false;
		}

		return true;
	}

	public bool HasProducedMaxAmountOfGear() {
		return producesGear.ReachedMaxRemaining();
	}

	public MultipleRemaining GetProducesGear() {
		return producesGear;
	}

	public int GetAmountToProduce() {
		return amountToProduce;
	}


}
