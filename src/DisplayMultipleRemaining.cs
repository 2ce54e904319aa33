/*
 * Draws a bar whose width follows a counter on the same GameObject. The shown value eases toward
 * the real count over several frames instead of jumping. The bar and labels switch colors when the
 * real count drops below lowValueLimit.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class DisplayMultipleRemaining : MonoBehaviour {

	private MultipleRemaining remaining;
	public RectTransform barRectCurrentValue;

	private int displayValue;
	public Text statText;
	public Text statValueText;

	public Image barColor;

	public Color defaultColor;
	public Color defaultColorText;

	public Color lowValueColor;
	public Color lowValueColorText;

	public float multiplier = 2.0f;
	private int height = 80;

	public int lowValueLimit = 200;

	// Use this for initialization
	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}

	// Update is called once per frame
	void Update () {

		//displayvalue slowly catches up to remaining count
		if (displayValue < remaining.GetRemainingCount() - 100) {
			// A gap of more than 100 moves the value by 50 per frame, and the 1-step below still
			// applies; going from 0 toward 1000 that is 51 per frame until the gap is within 100.
			displayValue = displayValue + 50;
		}

		if (displayValue > remaining.GetRemainingCount() + 100) {
			displayValue = displayValue - 50;
		}

		//slow normal
		if (displayValue < remaining.GetRemainingCount()) {
			displayValue = displayValue + 1;
		}
		if (displayValue > remaining.GetRemainingCount()) {
			displayValue = displayValue - 1;
		}
		
		// The width is displayValue times multiplier, so 150 with multiplier 2 gives 300 units;
		// the height stays 80.
		barRectCurrentValue.sizeDelta = new Vector2(displayValue * multiplier, height);

		//change color when low
		if (remaining.GetRemainingCount() < lowValueLimit) {
			// The color test reads the real count rather than the eased displayValue, so colors
			// switch at once.
			barColor.color = lowValueColor;
			statText.color = lowValueColorText;
			statValueText.color = lowValueColorText;
		} else {
			barColor.color = defaultColor;
			statText.color = defaultColorText;
			statValueText.color = defaultColorText;
		}
	}

}
