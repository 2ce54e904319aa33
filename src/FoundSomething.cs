/*
 * Holds an encounter's title and description; DealWithTheEncounter adds foundAmount to the found
 * resource.
 */
using UnityEngine;

public class FoundSomething : MonoBehaviour
{
    public MultipleRemaining foundResource;

    public string encounterTitle;
    public string description;

    public int foundAmount = 1;

    public void DealWithTheEncounter()
    {
        foundResource.IncreaseRemainingCount(foundAmount);
    }
}
