using System;
using System.Collections.Generic;

/// <summary>
/// Shared state and checks of every GMessenger arity. A key is added (with a null entry) before
/// its first listener and dropped once its last listener is removed.
/// </summary>
static public class GMessengerInternal
{
    static public readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    /// <summary>
    /// Broadcasts to keys nobody listens to are ignored unless REQUIRE_LISTENER is passed.
    /// </summary>
    static public readonly GMessengerMode DEFAULT_MODE = GMessengerMode.DONT_REQUIRE_LISTENER;

    public class BroadcastException : Exception
    {
        public BroadcastException(string msg) : base(msg) { }
    }

    static public void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
    {
        if (!eventTable.ContainsKey(eventType))
        {
            eventTable.Add(eventType, null);
        }
    }

    /// <summary>
    /// Removing from a key nobody listens to leaves nothing behind: the null entry made here is
    /// dropped again where OnListenerRemoved follows.
    /// </summary>
    static public void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
    {
        OnListenerAdding(eventType, listenerBeingRemoved);
    }

    static public void OnListenerRemoved(string eventType)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d) && d == null)
        {
            eventTable.Remove(eventType);
        }
    }

    static public void OnBroadcasting(string eventType, GMessengerMode mode)
    {
        if (mode == GMessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
        {
            throw new BroadcastException(string.Format("Broadcasting message \"{0}\" but no listener found.", eventType));
        }
    }

    static public BroadcastException CreateBroadcastSignatureException(string eventType)
    {
        return new BroadcastException(string.Format("Broadcasting message \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
    }
}
