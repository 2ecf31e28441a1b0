/*
 * Keeps one static table from event name to a combined delegate, so senders and listeners meet by
 * a string alone. Messenger, Messenger<T> and Messenger<T, U> are typed fronts for zero, one and
 * two arguments. Each one adds and removes listeners through MessengerTable, and on Broadcast it
 * fetches the delegate cast to its own callback type and invokes it. Every change to an entry and
 * every read of one happens under the table's lock. The first listener added under a name fixes
 * the delegate type that name will accept from then on.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Events by name between parts that do not know each other. One event name is used with one
/// arity only; listeners of another arity under the same name are refused. The Callback delegates
/// and MessengerMode are in FrameWork.cs.
/// </summary>
internal static class MessengerTable
{
    public static readonly Dictionary<string, Delegate> EventTable = new Dictionary<string, Delegate>();

    /// <summary>
    /// Only checks and never stores: if the name already holds a delegate of another type, adding
    /// fails, so Callback and Callback&lt;int&gt; can never be combined under one name. Add calls
    /// it inside the lock.
    /// </summary>
    public static void OnAdding(string eventType, Delegate listener)
    {
        Delegate d;
        if (EventTable.TryGetValue(eventType, out d) && d != null && d.GetType() != listener.GetType())
        {
            throw new InvalidOperationException(string.Format(
                "Listener for {0} has type {1}, the event's listeners have type {2}",
                eventType, listener.GetType().Name, d.GetType().Name));
        }
    }

    public static void Add(string eventType, Delegate listener)
    {
        lock (EventTable)
        {
            OnAdding(eventType, listener);
            Delegate d;
            EventTable.TryGetValue(eventType, out d);
            // Delegate.Combine with a null first argument returns the listener itself, so the
            // first listener of a name starts the entry. Adding the same handler twice keeps both
            // copies, and that handler is then called twice per broadcast.
            EventTable[eventType] = Delegate.Combine(d, listener);
        }
    }

    public static void Remove(string eventType, Delegate listener)
    {
        lock (EventTable)
        {
            Delegate d;
            if (!EventTable.TryGetValue(eventType, out d))
                return;
            // Delegate.Remove takes off the last matching occurrence and returns null once nothing
            // is left. The entry is then dropped, so the name can later take listeners of another
            // arity. Removing a handler that was never added leaves the entry as it was.
            d = Delegate.Remove(d, listener);
            if (d == null)
                EventTable.Remove(eventType);
            else
                EventTable[eventType] = d;
        }
    }

    /// <summary>
    /// The event's listeners as T; null when there are none. With REQUIRE_LISTENER an event
    /// nobody listens to throws. A listener set of another arity throws as well.
    /// </summary>
    public static T Get<T>(string eventType, MessengerMode mode) where T : class
    {
        Delegate d;
        bool found;
        lock (EventTable)
        {
            found = EventTable.TryGetValue(eventType, out d);
        }
        if (!found || d == null)
        {
            if (mode == MessengerMode.REQUIRE_LISTENER)
                throw new InvalidOperationException(string.Format("Broadcasting {0} with no listener", eventType));
            return null;
        }
        // The cast fails when the stored delegate has another type, for instance when
        // Messenger<int>.Broadcast is used on a name whose listeners are plain Callback.
        T callback = d as T;
        if (callback == null)
        {
            throw new InvalidOperationException(string.Format(
                "Broadcasting {0} with the wrong arguments; its listeners have type {1}", eventType, d.GetType().Name));
        }
        return callback;
    }
}

public static class Messenger
{
    public static MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

    public static void AddListener(string eventType, Callback handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType)
    {
        Broadcast(eventType, DEFAULT_MODE);
    }

    public static void Broadcast(string eventType, MessengerMode mode)
    {
        Callback callback = MessengerTable.Get<Callback>(eventType, mode);
        // The delegate is invoked after Get has released the lock, so a listener may add or remove
        // listeners of this event. Delegates are immutable, so such a change takes effect from the
        // next broadcast, not this one.
        if (callback != null)
            callback();
    }
}

public static class Messenger<T>
{
    public static void AddListener(string eventType, Callback<T> handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback<T> handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg1)
    {
        Broadcast(eventType, arg1, Messenger.DEFAULT_MODE);
    }

    public static void Broadcast(string eventType, T arg1, MessengerMode mode)
    {
        Callback<T> callback = MessengerTable.Get<Callback<T>>(eventType, mode);
        if (callback != null)
            callback(arg1);
    }
}

public static class Messenger<T, U>
{
    public static void AddListener(string eventType, Callback<T, U> handler)
    {
        MessengerTable.Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback<T, U> handler)
    {
        MessengerTable.Remove(eventType, handler);
    }

    public static void Broadcast(string eventType, T arg1, U arg2)
    {
        Broadcast(eventType, arg1, arg2, Messenger.DEFAULT_MODE);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
    {
        Callback<T, U> callback = MessengerTable.Get<Callback<T, U>>(eventType, mode);
        if (callback != null)
            callback(arg1, arg2);
    }
}
