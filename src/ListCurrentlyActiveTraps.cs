/*
 * Writes the names of trapsInUseContainer's direct children into a Text, separated by commas, or a
 * fixed placeholder when there are none.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListCurrentlyActiveTraps : MonoBehaviour {

    public Transform trapsInUseContainer;
    public Text currentListOfTraps;

    public void UpdateCurrentlyAvailableTrapsUI () {
        string combinedString = string.Empty;
        int count = trapsInUseContainer.childCount;

        if (count == 0) {
            currentListOfTraps.text = "(无)";
            return;
        }
        
        for (int i = 0; i < count; i++) {
            Transform activeTrap = trapsInUseContainer.GetChild(i);

            combinedString = combinedString + activeTrap.name + ", ";
        }

        // Strips the trailing ", ", so children A and B turn "A, B, " into "A, B". With one or
        // more children the string is always longer than 2.
        if (combinedString.Length > 2) {
            combinedString = combinedString.Remove(combinedString.Length -2);
        }
        currentListOfTraps.text = combinedString;
    }
}
