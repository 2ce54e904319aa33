/*
 * Broadcasts CollectTrap to every listener, then shows the shared action UI, passing 60 and the
 * collect-traps clip.
 */
using UnityEngine;

public class CollectTraps : MonoBehaviour {
    public GenericActionHandler genericActionHandler;
    public AudioClip collectTrapsAudio;

    public void CollectAllPlacedTraps () {
        Messenger.Broadcast("CollectTrap");
        genericActionHandler.ShowActionUI("拆除陷阱", "拆除所有放置陷阱，收集到所有我能收集的资源。但将失去诱饵。", 60, collectTrapsAudio);
    }
}
