using UnityEngine;

/// <summary>
/// Shows the night background when the "NightBegins" event arrives.
/// </summary>
public class NightBeginsHandler : MonoBehaviour
{

    public GameObject showNightBackgroundGO;

    void OnEnable()
    {
        //listen to the NightBegins event coming from any class
        Messenger.AddListener("NightBegins", OnNightBegins);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("NightBegins", OnNightBegins);
    }

    void OnNightBegins()
    {
        showNightBackgroundGO.SetActive(true);
    }


}
