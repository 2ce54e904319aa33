/*
 * Fills a Text with the consumed-gear texts of the recipe selected in the RecipeHandler, joined by
 * commas. It refreshes while enabled whenever CraftingCompleted is broadcast, or when
 * UpdateTrapResourcesText is called.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows what the selected recipe consumes; needs a RecipeHandler on the same GameObject.
/// </summary>
public class ListTrapMakingResources : MonoBehaviour {
    public GameObject trapResourcesText;

    RecipeHandler trapHandler;
    public Text trapresourcesText;

    void Start () {
        trapHandler = gameObject.GetComponent<RecipeHandler>();
    }

    public void UpdateTrapResourcesText () {
        trapresourcesText.text = GetRequiredText();
    }

    void OnEnable () {
        Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
    }

    void OnDisable () {
        Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
    }

    void OnCraftingCompleted () {
        UpdateTrapResourcesText();
    }
    

    /// <summary>
    /// With no selected recipe this returns "(not enough)"; otherwise the selected object must
    /// carry a Craftable. Each RequiredGear text gets ", " appended and the last two characters are
    /// removed, so texts X and Y give "X, Y" and an empty array gives an empty string.
    /// </summary>
    string GetRequiredText () {
        GameObject selectedRecipe = trapHandler.GetSelectedRecipe();
        if (selectedRecipe == null) {
            return "(not enough)";
        }
        Craftable craftable = selectedRecipe.GetComponent<Craftable>();
        RequiredGear[] consumesGearArray = craftable.GetConsumesGear();

        string constructedString = string.Empty;

        foreach (RequiredGear reqGear in consumesGearArray) {
            constructedString = constructedString + reqGear.GetConsumesText() + ", ";
        }
        if (constructedString.Length > 2) {
            constructedString = constructedString.Remove(constructedString.Length -2);
        }
        return constructedString;
    }
    
}
