/*
 * Each frame, activates showGO once ScenarioScore's recorded game-over reason equals deathReason.
 */
using UnityEngine;

public class ShowPerishReason : MonoBehaviour 
{
public ScenarioScore scenarioScore;

public int deathReason;
public GameObject showGO;

	void Update () 
	{
    if(scenarioScore.GetDeathReason() == deathReason)
    {
      showGO.SetActive(true);
    }
	}
}
