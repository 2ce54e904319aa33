using UnityEngine;

/// <summary>
/// Time destroys the item: while its MultipleRemaining holds one or more, the hours go down by one
/// each hour, and at zero the count drops to zero, as meat spoils or a torch burns out. Once the
/// count is zero the starting hours are given back, so the next item lasts its full time.
/// </summary>
[RequireComponent(typeof(MultipleRemaining))]
public class TimeDestroys : MonoBehaviour {

	public int hoursBeforeDestroyed = 24;
	public bool useDecayText;
	public string labelBeforeDestroying = string.Empty;

	private MultipleRemaining remaining;
	private int startingHours;

	void Start () {
		remaining = GetComponent<MultipleRemaining>();
		startingHours = hoursBeforeDestroyed;
	}

	void OnEnable () {
		Messenger.AddListener("HourPassed", OnHourPassed);
	}

	void OnDisable () {
		Messenger.RemoveListener("HourPassed", OnHourPassed);
	}

	void OnHourPassed () {
		if (remaining.HasNothingRemaining()) {
			hoursBeforeDestroyed = startingHours;
			return;
		}
		if (hoursBeforeDestroyed <= 0) {
			return;
		}

		hoursBeforeDestroyed--;
		if (hoursBeforeDestroyed == 0) {
			remaining.ReduceRemainingCountToZero();
			hoursBeforeDestroyed = startingHours;
		}
	}

	public int GetHoursBeforeDestroyed() {
		return hoursBeforeDestroyed;
	}

	public bool GetUseDecayText() {
		return useDecayText;
	}

	public string GetLabelBeforeDestroying() {
		return labelBeforeDestroying;
	}
}
