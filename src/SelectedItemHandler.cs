/*
 * Shows the details of the selected item and carries out its actions: eat, drink, cook,
 * disassemble or throw away. SelectGear caches the item's capability components and turns the
 * action buttons on or off, so the actions rely on SelectGear having run for the current item.
 * Each action uses up one unit and then broadcasts messages that the inventory list and the
 * carrying-capacity display listen for. When the last unit goes, GotRidOfGear carries the item's
 * instance ID so the inventory can take it out of the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedItemHandler : MonoBehaviour {

	public GameObject selectedGear;

	[Header("[Selected item container]")]
	public GameObject selectedGearContainerUI;
	
	[Header("[Currently selected gear UI]")]
	public Text labelUI;
	public Text weightUI;
	public Text remainingUI;
	public Text nameUI;
	public Text descriptionUI;
	public GameObject craftingRequiresContainer;
	public Image icon;

	[Header("[Actions]")]
	public GameObject eatActionGO;
	public GameObject drinkActionGO;
	public GameObject cookActionGO;
	public GameObject throwAwayActionGO;
	public GameObject disassembleActionGO;
	public Text disassembleActionText;
	public Text disassembleProducesItemsText;
	public Text disassembleProducesText;

	[Header("[Selected item cache]")]
	public MultipleRemaining selectedGearMultipleRemaining;
	public CanBeEaten selectedGearCanBeEaten;
	public CanBeDrink selectedGearCanBeDrink;
	public CanBeDisassembled selectedGearCanBeDisassembled;
	public CanBeCooked selectedGearCanBeCooked;

	private ToggleVibrateSettings vibrateHandler;

	/// <summary>
	/// When this has nothing remaining, the cook button stays hidden whatever the item supports.
	/// </summary>
	public MultipleRemaining campfire;

	AudioSource audiosource;

	// Use this for initialization
	void Start () {
		// Needs an object tagged VibrateHandler in the scene at Start.
		vibrateHandler = GameObject.FindWithTag("VibrateHandler").GetComponent<ToggleVibrateSettings>();
	}

	void UpdateCanBeCookedActionButton() {
		// The campfire check runs first, so an item that can be cooked still shows no cook button
		// without a fire.
		if(campfire.HasNothingRemaining()) {
			cookActionGO.SetActive(false);
			return;
		}
		if(selectedGearCanBeCooked == null) {
			cookActionGO.SetActive(false);
		} else {
			cookActionGO.SetActive(true);
		}
	}

	public void EatSelectedGear() {

		if(selectedGear == null){
			return;
		}

		// Uses the AudioSource on the food's own object, not the cached source of this handler.
		AudioSource audiosource = selectedGearCanBeEaten.GetComponent<AudioSource>();
		audiosource.clip = selectedGearCanBeEaten.eatingClip;
		audiosource.Play();
		Messenger<int>.Broadcast("AteSomething",selectedGearCanBeEaten.GetReceiveCalories());
		int thirstReduction = selectedGearCanBeEaten.GetReduceThirstBy();
		if(thirstReduction > 0) {
			Messenger<int>.Broadcast("ConsumedSomethingThatReducesThirst", thirstReduction);
		}

		Parasites p = selectedGear.GetComponent<Parasites>();
		// The parasite roll happens only when the item has a Parasites component.
		if(p != null && p.RollContainsParasites()) {
			Messenger.Broadcast("AteSpoiledFood");
			vibrateHandler.DoVibrate();
		}

		// The unit is used up before GotRidOfSomeItems, so the list and the weight display refresh
		// with the new count; selectedGear may be null after this call.
		ReduceSelectedGearRemainingCount();
		Messenger.Broadcast("GotRidOfSomeItems");
	}

	public void DrinkSelectedGear() {

		if(selectedGear == null){
			return;
		}

		AudioSource audiosource = selectedGearCanBeDrink.GetComponent<AudioSource>();
		audiosource.clip = selectedGearCanBeDrink.drinkingClip;
		audiosource.Play();

		Parasites p = selectedGear.GetComponent<Parasites>();
		// Water whose roll comes out clean hydrates as safe water does.
		if(p != null && p.RollContainsParasites()) {
			Messenger.Broadcast("DrinkingSpoiledWater");
			vibrateHandler.DoVibrate();
		} else {
			// Hydration above 0 sends a thirst reduction; otherwise the drink's calories are sent
			// as a safe liquid.
			int thirstReduction = selectedGearCanBeDrink.GetCustomHydrationValue();
			if(thirstReduction > 0) {
				Messenger<int>.Broadcast("ConsumedSomethingThatReducesThirst", thirstReduction);
			} else {
				Messenger<int>.Broadcast("DrinkingSafeLiquid",selectedGearCanBeDrink.GetReceiveCalories());
			}
		}

		ReduceSelectedGearRemainingCount ();
		// Something produced by drinking is added after the drink's unit is used up.
		MultipleRemaining produceAfterDrinking = selectedGearCanBeDrink.GetProduceAfterDrinkingCompleted();
		if(produceAfterDrinking != null){
			produceAfterDrinking.IncreaseRemainingCountByOne();
		}

		Messenger.Broadcast("GotRidOfSomeItems");
	}

	/// <summary>
	/// The instance ID is read from selectedGear and broadcast before it is cleared, because it
	/// cannot be read afterwards. When units remain, only the remaining and space labels are
	/// refreshed.
	/// </summary>
	void ReduceSelectedGearRemainingCount() {
		selectedGearMultipleRemaining.ReduceRemainingCountByOne();
		if(selectedGearMultipleRemaining.HasNothingRemaining()) {
			Messenger<int>.Broadcast("GotRidOfGear", selectedGear.GetInstanceID());
			selectedGear = null;
			HideSelectedGear();
		} else {
			remainingUI.text = selectedGearMultipleRemaining.GetRemainingCount() + " 剩余";
			int weight = selectedGearMultipleRemaining.GetTakesTotalSpace();
			weightUI.text = "占用空间：" + weight.ToString() + " ";
		}
	}

	/// <summary>
	/// Needs selectedGear and selectedGearCanBeCooked to be set. The produced objects are moved
	/// under the same parent as the cooked item and gain one unit each; they are reparented, not
	/// instantiated.
	/// </summary>
	public void CookSelectedGear() {

		if(audiosource == null){
			audiosource = GetComponent<AudioSource>();
		}
		audiosource.clip = selectedGearCanBeCooked.GetCookingClip();
		audiosource.Play();

		GameObject[] producesPrefabs = selectedGearCanBeCooked.GetProducesPrefabs();
		foreach(GameObject go in producesPrefabs) {
			// Reparenting reads selectedGear before ReduceSelectedGearRemainingCount, which may
			// set it to null.
			go.transform.parent = selectedGear.transform.parent;
			MultipleRemaining newMultiple = go.GetComponent<MultipleRemaining>();
			newMultiple.IncreaseRemainingCountByOne ();
		}
		ReduceSelectedGearRemainingCount();
		Messenger.Broadcast("CookSomething");
		// Selects the first produced object, so the produce list must hold at least one.
		SelectGear(producesPrefabs[0]);
		Messenger.Broadcast("ProducedNewItems");
	}

	public void DisassembleSelectedGear() {
		// Follows the same order as cooking but plays no sound and sends no cooking message.
		GameObject[] producesPrefabs = selectedGearCanBeDisassembled.GetProducesPrefabs();
		foreach(GameObject go in producesPrefabs) {
			
			go.transform.parent = selectedGear.transform.parent;
			
			MultipleRemaining newMultiple = go.GetComponent<MultipleRemaining>();
			newMultiple.IncreaseRemainingCountByOne ();
			
		}
		ReduceSelectedGearRemainingCount();
		SelectGear(producesPrefabs[0]);
		Messenger.Broadcast("ProducedNewItems");
	}

	/// <summary>
	/// Removes one unit, not the whole stack.
	/// </summary>
	public void ThrowAwaySelectedGear() {
		ReduceSelectedGearRemainingCount();
		Messenger.Broadcast("GotRidOfSomeItems");
	}

	public void ShowSelectedGear() {
		if(selectedGear!=null){
			selectedGearContainerUI.gameObject.SetActive(true);
			CanBeDisassembled c = selectedGear.GetComponent<CanBeDisassembled>();
			if(c) {
				disassembleProducesText.text = c.GetDisassembleVerb() + " 得到：";
				disassembleProducesItemsText.text = c.GetProducesItemsText();
			} else {
				disassembleProducesItemsText.text = string.Empty;
				disassembleProducesText.text = string.Empty;
			}
		} else {
			selectedGearContainerUI.gameObject.SetActive(false);
		}
	}

	public void HideSelectedGear() {
		selectedGearContainerUI.gameObject.SetActive(false);
	}

	/// <summary>
	/// Skips when there is no clip, and does not cut off a clip already playing on this source,
	/// such as a cooking sound.
	/// </summary>
	void PlaySelectGearAudioClip(AudioClip selectclip){
		if(selectclip == null){
			return;
		}
		if(audiosource == null){
			audiosource = GetComponent<AudioSource>();
		}
		if(audiosource.isPlaying){
			return;
		}
		audiosource.clip = selectclip;
		audiosource.Play();
	}

	public void SelectGear(GameObject go) {
		selectedGear = go;
		ShowSelectedGear();
		labelUI.text = string.Empty;

		selectedGearCanBeEaten = go.GetComponent<CanBeEaten>();
		if(selectedGearCanBeEaten == null) {
			eatActionGO.SetActive(false);
		} else {
			eatActionGO.SetActive(true);
		}

		selectedGearCanBeDrink = go.GetComponent<CanBeDrink>();
		if(selectedGearCanBeDrink == null) {
			drinkActionGO.SetActive(false);
		} else {
			drinkActionGO.SetActive(true);
		}

		selectedGearCanBeCooked = go.GetComponent<CanBeCooked>();
		UpdateCanBeCookedActionButton();

		selectedGearCanBeDisassembled = go.GetComponent<CanBeDisassembled>();
		if(selectedGearCanBeDisassembled != null) {
			disassembleActionGO.SetActive(true);
			disassembleActionText.text = selectedGearCanBeDisassembled.GetDisassembleVerb();
		} else {
			disassembleActionGO.SetActive(false);
		}

		NameAndInformation n = go.GetComponent<NameAndInformation>();
		if(n!=null) {
			nameUI.text = n.GetTitle();
			string caloriesInformation = string.Empty;
			if(selectedGearCanBeEaten != null) {
				// Calories from eating win over calories from drinking when an item has both.
				caloriesInformation = " 卡路里：" + selectedGearCanBeEaten.GetReceiveCalories();
			} else if(selectedGearCanBeDrink != null) {
				caloriesInformation = " 卡路里：" + selectedGearCanBeDrink.GetReceiveCalories();
			}
			descriptionUI.text = n.GetDescription() + caloriesInformation;
			PlaySelectGearAudioClip(n.GetSelectedAudioClip());
			throwAwayActionGO.SetActive(n.canBeThrownAway);
		}
		remainingUI.text = string.Empty;
		// Every selectable item must have MultipleRemaining, or the lines below fail.
		selectedGearMultipleRemaining = go.GetComponent<MultipleRemaining>();
		int weight = selectedGearMultipleRemaining.GetTakesTotalSpace();
		weightUI.text = "占用空间：" + weight.ToString() + " ";
		remainingUI.text = selectedGearMultipleRemaining.GetRemainingCount() + " 剩余";

		// The remaining label is overwritten step by step: a durability text replaces the count,
		// and a TimeDestroys text replaces both.
		Durability durability = go.GetComponent<Durability>();
		if(durability) {
			remainingUI.text = durability.GetDurability() + " USES REMAINING";
		}

		TimeDestroys timeDestroys = go.GetComponent<TimeDestroys>();
		if(timeDestroys) {
			int destroyHours = timeDestroys.GetHoursBeforeDestroyed();
			if(timeDestroys.GetUseDecayText()) {
				remainingUI.text = "战利品" + destroyHours + " 小时";
			} else {
				// Zero hours left shows the under-one-hour text.
				if(destroyHours >= 1) {
					remainingUI.text = "燃烧 " + destroyHours + " 小时";
				} else {
					remainingUI.text = "燃烧时间剩余不足一小时";
				}
			}

			labelUI.text = timeDestroys.GetLabelBeforeDestroying ();
		} 
	}
}
