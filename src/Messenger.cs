using System;
using System.Linq;

/// <summary>
/// Messenger with no parameters.
/// </summary>
public static class Messenger {
    /// <summary>
    /// Adds a listener for a specific event type.
    /// <param name="eventType">The event you are listening for. Make sure it only contains valid characters.</param>
    /// <param name="handler">What you want to do when the event is thrown.</param>
    /// </summary>
    public static void AddListener(string eventType, Action handler) {
        // An Action handler is reached only by the Broadcast overloads without returnCall.
        MessengerInternal.AddListener(eventType, handler);
    }

    /// <summary>
    /// Adds a listener for a specific event type.
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    /// <param name="eventType">The event you are listening for. Make sure it only contains valid characters.</param>
    /// <param name="handler">What you want to do when the event is thrown.</param>
    /// </summary>
    public static void AddListener<TReturn>(string eventType, Func<TReturn> handler) {
        // A Func handler is reached only by the Broadcast overloads that take returnCall.
        MessengerInternal.AddListener(eventType, handler);
    }

    /// <summary>
    /// Removes a listener from a specific event type. 
    /// </summary>
    public static void RemoveListener(string eventType, Action handler) {
        MessengerInternal.RemoveListener(eventType, handler);
    }

    /// <summary>
    /// Removes a listener from a specific event type. 
    /// </summary>
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    public static void RemoveListener<TReturn>(string eventType, Func<TReturn> handler) {
        MessengerInternal.RemoveListener(eventType, handler);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening. Does not use a return type.
    /// </summary>
    public static void Broadcast(string eventType) {
        // Uses MessengerInternal.DEFAULT_MODE.
        Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening. Calls the return type for each listener.
    /// </summary>
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    public static void Broadcast<TReturn>(string eventType, Action<TReturn> returnCall) {
        Broadcast(eventType, returnCall, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening.
    /// </summary>
    public static void Broadcast(string eventType, MessengerMode mode) {
        // Called before any listener is fetched or invoked.
        MessengerInternal.OnBroadcasting(eventType, mode);
        #region Action
        // Only listeners requested as Action are called here.
        Action[] actions = MessengerInternal.GetInvocationList<Action>(eventType);
        // Listeners run in array order; an exception from one propagates and the rest are not
        // called.
        for (int i = 0; i < actions.Length; i++) {
            actions[i]();
        }
        #endregion
    }

    /// <summary>
    /// Broadcasts an event to any objects listening.  Calls the return type for each listener.
    /// </summary>
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    public static void Broadcast<TReturn>(string eventType, Action<TReturn> returnCall, MessengerMode mode) {
        MessengerInternal.OnBroadcasting(eventType, mode);
        #region Func<TReturn>
        // Only listeners requested as Func<TReturn> are called here.
        Func<TReturn>[] funcs = MessengerInternal.GetInvocationList<Func<TReturn>>(eventType);
        // The LINQ select is deferred, so each listener runs just before returnCall gets its
        // result: listener, callback, listener, callback.
        foreach (TReturn val in from del in funcs select del()) {
            returnCall(val);
        }
        #endregion
    }
}


/// <summary>
/// Generic version of Messenger. Supports a single parameter.
/// </summary>
public static class Messenger<T> {
    /// <summary>
    /// Adds a listener for a specific event type with one parameter.
    /// <param name="eventType">The event you are listening for. Make sure it only contains valid characters.</param>
    /// <param name="handler">What you want to do when the event is thrown.</param>
    /// </summary>
    public static void AddListener(string eventType, Action<T> handler) {
        // The handler's T must match the type the broadcaster uses; "LoadGame" and "SaveGame" use
        // int.
        MessengerInternal.AddListener(eventType, handler);
    }

    /// <summary>
    /// Adds a listener for a specific event type with one parameter.
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    /// <param name="eventType">The event you are listening for. Make sure it only contains valid characters.</param>
    /// <param name="handler">What you want to do when the event is thrown.</param>
    /// </summary>
    public static void AddListener<TReturn>(string eventType, Func<T, TReturn> handler) {
        MessengerInternal.AddListener(eventType, handler);
    }

    /// <summary>
    /// Removes a listener from a specific event type.
    /// </summary>
    public static void RemoveListener(string eventType, Action<T> handler) {
        // Removal needs the same event name and handler that were added.
        MessengerInternal.RemoveListener(eventType, handler);
    }

    /// <summary>
    /// Removes a listener from a specific event type.
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    /// </summary>
    public static void RemoveListener<TReturn>(string eventType, Func<T, TReturn> handler) {
        MessengerInternal.RemoveListener(eventType, handler);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening. Does not use a return type.
    /// </summary>
    public static void Broadcast(string eventType, T arg1) {
        Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening. Calls the return type for each listener.
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    /// </summary>
    public static void Broadcast<TReturn>(string eventType, T arg1, Action<TReturn> returnCall) {
        Broadcast(eventType, arg1, returnCall, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Broadcasts an event to any objects listening.
    /// </summary>
    public static void Broadcast(string eventType, T arg1, MessengerMode mode) {
        MessengerInternal.OnBroadcasting(eventType, mode);
        #region Action
        // Only listeners requested as Action<T> are called here.
        Action<T>[] actions = MessengerInternal.GetInvocationList<Action<T>>(eventType);
        for (int i = 0; i < actions.Length; i++) {
            // Every listener gets the same arg1; an exception stops the remaining ones.
            actions[i](arg1);
        }
        #endregion
    }

    /// <summary>
    /// Broadcasts an event to any objects listening.  Calls the return type for each listener.
    /// <typeparam name="TReturn">Return value of delegate.</typeparam>
    /// </summary>
    public static void Broadcast<TReturn>(string eventType, T arg1, Action<TReturn> returnCall, MessengerMode mode) {
        MessengerInternal.OnBroadcasting(eventType, mode);
        #region Func<TReturn>
        // Only listeners requested as Func<T, TReturn> are called here.
        Func<T, TReturn>[] funcs = MessengerInternal.GetInvocationList<Func<T, TReturn>>(eventType);
        // Deferred select: each listener runs with arg1 just before returnCall receives its
        // result.
        foreach (TReturn val in from del in funcs select del(arg1)) {
            returnCall(val);
        }
        #endregion
    }
}
