/*
 * Animates an action bar from width 1 to 400 at 100 per second. It broadcasts DoingAction at three
 * randomized points and CompletedAction once at the end. OnEnable re-rolls the points and resets
 * progress, so each enable runs a fresh bar.
 */
using UnityEngine;

public class Progressbar : MonoBehaviour {
    
    RectTransform rect;
    float currentProgress = 1f;
    float progressbarspeed = 100f;
    int maxProgress = 400;
    int progressBarHeight = 60;

    int firstCheck;
    int secondCheck;
    int thirdCheck;
    bool firstCheckDone;
    bool secondCheckDone;
    bool thirdCheckDone;
    public bool completed;
    
    // Use this for initialization
    void Start () {
        rect = gameObject.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2 (Mathf.FloorToInt(currentProgress), progressBarHeight);
    }

    void OnEnable () {
        currentProgress = 1f;
        completed = false;

        // Integer Random.Range excludes the upper bound, so the points fall in 70–89, 180–199 and
        // 325–329.
        firstCheck = Random.Range(70, 90);
        secondCheck = Random.Range(180, 200);
        thirdCheck = Random.Range(325, 330);

        firstCheckDone = false;
        secondCheckDone = false;
        thirdCheckDone = false;
    }

    void Completed () {
        completed = true;
        Messenger.Broadcast("CompletedAction");
    }

    void Update () {
        if (!completed) {
            rect.sizeDelta = new Vector2 (Mathf.FloorToInt(currentProgress), progressBarHeight);
            currentProgress += (Time.deltaTime * progressbarspeed);

            // The else-if chain fires at most one check per frame, in order. A long frame that
            // jumps past two points fires the second one on the next frame.
            if (!firstCheckDone) {
                if (currentProgress > firstCheck) {
                    firstCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }
            else if (!secondCheckDone) {
                if (currentProgress > secondCheck) {
                    secondCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }
            else if (!thirdCheckDone) {
                if (currentProgress > thirdCheck) {
                    thirdCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }


            // The test is strictly greater than 400, so completion waits until the value passes
            // 400, about 4 seconds after the start.
            if (currentProgress > maxProgress) {
                currentProgress = maxProgress;
                Completed ();
            }
        }
    }
}
