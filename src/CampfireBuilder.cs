/*
 * Adds fuel to a campsite component. Improve plays the attached sound, raises
 * campsiteComponentToImprove by fuelValue, takes one from consumesGear and broadcasts
 * StartedBuildingShelterComponent. ResetBuildComponents reruns on five Messenger events and after
 * each Improve. Listeners are added in OnEnable and removed in OnDisable, so a disabled builder
 * receives no events.
 */
using UnityEngine;

public class CampfireBuilder : MonoBehaviour {

    public MultipleRemaining consumesGear;
    /// <summary>
    /// This is the amount added per Improve call; for example, 20 turns a count of 5 into 25.
    /// </summary>
    public int fuelValue = 20;
    public MultipleRemaining campsiteComponentToImprove;

    AudioSource audiosource;

    void Start () {
        ResetBuildComponents();
        
        audiosource = GetComponent<AudioSource>();

        if (consumesGear == null) {
        }
    }

    /// <summary>
    /// Reads both consumesGear and campsiteComponentToImprove, so both must be assigned or this
    /// throws from Start and from every event handler.
    /// </summary>
    void ResetBuildComponents () {
        if (consumesGear.HasOneOrMoreRemaining() && campsiteComponentToImprove.HasOneOrMoreRemaining()) {
        }
    }

    void OnEnable () {
        Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
        Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.AddListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
        Messenger.AddListener("EnteredCampsitePage", OnEnteredCampsitePage);
        Messenger.AddListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
    }

    void OnDisable () {
        Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
        Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.RemoveListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
        Messenger.RemoveListener("EnteredCampsitePage", OnEnteredCampsitePage);
        Messenger.RemoveListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);

    }

    void OnEnteredCampsitePage () {
        ResetBuildComponents();
    }

    void OnCraftingCompleted () {
        ResetBuildComponents();
    }

    void OnStartedBuildingShelterComponent () {
        ResetBuildComponents();
    }

    void OnUpdatedCurrentLocation () {
        ResetBuildComponents();
    }

    void OnGenericProgressBarCompleted () {
        ResetBuildComponents();
    }

    /// <summary>
    /// The count is raised before the gear is consumed. The broadcast also reaches this builder's
    /// own OnStartedBuildingShelterComponent, so the check runs a second time.
    /// </summary>
    public void Improve () {
        audiosource.Play();
        campsiteComponentToImprove.IncreaseRemainingCount(fuelValue);
        consumesGear.ReduceRemainingCountByOne();
        ResetBuildComponents();
        Messenger.Broadcast("StartedBuildingShelterComponent");
    }
}
