/*
 * Each HourPassed broadcast rolls a catch. If the location's animal count is above zero, the
 * trap's own count is one or more and the roll succeeds, it adds one to produces, broadcasts
 * TrapWasTriggered and lowers the animal count by one. StartedWalking sets the trap's count to 0.
 */
using UnityEngine;


public class TrapCanProduce : MonoBehaviour {

    public MultipleRemaining produces;
    public MultipleRemaining animalsInThisLocation; //eg "hares"
    MultipleRemaining remaining;

    public int chancesOfCatchingPerHour;

    void Start () {
        remaining = GetComponent<MultipleRemaining>();

        if (animalsInThisLocation == null) {
        }
    }

    void OnEnable () {
        Messenger.AddListener("HourPassed", OnHourPassed);
        Messenger.AddListener("StartedWalking", OnStartedWalking);
    }

    void OnDisable () {
        Messenger.RemoveListener("HourPassed", OnHourPassed);
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
    }

    void OnStartedWalking () {
        RemoveTrap();
    }

    void DecreaseAvailability () {
        animalsInThisLocation.ReduceRemainingCountByOne();
    }

    void OnHourPassed () {
        if (animalsInThisLocation.HasNothingRemaining()) {
            return;
        }

        // The chance grows with the trap count. Range(0, 100) gives 0 to 99, so
        // chancesOfCatchingPerHour 10 with count 2 tests <= 20, which passes 21 of 100 values. A
        // product of 99 or more always catches.
        if (remaining.HasOneOrMoreRemaining() && UnityEngine.Random.Range(0, 100) <= (chancesOfCatchingPerHour * remaining.GetRemainingCount()) ) {
            Produce();
            Messenger.Broadcast("TrapWasTriggered");
            DecreaseAvailability();
        }
    }


    public void Produce () {
        produces.IncreaseRemainingCountByOne();

        ResetTrap();
    }

    public MultipleRemaining GetProduces () {
        return produces;
    }

    public void RemoveTrap () {
        remaining.SetRemainingCountTo(0);
    }

    public void ResetTrap () {

        if (remaining.HasNothingRemaining()) {
        }
    }
}
