using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class DisplayRemainingHours : MonoBehaviour {

	private MultipleRemaining value;
	public RectTransform barRectCurrentValue;
	public Text currentValueText;

	private int displayValue;

	public float multiplier = 2.0f;
	private int height = 50;

	// Use this for initialization
	void Start () {
		value = GetComponent<MultipleRemaining>();
	}

	// Update is called once per frame
	void Update () {
		
		//displayvalue slowly catches up to remaining count
		if (value.GetRemainingCount() > displayValue) {
			displayValue = displayValue + 1;
		}

		if (value.GetRemainingCount() < displayValue) {
			displayValue = displayValue - 1;
		}

		int currentHours = 0;

		// Zero or less shows nothing, and under 60 shows fixed text.
		if (value.GetRemainingCount() <= 0) {
			currentValueText.text = string.Empty;
		} else if (value.GetRemainingCount() < 60) {
			currentValueText.text = "HOUR OR SO";
		} else {

			// Rounded up to whole hours: 61 minutes shows 2 hours.
			float remainingMinutes = value.GetRemainingCount();
			float result = remainingMinutes / 60.0f;
			
			currentHours = Mathf.CeilToInt(result);
			
			if (currentHours == 1) {
				currentValueText.text = "1 小时";
			}  else {
				currentValueText.text = currentHours.ToString() + " 小时";
			}
		}

		//when bar for how full the thing is:
		barRectCurrentValue.sizeDelta = new Vector2(displayValue * multiplier, height);
	}
}
