using UnityEngine;

/// <summary>
/// Time destroys the item: while its MultipleRemaining holds one or more, the hours go down by one
/// each hour, and at zero the count drops to zero, as meat spoils or a torch burns out.
/// </summary>
[RequireComponent(typeof(MultipleRemaining))]
public class TimeDestroys : MonoBehaviour {

	public int hoursBeforeDestroyed = 24;
	public bool useDecayText;
	public string labelBeforeDestroying = string.Empty;

	private MultipleRemaining remaining;

	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}

	void OnEnable () {
		Messenger.AddListener("HourPassed", OnHourPassed);
	}

	void OnDisable () {
		Messenger.RemoveListener("HourPassed", OnHourPassed);
	}

	void OnHourPassed () {
		if (remaining.HasNothingRemaining() || hoursBeforeDestroyed <= 0) {
			return;
		}

		hoursBeforeDestroyed--;
		if (hoursBeforeDestroyed == 0) {
			remaining.ReduceRemainingCountToZero();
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
