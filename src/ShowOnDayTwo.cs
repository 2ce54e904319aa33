using UnityEngine;

/// <summary>
/// Switches an object between its before and after states when a day begins or when saved days
/// survived are loaded.
/// </summary>
public class ShowOnDayTwo : MonoBehaviour
{
    public GameObject go;
    public bool showBeforeDayTwo;
    public bool showAfterDayTwo;
    public int daysSurvivedMustBeAtLeast = 2;

    void OnEnable()
    {
        //listen to the "DayBegins" and "LoadedDaysSurvived" event coming from any class
        Messenger.AddListener("DayBegins", OnDayBegins);
        Messenger<int>.AddListener("LoadedDaysSurvived", OnLoadedDaysSurvived);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DayBegins", OnDayBegins);
        Messenger<int>.RemoveListener("LoadedDaysSurvived", OnLoadedDaysSurvived);
    }

    void Start()
    {
        //make sure we start off showing what we want to show before (hide after)
        go.SetActive(showBeforeDayTwo);
    }

    void OnDayBegins()
    {
        // Any day start counts as reaching day two; daysSurvivedMustBeAtLeast applies only to
        // loaded values.
        go.SetActive(showAfterDayTwo);
    }

    /// <summary>
    /// The argument is the loaded days survived, compared with the threshold.
    /// </summary>
    void OnLoadedDaysSurvived(int daysSurvived)
    {
        if (daysSurvived >= daysSurvivedMustBeAtLeast)
        {
            go.SetActive(showAfterDayTwo);
        }
        else
        {
            go.SetActive(showBeforeDayTwo);
        }
    }
}
