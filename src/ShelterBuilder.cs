/*
 * Drives one buildable campsite component. ResetBuildComponents sets which of the build button,
 * blueprint and completed objects are active from several MultipleRemaining counts, and reruns on
 * four Messenger events. Build, wired to the button, plays a sound, may raise
 * campsiteComponentToBuild after a rain-dependent success roll, consumes one consumesGear,
 * refreshes the objects and broadcasts StartedBuildingShelterComponent, which this builder also
 * hears. A GameObject tagged GenericActionHandler must exist at Start.
 */
using UnityEngine;

public class ShelterBuilder : MonoBehaviour {

    public MultipleRemaining requiresGear;
    public MultipleRemaining consumesGear;
    public MultipleRemaining requiredCampsiteComponent;
    /// <summary>
    /// Amount added to campsiteComponentToBuild on each successful Build.
    /// </summary>
    public int increaseRemainingBy = 1;

    public MultipleRemaining campsiteComponentToBuild;
    /// <summary>
    /// While this count is one or more, the button and blueprint stay hidden even though the
    /// component itself is not built.
    /// </summary>
    public MultipleRemaining disableBuildButtonIfAlreadyHas;

    public GameObject buildButtonGO;
    public GameObject buildComponentBlueprintGO;
    public GameObject buildComponentCompletedGO;

    public bool showBuildComponentBlueprint = true;

    /// <summary>
    /// This is optional: when null every Build succeeds, otherwise its count chooses the success
    /// chance.
    /// </summary>
    public MultipleRemaining rainAffects;

    AudioSource audiosource;

    GenericActionHandler genericActionHandler;
    public string buildingText = "建造";
    public int buildingTime = 30;
    /// <summary>
    /// When true, DidModerateWork is broadcast after every Build, whether it succeeded or failed.
    /// </summary>
    public bool isModerateWork = true;

    void Start () {
        ResetBuildComponents();
        
        audiosource = GetComponent<AudioSource>();

        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();

        if (consumesGear != null && requiresGear == null) {
        }
    }

    /// <summary>
    /// Once the component count is one or more, only the completed object shows. Otherwise all
    /// three start visible and the later checks can only hide them. The checks run in order, so a
    /// later one can hide what an earlier one left on. For example, a consumesGear count of 0 hides
    /// the button and blueprint, and a zero requiredCampsiteComponent hides all three objects.
    /// </summary>
    void ResetBuildComponents () {
        if (campsiteComponentToBuild.HasOneOrMoreRemaining()) {
            buildButtonGO.SetActive(false);
            buildComponentBlueprintGO.SetActive(false);
            buildComponentCompletedGO.SetActive(true);
        }
        else {
            buildButtonGO.SetActive(true);
            buildComponentBlueprintGO.SetActive(true);
            buildComponentCompletedGO.SetActive(false);

            if (requiresGear != null && requiresGear.HasNothingRemaining()) {
                buildButtonGO.SetActive(false);
            }

            if (consumesGear != null && consumesGear.HasNothingRemaining()) {
                buildComponentBlueprintGO.SetActive(false);
                buildButtonGO.SetActive(false);
            }

            if (requiredCampsiteComponent != null && requiredCampsiteComponent.HasNothingRemaining()) {
                buildButtonGO.SetActive(false);
                buildComponentBlueprintGO.SetActive(false);
                buildComponentCompletedGO.SetActive(false);
            }

            if (!showBuildComponentBlueprint) {
                buildComponentBlueprintGO.SetActive(false);
            }

            if (disableBuildButtonIfAlreadyHas != null && disableBuildButtonIfAlreadyHas.HasOneOrMoreRemaining()) {
                buildComponentBlueprintGO.SetActive(false);
                buildButtonGO.SetActive(false);
            }
        }
    }

    void OnEnable () {
        Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
        Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.AddListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
        Messenger.AddListener("EnteredCampsitePage", OnEnteredCampsitePage);
    }

    void OnDisable () {
        Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
        Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.RemoveListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
        Messenger.RemoveListener("EnteredCampsitePage", OnEnteredCampsitePage);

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

    public void Build () {
        audiosource.Play();

        if (rainAffects == null) {
            campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
            genericActionHandler.ShowActionUI(buildingText, "完成", buildingTime, null);
        }
        else if (rainAffects.GetRemainingCount() > 15) {
            // Integer Random.Range(0, 100) returns 0 to 99, and <= 40 passes 41 of those values, a
            // 41% chance when the rain count is above 15.
            if (Random.Range(0, 100) <= 40) {
                genericActionHandler.ShowActionUI(buildingText, "完成", buildingTime, null);
                campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
            }
            else {
                genericActionHandler.ShowActionUI(buildingText, "Failed. It's raining too much...", buildingTime, null);
            }
        }
        else {
            // With rain at 15 or less, <= 80 passes 81 of 100 values, an 81% chance.
            if (Random.Range(0, 100) <= 80) {
                genericActionHandler.ShowActionUI(buildingText, "完成", buildingTime, null);
                campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
            }
            else {
                genericActionHandler.ShowActionUI(buildingText, "This is not working, I gotta try again...", buildingTime, null);
            }
        }
        // The gear is consumed on failure too, so each attempt costs one unit.
        if (consumesGear != null) {
            consumesGear.ReduceRemainingCountByOne();
        }
        ResetBuildComponents();
        Messenger.Broadcast("StartedBuildingShelterComponent");

        if (isModerateWork) {
            Messenger.Broadcast("DidModerateWork");
        }
    }
}
