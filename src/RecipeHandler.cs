/*
 * Shows the details of the recipe the player selects and carries out the craft. SelectRecipe fills
 * the panel and shows the craft button only when the recipe can be crafted. Craft then starts the
 * timed action display, subtracts each consumed item, adds the produced amount, clears the
 * selection and broadcasts "CraftingCompleted".
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

public class RecipeHandler : MonoBehaviour {

	public GameObject selectedRecipeContainer;

	public Craftable selectedRecipe;
	public Text recipeName;
	public Text recipeDescription;
	public Text craftingRequiresResources;
	public Text craftingRequiresTime;
	public Text youHaveResources;

	public GameObject craftButtonGO;

	public AudioClip craftingAudioClip;

	private GenericActionHandler genericActionHandler;

	public void SelectRecipe (Craftable recipe) {
		selectedRecipe = recipe;
		selectedRecipeContainer.SetActive(true);

		recipeName.text = recipe.GetRecipeTitle();
		recipeDescription.text = recipe.GetRecipeDescription();
		craftingRequiresResources.text = recipe.GetConsumesItemsText();
		craftingRequiresTime.text = recipe.GetCraftingTimeMinutesRequired().ToString() + " 分钟";
		youHaveResources.text = recipe.GetYouHaveItemsText();

		if (recipe.GetCanBeCrafted() == true) {
			craftButtonGO.SetActive(true);
		} else {
			craftButtonGO.SetActive(false);
		}
	}

	/// <summary>
	/// Expects SelectRecipe to have run first; it works on selectedRecipe and clears it at the end
	/// through ResetRecipe.
	/// </summary>
	public void Craft() {
		//currently selected recipe
		Craftable recipe = selectedRecipe;

		//execute the action
		int craftingTimeMinutesRequired = recipe.GetCraftingTimeMinutesRequired();
		string gearName = recipe.GetProducesGear().gameObject.name;

		string craftAction = "制作 " + recipe.GetRecipeTitle();
		string producesAction = "得到 " + gearName;

		// The action display starts before any counts change, and the counts below are adjusted in
		// this same call once ShowActionUI returns.
		genericActionHandler.ShowActionUI(craftAction, producesAction, craftingTimeMinutesRequired, craftingAudioClip);

		//consume required items
		foreach (RequiredGear item in recipe.GetConsumesGear()) {
			MultipleRemaining gear = item.GetRemaining();
			// Each consumed gear drops by its required amount: 3 held with 2 required leaves 1.
			gear.ReduceRemainingCountBy(item.GetRequiredAmount());
		}

		//produce the item
		MultipleRemaining gearToIncrease = recipe.GetProducesGear();
		// The produced gear grows by amountToProduce, which is 1 unless set otherwise.
		gearToIncrease.IncreaseRemainingCount(recipe.GetAmountToProduce());

		//reset
		ResetRecipe();


		//notify
		Messenger.Broadcast("CraftingCompleted");
	}

	// Use this for initialization
	void Start () {
		// Found by tag, so an object tagged GenericActionHandler with that component must exist
		// when Start runs.
		genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}


	/// <summary>
	/// The selected recipe's GameObject, or null when none is selected.
	/// </summary>
	public GameObject GetSelectedRecipe () {
		if (selectedRecipe == null) {
			return null;
		}
		return selectedRecipe.gameObject;
	}

	public void ResetRecipe () {
		selectedRecipe = null;
		selectedRecipeContainer.SetActive(false);
	}
}
