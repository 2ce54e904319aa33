/*
 * Subscribes to TrapWasTriggered and StartedWalking while enabled and unsubscribes when disabled,
 * so the Messenger holds no handler of a disabled component. It keeps scene references to trap
 * containers and a trap notification object.
 */
using UnityEngine;

public class CheckIfTrapWasTriggered : MonoBehaviour {
    public Transform trapsInUseContainer;
    public GameObject caughtSomethingContainer;
    public GameObject trapContainer;

    public GameObject actionNotificationTrapCaughtSomething;

    void OnEnable () {
        Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
        Messenger.AddListener("StartedWalking", OnStartedWalking);
    }

    void OnDisable () {
        Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
    }

    void OnTrapWasTriggered () {
        

    }

    void OnStartedWalking () {
        
    }

    void Start () {
    }
}
