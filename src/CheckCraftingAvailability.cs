/*
 * Colours a text every frame by whether the assigned recipe can be crafted right now, re-running
 * the recipe's gear checks on each Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckCraftingAvailability : MonoBehaviour {

    public Text displaytext;

    public CraftingRecipe craftingRecipe;

    public Color craftingAvailableColor;
    public Color craftingNotAvailableColor;

    // Update is called once per frame
    void Update () {

        if ( craftingRecipe.GetCanBeCrafted() )
            displaytext.color = craftingAvailableColor;
        else
            displaytext.color = craftingNotAvailableColor;
    }
}
