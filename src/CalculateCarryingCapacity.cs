/*
 * Works out how much the player may carry and how much they are carrying, then draws the result as
 * a bar and a "used / allowed" label. The allowance is a base value plus bonuses from gear,
 * stamina and energy. The load is the sum of the space taken by every child item under each
 * inventory transform. The display is rebuilt whenever a page-turn, item-removal or crafting
 * message arrives, or when the travel screen opens. WalkHandler asks GetIsCarryingTooMuch before
 * walking.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateCarryingCapacity : MonoBehaviour {

	public Text carryingCapacityText;
	public RectTransform carryingCapacityProgress;
	public int initialAllowedTotalWeight = 5;

	int allowedTotalWeight;
	public MultipleRemaining stamina;
	public MultipleRemaining energy;
	public Transform[] inventories;
	public MultipleRemaining[] gearThatIncreasesCarrySpace;

	void OnEnable () {
		Messenger.AddListener("InventoryPageTurned", OnInventoryPageTurned);
		Messenger.AddListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
	}

	void OnDisable () {
		Messenger.RemoveListener("InventoryPageTurned", OnInventoryPageTurned);
		Messenger.RemoveListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
	}

	public void OpenTravelScreen() {
		UpdateCarryingCapacity();
	}

	void OnCraftingCompleted() {
		UpdateCarryingCapacity();
	}

	void OnInventoryPageTurned() {
		UpdateCarryingCapacity();
	}

	void OnGotRidOfSomeItems() {
		UpdateCarryingCapacity();
	}

	/// <summary>
	/// Compares against the allowance stored by the last CalculateMaximumCarryingCapacity run
	/// (Start or UpdateCarryingCapacity), so stamina or energy changes since then are not reflected
	/// until the display next updates.
	/// </summary>
	public bool GetIsCarryingTooMuch() {
		int totalWeight = 0;
		foreach(Transform inventory in inventories) {
			totalWeight += CalculateInventorySpaceTaken(inventory);
		}
		if(totalWeight > allowedTotalWeight) {
			return true;
		}
		return false;
	}

	void Start () {
		CalculateMaximumCarryingCapacity();
	}

	void CalculateMaximumCarryingCapacity() {
		// Resets to the base first, so repeated recalculations do not stack bonuses.
		allowedTotalWeight = initialAllowedTotalWeight;
		foreach(MultipleRemaining multipleRemaining in gearThatIncreasesCarrySpace) {
			allowedTotalWeight += multipleRemaining.GetIncreasesCarryingSpaceIfSomethingRemaining();
		}
		AddStaminaModifier();
		AddEnergyModifier();
	}

	void AddStaminaModifier() {
		// Tiers go from highest to lowest, so only one bonus applies: stamina 31 gives +4, stamina
		// 6 gives +1, and stamina 5 or less gives nothing.
		if(stamina.GetRemainingCount() > 30) {
			allowedTotalWeight += 4;
		} else if (stamina.GetRemainingCount() > 20) {
			allowedTotalWeight += 3;
		} else if (stamina.GetRemainingCount() > 10) {
			allowedTotalWeight += 2;
		} else if (stamina.GetRemainingCount() > 5) {
			allowedTotalWeight += 1;
		}
	}

	void AddEnergyModifier() {
		// Energy 2500 fails the first test and passes the second, so it adds +2.
		if(energy.GetRemainingCount() > 3000) {
			allowedTotalWeight += 3;
		} else if (energy.GetRemainingCount() > 2000) {
			allowedTotalWeight += 2;
		} else if (energy.GetRemainingCount() > 1000) {
			allowedTotalWeight += 1;
		}
	}

	void UpdateCarryingCapacity() {
		CalculateMaximumCarryingCapacity();
		int totalWeight = 0;
		foreach(Transform inventory in inventories) {
			totalWeight += CalculateInventorySpaceTaken(inventory);
		}

		// The bar is 4 units per percent: 6 of 12 gives 0.5, which is 50, which is 200 wide.
		// Anything over capacity is capped at 400, the full bar.
		float p = (float)totalWeight / (float)allowedTotalWeight;
		p = p * 100f;
		int sizeDelta = Mathf.FloorToInt(p * 4);
		if(sizeDelta>400){
			sizeDelta = 400;
		}
		carryingCapacityProgress.sizeDelta = new Vector2(sizeDelta, 60f);
		carryingCapacityText.text = totalWeight + " / " + allowedTotalWeight;
	}

	/// <summary>
	/// Each direct child is one item and must carry a MultipleRemaining; its total space, not its
	/// count, is what is summed.
	/// </summary>
	int CalculateInventorySpaceTaken(Transform transform) {
		int total = 0;
		for(int i=0;i<transform.childCount;i++) {
			Transform child = transform.GetChild(i);
			MultipleRemaining childMultipleRemaining = child.gameObject.GetComponent<MultipleRemaining>();
			total += childMultipleRemaining.GetTakesTotalSpace();
		}
		return total;
	}
}
