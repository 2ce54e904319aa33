/*
 * Shows one of two objects depending on whether a recipe can be crafted. It checks when enabled
 * and again on each "CompletedCraftingNewItem" message, not every frame, so other changes to gear
 * appear only after one of those.
 */
using UnityEngine;

public class CheckCraftingAvailabilityOnce : MonoBehaviour
{
	public CraftingRecipe craftingRecipe;
	public GameObject craftingAvailableColorGO;
	public GameObject notAvailableGO;

	private void OnEnable()
	{
		Messenger.AddListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
		CheckIfCraftingIsAvailable();
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
	}

	void OnCompletedCraftingNewItem()
	{
		// update UI
		CheckIfCraftingIsAvailable();

	}

	/// <summary>
	/// The two objects are always set to opposite states, so exactly one is active after a check.
	/// </summary>
	void CheckIfCraftingIsAvailable()
	{
		if (craftingRecipe.GetCanBeCrafted())
		{
			craftingAvailableColorGO.SetActive(true);
			notAvailableGO.SetActive(false);
		}
		else
		{
			craftingAvailableColorGO.SetActive(false);
			notAvailableGO.SetActive(true);

		}
	}
	
}
