/*
 * Resolves one hunt attempt for the animal on this GameObject. BeginHunt deducts energy and then
 * rolls dice in sequence. If no animals are left, the hunt fails. Otherwise a find roll comes
 * first; a found animal may wound the player, or else an energy check and a kill roll decide
 * between escape and a kill. A kill grants gear and removes one animal. Each outcome is shown by
 * activating one of four GameObjects. CanAnimalBeHunted gates the attempt on the track count,
 * which Start takes from ProduceAnimalTrack on the same GameObject.
 */
using UnityEngine;

public class HuntAnimal : MonoBehaviour {

	/// <summary>
	/// Set in Start from ProduceAnimalTrack. Only CanAnimalBeHunted reads it.
	/// </summary>
	MultipleRemaining animalTrack;
	/// <summary>
	/// The MultipleRemaining on this GameObject. It counts the animals left to hunt and drops by
	/// one on each kill.
	/// </summary>
	MultipleRemaining animalsRemaining;

	public int oddsOfFindingAnimal;
	public int oddsOfKillingAnimalAfterFinding = 50;

	public int oddsOfAnimalAttackingAndInjuringPlayer;

	public MultipleRemaining produceWound;
	public MultipleRemaining energy;

	public GameObject foundAnimalAndSucceededToKillItGO;
	public GameObject foundAnimalButAnimalEscapesGO;
	public GameObject foundAnimalButAnimalWoundsYouGO;
	public GameObject failedHuntGO;


	// Items
	public MultipleRemaining produceGear;
	public int reduceEnergyBy;

	// Use this for initialization
	void Start () {
		animalsRemaining = GetComponent<MultipleRemaining>();
		ProduceAnimalTrack produceTrack = GetComponent<ProduceAnimalTrack>();
		animalTrack = produceTrack.GetAnimalTrack();
	}

	void ProduceWound() {
		produceWound.IncreaseRemainingCountByOne();
	}

	void ProduceItems() {
		if (produceGear != null) {
			produceGear.IncreaseRemainingCountByOne();
		}
	}

	void ConsumeEnergy() {
		energy.ReduceRemainingCountBy(reduceEnergyBy);
	}

	bool CheckIfHasEnergyToHunt() {
		if (energy.HasNothingRemaining()) {
			// Random.Range(1,100) with ints yields 1 to 99, so with no energy left the hunt still
			// goes on for 49 of the 99 rolls.
			int energyDice = Random.Range(1,100);

			if (energyDice < 50) {
				return true;
			}
		
			return false;
		}
		return true;
	}

	bool CheckIfKillsAnimal() {
		// With the default odds of 50, the dice (1 to 99) succeeds on 1 to 49, which is 49 of 99
		// rolls. Odds of 100 always succeed, and odds of 1 or less never do.
		int killAnimalDice = Random.Range(1,100);
		
		if (killAnimalDice < oddsOfKillingAnimalAfterFinding) {
			return true;
		}

		return false;
	}

	bool CheckIfAnimalAttacksAndInjuresPlayer() {
		int attackPlayerDice = Random.Range(1,100);
		
		if (attackPlayerDice < oddsOfAnimalAttackingAndInjuringPlayer) {
			return true;
		}
		
		return false;
	}

	void ReduceAnimalAmount() {
		animalsRemaining.ReduceRemainingCountByOne();
	}

	void RollDiceAndSeeHowHuntingGoes() {
		// With no animals left, the hunt fails before any dice is rolled.
		if (animalsRemaining.HasNothingRemaining()) {
			failedHuntGO.SetActive(true);
			return;
		}

		// The find roll uses the same 1-to-99 range. For example, oddsOfFindingAnimal 30 succeeds
		// on 29 of 99 rolls.
		int huntDice = Random.Range(1,100);

		if (huntDice < oddsOfFindingAnimal) {

			// Animal ATTACKS and gives you injury
			if (CheckIfAnimalAttacksAndInjuresPlayer()) {

				foundAnimalButAnimalWoundsYouGO.SetActive(true);
				ProduceWound();
			} else {
				// You succeeded to hunt and kill the animal
				// However check if you have enough energy..
				if (CheckIfHasEnergyToHunt() == false) {
					foundAnimalButAnimalEscapesGO.SetActive(true);
					return;
				}

				if (CheckIfKillsAnimal()) {
					foundAnimalAndSucceededToKillItGO.SetActive(true);
					ProduceItems();
					// Only a kill reduces the animal count. Escapes, wounds and misses leave it
					// unchanged.
					ReduceAnimalAmount();
				} else {
					// Lose chance of killing animal
					foundAnimalButAnimalEscapesGO.SetActive(true);
				}
			}
		} else {
			failedHuntGO.SetActive(true);
		}
	}

	public void BeginHunt() {

		// Energy is deducted before the rolls, so CheckIfHasEnergyToHunt sees the reduced value. A
		// hunt that leaves nothing remaining then faces the 49-of-99 energy roll.
		energy.ReduceRemainingCountBy(reduceEnergyBy);
		RollDiceAndSeeHowHuntingGoes();
	}

	public bool CanAnimalBeHunted() {
		// Hunting is allowed only while the track count is above zero.
		if (animalTrack.HasOneOrMoreRemaining()) {
			return true;
		}

		return false;
	}
}
