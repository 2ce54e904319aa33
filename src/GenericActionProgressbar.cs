/*
 * Grows the width of its RectTransform from 1 to 400 at 200 units per second, about two seconds,
 * then broadcasts GenericProgressBarCompleted once. OnEnable resets it, so re-enabling the object
 * replays the bar.
 */
using UnityEngine;

public class GenericActionProgressbar : MonoBehaviour {
	RectTransform rect;

	float currentProgress = 1.0f;
	int maxProgress = 400;
	int progressBarHeight = 60;
	public bool completed;
	float progressbarspeed = 200;

	// Use this for initialization
	void Start () {
		rect = gameObject.GetComponent<RectTransform>();
		rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
	}

	void OnEnable() {
		currentProgress = 1.0f;
		completed = false;
	}

	void Completed() {
		completed = true;
		Messenger.Broadcast("GenericProgressBarCompleted");
	}

	void Update () {
		if(!completed) {
			rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
			// The width is applied before the increment, so the drawn size trails by one frame.
			// Once the value is clamped to 400, Completed stops further updates.
			currentProgress = currentProgress + Time.deltaTime * (progressbarspeed);
			if(currentProgress >= maxProgress) {
				currentProgress = maxProgress;
				Completed();
			}
		}
	}
}
