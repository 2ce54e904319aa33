/*
 * Tracks a per-object count of remaining items or uses, capped at remainingMax. Each
 * count-changing method ends in UpdateParent, which moves the object by whether anything remains,
 * can broadcast a message, and copies the count to a PlayMaker int. Save and load keep the count
 * in PlayerPrefs under a scenario-and-name key.
 */
using UnityEngine;

public class MultipleRemaining : MonoBehaviour {

	public int remainingMax = 9999;
	public int remainingCount;
	public int initialRemainingCountAfterCrafting = 1;
	public int initialRemainingCountAfterRandomStartingGearSelection = 1;
	public int takesSpace;
	public int takesAdditionalSpacePerRemaining;
	public int takesAdditionalSpacePerRemainingThree;
	public int increasesCarryingSpace;
	public bool NotifyAfterLoading = false;
	public bool NotifyAfterParentUpdate = false;
	public bool NotifyAfterIncreaseFromZeroToMore = false;
	public bool notifyAfterUsesLastOne = false;
	public string NotifyAfterLoadingEvent = string.Empty;
	public string NotifyAfterParentUpdateEvent = string.Empty;
	public string NotifyAfterIncreaseFromZeroToMoreEvent = string.Empty;
	public string notifyAfterUsesLastOneEvent = string.Empty;
	public PlayMakerFSM playmakerFSM;

	public Transform parentAfterLastRemainingUsed;
	public Transform parentAfterIncrease;

	/// <summary>
	/// Checks only the flag; callers decide whether the count really rose from zero.
	/// </summary>
	void NotifyIncreasedFromZeroToMore () {
		if (NotifyAfterIncreaseFromZeroToMore) {
			Messenger.Broadcast (NotifyAfterIncreaseFromZeroToMoreEvent);
		}
	}

	void OnEnable () {
		Messenger<int>.AddListener ("LoadGame", OnLoadGame);
		Messenger<int>.AddListener ("SaveGame", OnSaveGame);
		Messenger.AddListener ("StartedNewGame", OnStartedNewGame);
	}
	
	void OnDisable () {
		Messenger<int>.RemoveListener ("LoadGame", OnLoadGame);
		Messenger<int>.RemoveListener ("SaveGame", OnSaveGame);
		Messenger.RemoveListener ("StartedNewGame", OnStartedNewGame);
	}

	void OnStartedNewGame() {
		UpdateParent ();
	}

	void OnLoadGame(int scenario) {
		string gameobjectname = gameObject.name.Replace (" ", "_");
		// Example: scenario 2 and object "Water Bottle" give scenario_2_Water_Bottle. A missing
		// key loads as zero.
		string remainingId = "scenario_" + scenario + "_" + gameobjectname;

		if (PlayerPrefs.HasKey (remainingId)) {
			SetRemainingCountTo (PlayerPrefs.GetInt (remainingId));
		} else {
			SetRemainingCountTo(0);
		}
		if (NotifyAfterLoading) {
			Messenger<int>.Broadcast (NotifyAfterLoadingEvent, GetRemainingCount ());
		}
	}

	void OnSaveGame (int scenario) {
		string gameobjectname = gameObject.name.Replace (" ", "_");
		// Must match the OnLoadGame key, or a saved count won't be found.
		string remainingId = "scenario_" + scenario + "_" + gameobjectname;
		PlayerPrefs.SetInt (remainingId, GetRemainingCount ());
	}

	public int GetInitialRemainingCount() {
		return initialRemainingCountAfterCrafting;	
	}
	
	public int GetInitialRemainingCountAfterRandomStartingGearSelection() {
		return initialRemainingCountAfterRandomStartingGearSelection;	
	}
	
	public int GetRemainingMax() {
		return remainingMax;	
	}

	public int GetTakesTotalSpace()  {
		// Integer division comes after the multiply. Example: takesSpace 2, per-remaining 1,
		// per-three 3, count 5 gives 2 + 5 + 15/3 = 12. A negative total becomes 0.
		int space = takesSpace + (takesAdditionalSpacePerRemaining * GetRemainingCount()) 
			+ (takesAdditionalSpacePerRemainingThree * GetRemainingCount() / 3);

		if (space < 0) {
			space = 0;
		}
		return space;
	}

