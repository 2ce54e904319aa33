using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

public class RandomEncounterHandler : MonoBehaviour {

	private MultipleRemaining eventsToOccurToday;
	public Transform randomEventPool;

	public RandomEncounter currentEncounter;

	public string EventListener;

	public MultipleRemaining energy;

	//UI
	public GameObject encounterContainerGO;
	public Text encounterDescription;
	public Text loseResourceText;

	// Use this for initialization
	void Start () {
		eventsToOccurToday = this.GetComponent<MultipleRemaining>();
	}

	/// <summary>
	/// EventListener must be set before enabling, and must stay the same string so OnDisable
	/// removes the same listener.
	/// </summary>
	void OnEnable () {
		Messenger.AddListener("DayBegins", OnDayBegins);
		Messenger.AddListener(EventListener, OnEventOccurred); //for example "DidHunt"
	}
	
	void OnDisable () {
		Messenger.RemoveListener("DayBegins", OnDayBegins);
		Messenger.RemoveListener(EventListener, OnEventOccurred);
	}

	/// <summary>
	/// Resets the daily budget, so at most one encounter happens per day.
	/// </summary>
	void OnDayBegins () {
		eventsToOccurToday.SetRemainingCountTo(1);
	}

	/// <summary>
	/// The event can arrive before Start has cached the counter.
	/// </summary>
	void OnEventOccurred () {
		if (eventsToOccurToday == null) {
			eventsToOccurToday = this.GetComponent<MultipleRemaining>();
		}
	
		DealWithTheEvent();
	}

	void SelectRandomEncounter () {
		int childCount = randomEventPool.childCount;
		// An empty pool leaves currentEncounter unchanged. DealWithTheEvent clears it after each
		// use, so it stays null here.
		if (childCount == 0) {return;}

		int randomIndex = Random.Range(0, childCount);
		Transform selected = randomEventPool.GetChild(randomIndex);

		currentEncounter = selected.gameObject.GetComponent<RandomEncounter>();
	}

	bool RollToSeeIfRandomEncounterHappens () {
		//if no more events should occur today return false
		if (eventsToOccurToday.HasNothingRemaining()) {
			return false;
		}

		// Lower energy raises the odds. Max 100 and count 30: rolls 31-99 trigger, 69 in 100. At
		// full energy it never triggers, since the roll tops out at max minus 1.
		if (Random.Range(0, energy.GetRemainingMax()) > energy.GetRemainingCount() ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The daily budget is spent only once an encounter is actually shown and applied. Failed rolls
	/// and empty or nothing-to-lose picks cost nothing.
	/// </summary>
	void DealWithTheEvent() {

		if (RollToSeeIfRandomEncounterHappens() == false) {
			return;
		}

		SelectRandomEncounter();

		if (currentEncounter == null) {
			return;
		}

		//do we have something to lose with this encounter?
		if (currentEncounter.CanHappen() == false) {
			return;
		}

		encounterContainerGO.SetActive(true);
		encounterDescription.text = currentEncounter.description;
		// The resource's GameObject name is the text the player sees.
		loseResourceText.text = "失去 " + currentEncounter.resourceToLose.gameObject.name;

		//modify resources based on encounter and such
		currentEncounter.DealWithTheEncounter();

		//reduce available amount of encounters today by one
		eventsToOccurToday.ReduceRemainingCountByOne();

		//reset current random event
		currentEncounter = null;
		
	}
}
