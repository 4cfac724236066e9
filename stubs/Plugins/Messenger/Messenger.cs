// Stand-in for the Advanced C# Messenger, the part src lacks (Callback and MessengerMode are in src): one listener table shared by Messenger, Messenger<T>, Messenger<T,U>, Messenger<T,U,V>.
using System;
using System.Collections.Generic;

static internal class MessengerInternal
{
    static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    /// <summary>
    /// All listeners of one event share one signature; a listener of another throws.
    /// </summary>
    public static void AddListener(string eventType, Delegate listener)
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // A listener whose signature differs from the event's throws InvalidOperationException in
        // this stub, where the Advanced C# Messenger throws its own ListenerException.
        if (d != null && d.GetType() != listener.GetType())
            throw new InvalidOperationException(string.Format("Listener of {0} for event \"{1}\", whose listeners are {2}", listener.GetType(), eventType, d.GetType()));
        eventTable[eventType] = Delegate.Combine(d, listener);
    }

    public static void RemoveListener(string eventType, Delegate listener)
    {
        Delegate d;
        // Removing a listener from an event that has none returns quietly here, where the Advanced
        // C# Messenger throws a ListenerException.
        if (!eventTable.TryGetValue(eventType, out d)) return;
        d = Delegate.Remove(d, listener);
        if (d == null) eventTable.Remove(eventType);
        else eventTable[eventType] = d;
    }

    /// <summary>
    /// The listeners of an event, null when there is none (an exception in RequireListener mode);
    /// listeners of another signature than the broadcast's throw.
    /// </summary>
    public static T GetListener<T>(string eventType, MessengerMode mode) where T : class
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            // A broadcast with no listener in RequireListener mode throws
            // InvalidOperationException here, where the Advanced C# Messenger throws a
            // BroadcastException.
            if (mode == MessengerMode.RequireListener)
                throw new InvalidOperationException(string.Format("Broadcast of event \"{0}\" with no listener", eventType));
            return null;
        }
        T listener = d as T;
        if (listener == null)
            throw new InvalidOperationException(string.Format("Broadcast of {0} for event \"{1}\", whose listeners are {2}", typeof(T), eventType, d.GetType()));
        return listener;
    }
}

public static class Messenger
{
    public static void AddListener(string eventType, Callback handler) { MessengerInternal.AddListener(eventType, handler); }
    public static void RemoveListener(string eventType, Callback handler) { MessengerInternal.RemoveListener(eventType, handler); }

    public static void Broadcast(string eventType, MessengerMode mode = MessengerMode.DontRequireListener)
    {
        Callback callback = MessengerInternal.GetListener<Callback>(eventType, mode);
        if (callback != null) callback();
    }
}

public static class Messenger<T>
{
    public static void AddListener(string eventType, Callback<T> handler) { MessengerInternal.AddListener(eventType, handler); }

    public static void Broadcast(string eventType, T arg1, MessengerMode mode = MessengerMode.DontRequireListener)
    {
        Callback<T> callback = MessengerInternal.GetListener<Callback<T>>(eventType, mode);
        if (callback != null) callback(arg1);
    }
}

public static class Messenger<T, U>
{
    public static void AddListener(string eventType, Callback<T, U> handler) { MessengerInternal.AddListener(eventType, handler); }

    public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode = MessengerMode.DontRequireListener)
    {
        Callback<T, U> callback = MessengerInternal.GetListener<Callback<T, U>>(eventType, mode);
        if (callback != null) callback(arg1, arg2);
    }
}

public static class Messenger<T, U, V>
{
    public static void AddListener(string eventType, Callback<T, U, V> handler) { MessengerInternal.AddListener(eventType, handler); }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode = MessengerMode.DontRequireListener)
    {
        Callback<T, U, V> callback = MessengerInternal.GetListener<Callback<T, U, V>>(eventType, mode);
        if (callback != null) callback(arg1, arg2, arg3);
    }
}