	public int GetIncreasesCarryingSpaceIfSomethingRemaining() {
		// The carrying bonus applies only while at least one remains.
		if (HasNothingRemaining()) {
			return 0;
		}
		return increasesCarryingSpace;
	}

	public int GetRemainingCount() {
		return remainingCount;
	}

	public bool HasOnlyOneRemaining() {
		if (GetRemainingCount() == 1) {
			return true;
		}
		return false;
	}

	public bool HasRemainingAtLeast(int thisMany) {
		if (GetRemainingCount() >= thisMany) {
			return true;
		}
		return false;
	}

	public bool HasOneOrMoreRemaining() {
		// Tests exact zero, while HasNothingRemaining also treats negatives as empty.
		if (GetRemainingCount () == 0) {
			return false;
		} 
		return true;
	}

	public void IncreaseRemainingCount(int modifier) {
		// Notifies before adding, only for a positive modifier from exactly zero. The result is
		// clamped to 0..remainingMax; for example, max 10, count 8, +5 gives 10.
		if (remainingCount == 0 && modifier > 0) {
			NotifyIncreasedFromZeroToMore ();
		}
		remainingCount += modifier;
		if (remainingCount > remainingMax) {
			remainingCount = remainingMax;
		}
		if (remainingCount < 0) {
			remainingCount = 0;
		}
		UpdateParent ();
	}

	public void SetRemainingCountTo(int value) {
		// Caps only the top, with no lower bound and no zero-to-more notification.
		remainingCount = value;
		if (remainingCount > remainingMax) {
			remainingCount = remainingMax;
		}
		UpdateParent ();
	}

	public bool HasNothingRemaining() {
		if (remainingCount <= 0) {
			return true;
		}
		return false;
	}

	private void UpdateParent () {
		// A null parent field moves the object to the scene root.
		if (remainingCount > 0) {
			transform.parent = parentAfterIncrease;
		} else {
			transform.parent = parentAfterLastRemainingUsed;
		}
		if (NotifyAfterParentUpdate) {
			Messenger.Broadcast (NotifyAfterParentUpdateEvent);
		}
		if (playmakerFSM != null) {
			playmakerFSM.Fsm.GetFsmInt ("remaining").Value = remainingCount;
		}
	}

	public void ReduceRemainingCountBy (int value) {
		// Reads the before-state first so the event fires only on the step to empty. Count 2 minus
		// 5 clamps to 0 and broadcasts; repeating at 0 does not.
		bool hadOneOrMoreRemaining = HasOneOrMoreRemaining ();
		remainingCount -= value;
		if (remainingCount < 0) {
			remainingCount = 0;
		}
		if (hadOneOrMoreRemaining && HasNothingRemaining () && notifyAfterUsesLastOne) {
			Messenger.Broadcast (notifyAfterUsesLastOneEvent);
		}
		UpdateParent ();
	}

	public void ReduceRemainingCountByOne () {
		ReduceRemainingCountBy (1);
	}

	/// <summary>
	/// Like IncreaseRemainingCount, this caps at remainingMax.
	/// </summary>
	public void IncreaseRemainingCountByOne () {
		if (remainingCount == 0) {
			NotifyIncreasedFromZeroToMore ();
		}
		remainingCount += 1;
		if (remainingCount > remainingMax) {
			remainingCount = remainingMax;
		}
		UpdateParent ();
	}

	public void IncreaseRemainingCountToAfterRandomizedStartingGearSelection () {
		// Sets rather than adds the starting count, without the remainingMax cap or notification.
		remainingCount = GetInitialRemainingCountAfterRandomStartingGearSelection ();
		UpdateParent ();
	}

	public void ReduceRemainingCountToZero () {
		remainingCount = 0;
		UpdateParent ();
	}

	public bool ReachedMaxRemaining () {
		// Exact equality works because the increase methods cap at remainingMax.
		if (remainingCount == remainingMax) {
			return true;
		} else {
			return false;
		}
	}
}
