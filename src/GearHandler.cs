/*
 * Shows the items of the current list container, gear or food, four per page in the slot objects,
 * and passes a picked slot's item to SelectedItemHandler. Items that are used up are moved out of
 * the container into one of two pools, which removes them from the list. Every repopulate
 * broadcasts InventoryPageTurned, so the carrying-capacity display refreshes whenever the page
 * changes or the list changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearHandler : MonoBehaviour {

	public int inventoryStartIndex;
	public GameObject[] gearSlots;

	[Header("[Gear, food]")]
	public Transform listGearContainer;
	public Transform listFoodContainer;
	public GameObject gearIcon;
	public GameObject foodIcon;
	public Text inventoryTitleUI;

	[Header("[Other]")]
	public Transform currentGearContainer;
	public SelectedItemHandler selectedItemHandler;
	public Transform gearObjectPool;
	public Transform allCraftingRecipesPool;

	/// <summary>
	/// Zero-based page; page n shows children n*4 through n*4+3 of the current container.
	/// </summary>
	public int currentPageIndex = 0;


	void OnEnable () {
		Messenger<int>.AddListener("AteSomething", OnAteSomething);
		Messenger<int>.AddListener("GotRidOfGear", OnGotRidOfGear);
		Messenger.AddListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.AddListener("ProducedNewItems",OnProducedNewItems);
	}

	void OnDisable () {
		Messenger<int>.RemoveListener("AteSomething", OnAteSomething);
		Messenger<int>.RemoveListener("GotRidOfGear", OnGotRidOfGear);
		Messenger.RemoveListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.RemoveListener("ProducedNewItems",OnProducedNewItems);
	}

	void OnAteSomething(int receiveCalories) {

	}
	
	void OnGotRidOfSomeItems() {
		populateGearContainer();
	}

	void OnProducedNewItems() {
		populateGearContainer();
	}

	/// <summary>
	/// Repopulates only when the item was found in the container currently shown.
	/// </summary>
	void OnGotRidOfGear(int instanceId) {
		if(RemoveGearById(instanceId)) {
			populateGearContainer();
		}
	}

	/// <summary>
	/// Reparenting is what removes the item: it leaves currentGearContainer, so childCount drops.
	/// Craftable items go back to the recipe pool and all others to the gear pool. Only the first
	/// match is moved.
	/// </summary>
	bool RemoveGearById(int instanceId) {
		for (int i=0; i<currentGearContainer.childCount; i++) {
			Transform child = currentGearContainer.GetChild(i);
			if(child.gameObject.GetInstanceID() == instanceId) {	
				Craftable isCraftable = child.gameObject.GetComponent<Craftable>();
				if(isCraftable) {
					child.gameObject.transform.parent = allCraftingRecipesPool;
				} else {
					child.gameObject.transform.parent = gearObjectPool;
				}
				return true;
			}
		}
		return false;
	}

	void Start () {

	}

	public void SelectGearInSlot(int slotIndex) {
		// Slot 2 on page 1 maps to child index 6.
		int totalIndex = slotIndex + (currentPageIndex*4);
		Transform t = currentGearContainer.GetChild(totalIndex);
		selectedItemHandler.SelectGear(t.gameObject);
	}

	public void ShowInventory() {
		inventoryTitleUI.text = "背包";
		foodIcon.SetActive(false);
		gearIcon.SetActive(true);
		// The page is reset before repopulating, and the panel is hidden before SelectFirst, which
		// shows it again through SelectGear only when the list is not empty.
		currentPageIndex = 0;
		SetCurrentGearContainer(listGearContainer);
		populateGearContainer();
		selectedItemHandler.HideSelectedGear();
		SelectFirst();
	}

	public void ShowFoodInventory() {
		inventoryTitleUI.text = "Food";
		foodIcon.SetActive(true);
		gearIcon.SetActive(false);
		currentPageIndex = 0;
		SetCurrentGearContainer(listFoodContainer);
		populateGearContainer ();
		selectedItemHandler.HideSelectedGear();
		SelectFirst();
	}

	void SelectFirst() {
		if(currentGearContainer.childCount > 0) {
			SelectGearInSlot(0);
		}
	}

	void ResetGearSlots() {
		for(int i=0;i<gearSlots.Length;i++) {
			gearSlots[i].SetActive(false);
		}
	}

	void SetCurrentGearContainer(Transform gearContainer) {
		currentGearContainer = gearContainer;
	}

	int CalculateTotalSpaceTakenByGear() {
		int total = 0;



		return total;
	}

	void populateGearContainer() {

		// Pulls the page back when removals shrink the list: with 5 items on page 1, removing one
		// leaves 4 items in 1 page, so the page index goes back to 0.
		if(currentPageIndex >= GetTotalAmountOfPages()) {
			currentPageIndex = 0;
		}

		ResetGearSlots();

		for(int i=0;i<4;i++) {
			int totalIndex = i + (currentPageIndex*4);
			if (totalIndex < currentGearContainer.childCount) {
				Transform child = currentGearContainer.GetChild(totalIndex);
				int slotIndex = i;
				NameAndInformation n = child.gameObject.GetComponent<NameAndInformation>();
				// Items past the number of slot objects are not shown.
				if(slotIndex < gearSlots.Length) {
					gearSlots[slotIndex].SetActive(true);
					MultipleRemaining takingSpace = child.gameObject.GetComponent<MultipleRemaining>();
					// Each shown child must have NameAndInformation and MultipleRemaining. The
					// slot gets the remaining count through SendMessage, so the slot object needs
					// matching methods.
					gearSlots[slotIndex].SendMessage("SetGearName", n.GetTitle());
					gearSlots[slotIndex].SendMessage("SetTakesSpace", takingSpace.GetRemainingCount());
				}
			}
		}
		Messenger.Broadcast("InventoryPageTurned");
	}

	int GetTotalAmountOfPages() {
		// 9 children gives 2.25, rounded up to 3 pages; an empty container gives 0 pages.
		return Mathf.CeilToInt(currentGearContainer.childCount / 4f);
	}

	public void TurnPreviousInventoryPage() {
		currentPageIndex--;
		if(currentPageIndex < 0) {
			// Going back from page 0 wraps to the last page; Max keeps the index at 0 when the
			// container is empty.
			currentPageIndex = Mathf.Max(GetTotalAmountOfPages() - 1, 0);
		}
		populateGearContainer();
	}

	public void TurnNextInventoryPage() {
		currentPageIndex++;
		// Going forward past the last page wraps to the first.
		if(currentPageIndex >= GetTotalAmountOfPages()) {
			currentPageIndex = 0;
		}
		populateGearContainer();
	}
}
