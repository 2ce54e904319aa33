/*
 * On a StartedNewGame broadcast this picks one child of randomStartingGearContainer at random,
 * sets every child's MultipleRemaining to zero, then raises only the chosen child's count.
 */
using UnityEngine;


public class StartingGearRandomizer : MonoBehaviour {

    public Transform randomStartingGearContainer;

    void OnEnable () {
        Messenger.AddListener("StartedNewGame", OnStartedNewGame);
    }

    void OnDisable () {
        Messenger.RemoveListener("StartedNewGame", OnStartedNewGame);
    }

    void OnStartedNewGame () {
        GenerateRandomStartingGear();
    }

    void GenerateRandomStartingGear () {

        int childCount = randomStartingGearContainer.childCount;
        if (childCount == 0) {
            return;
        }

        // Integer Random.Range excludes the maximum, so with 4 children the index is 0 to 3, each
        // equally likely.
        int randomNumber = UnityEngine.Random.Range(0, childCount);
        GameObject randomChild = randomStartingGearContainer.GetChild(randomNumber).gameObject;

        //remove the other random starting gear.

        for (int i = 0; i < childCount; i++) {
            Transform tmpTransform = randomStartingGearContainer.GetChild(i);
            GameObject gameobject = tmpTransform.gameObject;
            MultipleRemaining tmpRemaining = gameobject.GetComponent<MultipleRemaining>();
            // Every child needs a MultipleRemaining. The chosen child is zeroed here too and
            // restored only by the call after the loop.
            tmpRemaining.ReduceRemainingCountToZero();
        }

        MultipleRemaining selectedRemaining = randomChild.GetComponent<MultipleRemaining>();
        selectedRemaining.IncreaseRemainingCountToAfterRandomizedStartingGearSelection();
    }
}
