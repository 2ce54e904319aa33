using UnityEngine;

/// <summary>
/// Hides the night background when the "DayBegins" event arrives.
/// </summary>
public class DayBeginsHandler : MonoBehaviour
{

    public GameObject hideNightBackgroundGO;

    void OnEnable()
    {
        //listen to the DayBegins event coming from any class
        Messenger.AddListener("DayBegins", OnDayBegins);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DayBegins", OnDayBegins);
    }

    void OnDayBegins()
    {
        hideNightBackgroundGO.SetActive(false);
    }

}
