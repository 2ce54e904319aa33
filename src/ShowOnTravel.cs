using UnityEngine;

/// <summary>
/// Switches an object between its before and after states when walking starts or when saved miles
/// are loaded.
/// </summary>
public class ShowOnTravel : MonoBehaviour
{
    public GameObject go;
    public bool showBeforeTraveling;
    public bool showAfterTraveling;
    public int travelMilesMustBeAtLeast = 1;

    void OnEnable()
    {
        //listen to the "StartedWalking" and "LoadedMilesTraveled" event coming from any class
        Messenger.AddListener("StartedWalking", OnStartedWalking);
        Messenger<int>.AddListener("LoadedMilesTraveled", OnLoadedMilesTraveled);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
        Messenger<int>.RemoveListener("LoadedMilesTraveled", OnLoadedMilesTraveled);
    }

    void Start()
    {
        //make sure we start off showing what we want to show before (hide after)
        go.SetActive(showBeforeTraveling);
    }

    void OnStartedWalking()
    {
        // Any start of walking counts; travelMilesMustBeAtLeast applies only to loaded mileage.
        go.SetActive(showAfterTraveling);
    }

    void OnLoadedMilesTraveled(int miles)
    {
        // With the default threshold of 1, only a save with at least one mile shows the after
        // state.
        if(miles >= travelMilesMustBeAtLeast)
        {
            go.SetActive(showAfterTraveling);
        }
        else
        {
            go.SetActive(showBeforeTraveling);
        }
    }
}
