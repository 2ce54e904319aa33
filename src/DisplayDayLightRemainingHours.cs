/*
 * Each frame this turns a minutes counter on the same GameObject into a day or night label,
 * switches a night background on or off, and recolors the label. The counter counts as day while
 * it is above 720 and as night at 720 or below.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class DisplayDaylightRemainingHours : MonoBehaviour {

	private MultipleRemaining minutesPassed;
	public Text currentValueText;

	public GameObject nightBackgroundGO;
	public Color daycolor;
	public Color nightcolor;

	// Use this for initialization
	void Start () {
		minutesPassed = GetComponent<MultipleRemaining>();
	}

	bool IsDay () {
		// 720 is the day/night boundary, and a count of exactly 720 already counts as night.
		if (minutesPassed.GetRemainingCount() <= 720) {
			return false;
		}
		return true;
	}

	bool IsNight () {
		return !IsDay();
	}

	void UpdateTextColor () {

		if (IsDay()) {
			currentValueText.color = daycolor;
		} else {
			currentValueText.color = nightcolor;
		}

	}

	// Update is called once per frame
	void Update () {
	
		string s = string.Empty;

		if (IsDay()) {

			// Only the minutes above 720 are daylight, so a count of 900 gives 180 minutes.
			float minutesUntilNight = minutesPassed.GetRemainingCount() - 720;

			// Rounded up, so 180 minutes gives 3 hours and 61 minutes gives 2.
			int hoursLeft = Mathf.CeilToInt(minutesUntilNight / 60);

			if (hoursLeft == 0) {
				s = "离天黑还有不到1小时";
			} else if (hoursLeft == 1) {
				s = "1小时之后天黑";
			} else {
				s = hoursLeft + " 小时距离夜晚";
			}

			//disable night background
			nightBackgroundGO.SetActive(false);

		} else {
			
			float minutesUntilDay = minutesPassed.GetRemainingCount();

			int hoursLeft = Mathf.CeilToInt(minutesUntilDay / 60);
			
			if (hoursLeft == 0) {
				s = "1 小时距离白天";
			} else if (hoursLeft == 1) {
				s = "1 小时距离白天";
			} else {
				s = hoursLeft + " 小时距离白天";
			}

			s = "夜晚";

			//enable night background
			nightBackgroundGO.SetActive(true);
		}

		currentValueText.text = s;
		// The color uses the same IsDay test as the text, so both change in the same frame.
		UpdateTextColor();
	}
}
