/*
 * Shows the selected recipe's texts and craft button every frame and performs craft attempts on
 * it. CraftRecipe first rolls a failure for recipes that can fail without energy, then rolls
 * against the recipe's own odds. Success produces the item and uses the natural resource; failure
 * either breaks the required gear or only consumes gear. Each outcome is shown through the
 * GenericActionHandler found in Start. All paths except the early energy failure then check for a
 * depleted resource, and every path broadcasts "CompletedCraftingNewItem".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CraftingRecipeHandler : MonoBehaviour
{
    public CraftingRecipe selectedcraftingRecipe;
    public MultipleRemaining energy;

    public bool staminaCausesDoubleTime;
    public Text recipeTitle;
    public Text recipeDescription;
    public Text timeNeeded;
    public Text requiresOrConsumes;
    public Text youHaveText;

    public GameObject craftButton;
    public GameObject missingIngredients;

    GenericActionHandler genericActionHandler;

    public AudioClip breakRequiredGearAudio;
    public ToggleDifficultySettings difficulty;

    public bool updateTexts = true;

    /// <summary>
    /// Only stores the recipe; the texts pick it up on the next Update.
    /// </summary>
    public void SelectCraftingRecipe(CraftingRecipe craftingRecipe)
    {
        selectedcraftingRecipe = craftingRecipe;
    }

    void OnEnable()
    {
        Messenger.AddListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
    }

    void OnCompletedCraftingNewItem()
    {
                
    }

    void Update()
    {
        UpdateTexts();
    }

    void UpdateTexts()
    {
        if(!updateTexts)
        {
            //do not run because we are toggling this event on a fake day which breaks the numbers and results.
            return;
        }

        // Skipped while the title text is hidden, so the recipe's text methods are not called
        // every frame for a closed panel.
        if (!recipeTitle.isActiveAndEnabled)
        {
            return;
        }

        recipeTitle.text = selectedcraftingRecipe.RecipeTitle;
        recipeDescription.text = selectedcraftingRecipe.RecipeDescription;

        timeNeeded.text = "Time needed: " + selectedcraftingRecipe.GetTimeNeededToCraft().ToString() + " 分钟";
        requiresOrConsumes.text = "Requires: " + selectedcraftingRecipe.GetConsumesItemsText();
        youHaveText.text = "You have: " + selectedcraftingRecipe.GetYouHaveComponentsText();

        // The craft button and the missing-ingredients object are always set to opposite states.
        if (selectedcraftingRecipe.GetCanBeCrafted())
        {
            craftButton.SetActive(true);
            missingIngredients.SetActive(false);
        }
        else
        {
            craftButton.SetActive(false);
            missingIngredients.SetActive(true);
        }
    }

	void Start ()
	{
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();

        // A missing energy reference is logged with this object's name so the object can be found
        // in the scene.
        if (energy == null)
        {
            Debug.LogError(gameObject.name);
        }
	}

    /// <summary>
    /// Sets the recipe and crafts immediately, so no separate selection call is needed.
    /// </summary>
    public void CraftGivenRecipe(CraftingRecipe recipe)
    {
        selectedcraftingRecipe = recipe;
        CraftRecipe();
    }

    /// <summary>
    /// Percent chance of failing with no energy: 50 on tough, 75 on extreme, 25 otherwise; in
    /// ToggleDifficultySettings tough is stored value 2 and extreme is 3.
    /// </summary>
    int GetOddsOfFailingIfNoEnergy()
    {
        if (difficulty.IsToughDifficulty())
        {
            return 50;
        }

        if (difficulty.IsExtremeDifficulty())
        {
            return 75;
        }

        //normal (never appears anymore)
        return 25;
    }

	public void CraftRecipe ()
	{
        int newMinutes = selectedcraftingRecipe.GetTimeNeededToCraft();

        int oddsOfSuccess = selectedcraftingRecipe.GetOdds();

        // Random.Range(1, 100) gives 1..99, so with 50 the failure fires on 1..49, which is 49 of
        // 99 rolls; this check runs before the recipe's own odds.
        if (selectedcraftingRecipe.CanFailIfNoEnergy() && energy.HasNothingRemaining() && UnityEngine.Random.Range(1, 100) < GetOddsOfFailingIfNoEnergy())
        {
            //no energy and recipe can fail if no energy for lack of energy
            genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "I have no ENERGY to get this done right. " + selectedcraftingRecipe.GetCraftActionFailedText(), newMinutes, selectedcraftingRecipe.GetCraftingAudioClip());
            // Gear is consumed here even though nothing is made.
            selectedcraftingRecipe.ReduceConsumesGear();

            Messenger.Broadcast("CompletedCraftingNewItem");

            return;
        }

        // Rolls 1..99, so odds of 99 or more always succeed and odds of 0 never do.
        int craftingAttempt = UnityEngine.Random.Range(1, 100);

        if (craftingAttempt <= oddsOfSuccess)
        {
            genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionDoneSuccessfullyText(), newMinutes, selectedcraftingRecipe.GetCraftingAudioClip());
            selectedcraftingRecipe.ProduceCraftableItem();
            selectedcraftingRecipe.ReduceNaturalResource();

            selectedcraftingRecipe.NotifyEventAfterSuccess();

        }
        else
        {
            //failed...
            if (UnityEngine.Random.Range(0, 100) < selectedcraftingRecipe.oddsOfBreakingRequiredGearOnFailure)
            {
                //couldn't make crafting recipe and the required gear broke too
                genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... " + selectedcraftingRecipe.GetRequiredGearBreaks().gameObject.name.ToLower() + " got ruined and is useless now.", 0, breakRequiredGearAudio);
                // On this path only the breakable gear loses one, ReduceConsumesGear is not
                // called, and the UI is given 0 minutes.
                selectedcraftingRecipe.requiredGearThatMightBreak.ReduceRemainingCountByOne();
            }
            else
            {
                //just didn't make the desired item without breaking the gear
                genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionFailedText(), newMinutes, selectedcraftingRecipe.GetCraftingAudioClip());
                selectedcraftingRecipe.ReduceConsumesGear();
            }
        }

        // Checked after every normal attempt, success or failure, so the depleted marker appears
        // once the resource runs out.
        if (!selectedcraftingRecipe.GetNaturalResourceIsAvailable())
        {
            //show when natural resource is depleted
            selectedcraftingRecipe.showWhenNaturalResourceDepleted.SetActive(true);
        }

        Messenger.Broadcast("CompletedCraftingNewItem");
    }
}
