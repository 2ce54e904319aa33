/*
 * Broadcasts any named parameterless Messenger event through one public method.
 */
using UnityEngine;

public class GameEventBroadcaster : MonoBehaviour
{
    public void BroadcastGameEventString(string eventName)
    {
        Messenger.Broadcast(eventName);
    }
}
