using UnityEngine;


/// <summary>
/// Advances game time: one minute every three real seconds, plus fast-forwarded minutes queued by
/// actions and sleep.
/// </summary>
public class GameTimeTicks : MonoBehaviour
{
    //we tick up time one minute at a time
    public float currentMinutes = 0;
    public MultipleRemaining daylightRemaining;

    private float minuteCheck = 0;

    private int fastforwardminutes;

    public bool paused = false;

    public bool IsDay()
    {
        // Day means more than 720 daylight minutes remain; exactly 720 already counts as night.
        if (daylightRemaining.GetRemainingCount() <= 720)
        {
            return false;
        }

        return true;
    }

    public bool IsNight()
    {
         return !IsDay();
    }

    void OnEnable()
    {
        Messenger.AddListener("CompletedAction", OnCompletedAction);
        Messenger<int>.AddListener("DoingGenericAction", OnDoingGenericAction);
        Messenger<int>.AddListener("FellAsleep", OnFellAsleep);
        Messenger.AddListener("GameOver", OnGameOver);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CompletedAction", OnCompletedAction);
        Messenger<int>.RemoveListener("DoingGenericAction", OnDoingGenericAction);
        Messenger<int>.RemoveListener("FellAsleep", OnFellAsleep);
        Messenger.RemoveListener("GameOver", OnGameOver);
    }

    public void OnGameOver()
    {
        PauseTime();
    }

    void OnFellAsleep(int actionTookMinutesToDo)
    {
        increaseFastForwardMinutes(actionTookMinutesToDo);
    }

    void OnDoingGenericAction(int actionTookMinutesToDo)
    {
        increaseFastForwardMinutes(actionTookMinutesToDo);
    }

    void increaseFastForwardMinutes(int min)
    {
        // Minutes add up, so several actions in a row queue all their time.
        fastforwardminutes += min;
    }
    
    void OnCompletedAction()
    {
        //an hour passes
        increaseFastForwardMinutes(60);
    }

    public void increaseMinutes(float minutes)
    {
        bool wasDay = IsDay();
        currentMinutes += minutes;

        //event that informs about passing of game time minutes
        Messenger<int>.Broadcast("GameTimeMinutesPassed", Mathf.RoundToInt(minutes));

        // A loop, not an if, so a large step still broadcasts one "HourPassed" for each full hour.
        while (currentMinutes >= 60)//1H = 60M
        {
            currentMinutes -= 60;

            Messenger.Broadcast("HourPassed");
        }

        // The daylight counter has dropped with the minutes: a step past 720 begins the night, and
        // an empty counter is filled again for the next day.
        if (wasDay && IsNight())
        {
            Messenger.Broadcast("NightBegins");
        }

        if (daylightRemaining.HasNothingRemaining())
        {
            daylightRemaining.SetRemainingCountTo(daylightRemaining.GetRemainingMax());
            Messenger.Broadcast("DayBegins");
        }
    }

    void UpdateMinutes()
    {
        minuteCheck += Time.deltaTime;

        // Subtracting instead of resetting keeps leftover time, so slow frames do not drop
        // minutes.
        if (minuteCheck >= 3f)//1min = 3s
        {
            minuteCheck -= 3f;

            increaseMinutes(1f);
        }
    }

    void UpdateTimePassingFastForward()
    {
        if(fastforwardminutes > 0)
        {
            // Time comes in 3-minute steps; a 61-minute queue advances 63 minutes and ends at -2,
            // taking those 2 minutes off the next action.
            fastforwardminutes -= 3; //On each Update call, we fast forward 3 minutes... and Update is called more often than once per second.
            increaseMinutes(3f);
        }
    }

    public void Reset()
    {
        currentMinutes = 0;
    }

    public void PauseTime()
    {
        paused = true;
    }

    public void ResumeTime()
    {
        paused = false;
    }

    void Update()
    {
        if (paused)
        {
            return;
        }

        // Fast-forward and normal ticking both run each frame, so normal time keeps passing during
        // actions.
        UpdateTimePassingFastForward();
        UpdateMinutes();
    }
}
