/*
 * Shows a counter on the same GameObject as text, either as a rounded-up percent of its maximum or
 * as the raw number. The shown value eases toward the real count in steps of 100, 10 and 1 per
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class DisplayMultipleRemainingPercentage : MonoBehaviour {

	public Text display;
	private MultipleRemaining remaining;

	private int displayValue;

	public bool showAsPercent = true;

	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}

	// Update is called once per frame
	void Update () {

		//displayvalue slowly catches up to remaining count
		if (displayValue < remaining.GetRemainingCount() - 100) {
			// When the value is far behind, one frame can add 111 in total: from 0 toward 1000 it
			// steps 100, then 10, then 1.
			displayValue = displayValue + 100;
		}
		
		if (displayValue > remaining.GetRemainingCount() + 100) {
			displayValue = displayValue - 100;
		}

		if (displayValue < remaining.GetRemainingCount() - 20) {
			displayValue = displayValue + 10;
		}
		//slow normal
		if (displayValue < remaining.GetRemainingCount()) {
			displayValue = displayValue + 1;
		}
		
		if (displayValue > remaining.GetRemainingCount() + 20) {
			displayValue = displayValue - 10;
		}
		//slow normal
		if (displayValue > remaining.GetRemainingCount()) {
			displayValue = displayValue - 1;
		}

		if (showAsPercent) {
			// The float casts avoid integer division: 37 of 50 gives 74 %, and 1 of 300 rounds up
			// to 1 %.
			float percent = ((float)displayValue / (float)remaining.GetRemainingMax()) * 100.0f;
			display.text = Mathf.CeilToInt(percent).ToString() + " %";
		} else {
			display.text = displayValue.ToString();
		}
	
	}
}
