/*
 * Grows a bar's width from 1 to 400 at 100 units per second, at height 60, then broadcasts
 * NightProgressBarCompleted once. Re-enabling resets the progress so the bar can run again.
 */
using UnityEngine;

public class NightRestingProgressbar : MonoBehaviour {

    RectTransform rect;
    float currentProgress = 1f;
    float progressbarspeed = 100f;
    int maxProgress = 400;
    int progressBarHeight = 60;
    public bool completed;

    void Start () {
        rect = gameObject.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2 (Mathf.FloorToInt(currentProgress), progressBarHeight);
    }

    void OnEnable () {
        currentProgress = 1f;
        completed = false;
    }

    void Completed () {
        completed = true;
        Messenger.Broadcast("NightProgressBarCompleted");
    }

    void Update () {
        if (!completed) {
            rect.sizeDelta = new Vector2 (Mathf.FloorToInt(currentProgress), progressBarHeight);
            // Width is set before the increment, so the finishing frame still draws the previous
            // width. Starting from 1, the fill takes about 3.99 seconds.
            currentProgress += (Time.deltaTime * progressbarspeed);

            if (currentProgress >= maxProgress) {
                currentProgress = maxProgress;
                Completed ();
            }
        }
    }
}
