using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// How a broadcast treats an event name that nobody listens to.
/// </summary>
public enum MessengerMode {
    REQUIRE_LISTENER,
    DONT_REQUIRE_LISTENER,
}

/// <summary>
/// The event table behind Messenger: the handlers of each event name, in the order added.
/// </summary>
static internal class MessengerInternal {
    static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();
    static public readonly MessengerMode DEFAULT_MODE = MessengerMode.REQUIRE_LISTENER;

    static public void AddListener(string eventType, Delegate callback) {
        List<Delegate> handlers;
        if (!eventTable.TryGetValue(eventType, out handlers)) {
            handlers = new List<Delegate>();
            eventTable.Add(eventType, handlers);
        }
        handlers.Add(callback);
    }

    static public void RemoveListener(string eventType, Delegate handler) {
        List<Delegate> handlers;
        if (eventTable.TryGetValue(eventType, out handlers)) {
            handlers.Remove(handler);
            if (handlers.Count == 0) {
                eventTable.Remove(eventType);
            }
        }
    }

    /// <summary>
    /// The handlers of this name that are of type T; an empty array when there are none.
    /// </summary>
    static public T[] GetInvocationList<T>(string eventType) {
        List<Delegate> handlers;
        if (eventTable.TryGetValue(eventType, out handlers)) {
            return handlers.OfType<T>().ToArray();
        }
        return new T[0];
    }

    static public void OnBroadcasting(string eventType, MessengerMode mode) {
        if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType)) {
            throw new BroadcastException(string.Format("Broadcasting message \"{0}\" but no listener found.", eventType));
        }
    }
}

public class BroadcastException : Exception {
    public BroadcastException(string msg) : base(msg) {
    }
}
