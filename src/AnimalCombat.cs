/*
 * Holds per-animal combat odds. When an animal approaches, as triggered by AnimalApproaches, it
 * shows a prepared GameObject.
 */
using UnityEngine;

public class AnimalCombat : MonoBehaviour {
	
	public GameObject showWhenAnimalApproachesGO;

	[Tooltip("Kill odds between 0 and 100.")]
	public int WoodenSpearKillOdds;
	public int RifleKillOdds;
	public int HumanInjuryOdds;

	public void HandleAnimalApproaches() {
			showWhenAnimalApproachesGO.SetActive(true);
		
	}


}
