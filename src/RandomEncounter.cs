/*
 * One possible encounter, which can happen only while its resource has at least one left. Dealing
 * with it uses one from its own counter and loseAmount from that resource.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class RandomEncounter : MonoBehaviour {

	private MultipleRemaining remaining;
	public MultipleRemaining resourceToLose;
	public int loseAmount = 1;

	public string encounterTitle;
	public string description;

	// Use this for initialization
	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	public bool CanHappen() {
		if (resourceToLose.HasOneOrMoreRemaining()) {
			return true;
		}
		return false;
	}

	public void DealWithTheEncounter() {
		remaining.ReduceRemainingCountByOne();
		// loseAmount defaults to 1 but can be set higher for harsher encounters.
		resourceToLose.ReduceRemainingCountBy(loseAmount);
	}

}
