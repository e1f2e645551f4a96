/*
 * Routes string-keyed events to typed callbacks taking zero to seven arguments, all stored in one
 * dictionary of delegates taken from GMessengerInternal. AddListener combines a handler into the
 * delegate stored under its key, RemoveListener subtracts it, and Broadcast looks the key up,
 * casts the entry to its own callback type and invokes it. Every step first calls a
 * GMessengerInternal hook before touching the table. A key has to keep one callback signature:
 * mixing arities under the same key cannot be added or removed because of the cast, and on
 * broadcast it is not delivered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Channel for GCallback handlers, which take no arguments.
/// </summary>
static public class GMessenger
{
    /// <summary>
    /// Read from GMessengerInternal.eventTable once, when this class's static fields are
    /// initialized; every messenger class does the same, so they share a key space as long as that
    /// member gives the same dictionary.
    /// </summary>
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    // No parameters
    static public void AddListener(string eventType, GCallback handler)
    {
        // The hook runs before the table is touched; the indexer read on the next line throws
        // KeyNotFoundException unless the key is present by then.
        GMessengerInternal.OnListenerAdding(eventType, handler);
        // Casting a null entry yields null, and null plus a handler is just that handler, so the
        // first listener starts the invocation list; adding the same handler twice makes it run
        // twice per broadcast.
        eventTable[eventType] = (GCallback)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        // Subtraction drops the last matching occurrence from the invocation list; a handler never
        // added leaves it unchanged, and removing the only handler stores null under the key.
        eventTable[eventType] = (GCallback)eventTable[eventType] - handler;
        // Runs after the subtraction, so the table already reflects the removal when this hook is
        // called.
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    static public void Broadcast(string eventType)
    {
        Broadcast(eventType, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, GMessengerMode mode)
    {
        // The mode is only handed to this hook; the lookup and invocation below behave the same
        // for any mode.
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        // A key with no entry is not an error: the broadcast does nothing.
        if (eventTable.TryGetValue(eventType, out d))
        {
            // The as cast yields null both for a stored null and for a delegate of another type;
            // for example, a key registered through GMessenger<GameObject> holds a
            // GCallback<GameObject>, so broadcasting it here reaches the throw.
            GCallback callback = d as GCallback;
            if (callback != null)
            {
                // Invokes every combined handler in the order added, and an exception from one
                // stops the rest; delegates are immutable, so a handler removing itself during the
                // call doesn't change this invocation.
                callback();
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Each closed type such as GMessenger&lt;int&gt; has its own static field and methods, but they
/// share keys, so a key must always be used with the same type argument.
/// </summary>
static public class GMessenger<T>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        // Example: after GMessenger<int> adds a handler for key A, GMessenger<float> adding to key
        // A fails here, since a GCallback<int> is not a GCallback<float>.
        eventTable[eventType] = (GCallback<T>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        // Removal matches on the same method and target, so a new lambda with the same body does
        // not remove an earlier one.
        eventTable[eventType] = (GCallback<T>)eventTable[eventType] - handler;
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    static public void Broadcast(string eventType, T arg1)
    {
        Broadcast(eventType, arg1, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // A null or differently typed entry is passed over here without an exception.
            GCallback<T> callback = d as GCallback<T>;
            if (callback != null)
            {
                callback(arg1);
            }
        }
    }
}

/// <summary>
/// Two-argument channel; arguments reach handlers in the order given, arg1 then arg2.
/// </summary>
static public class GMessenger<T, U>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2)
    {
        Broadcast(eventType, arg1, arg2, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // Type arguments must match in order too: an entry stored as GCallback<int, string> is
            // not a GCallback<string, int>, so broadcasting with them swapped throws below.
            GCallback<T, U> callback = d as GCallback<T, U>;
            if (callback != null)
            {
                callback(arg1, arg2);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
	}
}

/// <summary>
/// Three-argument channel, built the same way as the two-argument one.
/// </summary>
static public class GMessenger<T, U, V>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U, V> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U, V> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    /// <param name="arg3">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        Broadcast(eventType, arg1, arg2, arg3, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, GMessengerMode mode)
    {
         // The hook gets only the key and mode, never the arguments.
         GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            GCallback<T, U, V> callback = d as GCallback<T, U, V>;
            if (callback != null)
            {
                callback(arg1, arg2, arg3);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Four-argument channel.
/// </summary>
static public class GMessenger<T, U, V, W>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U, V, W> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U, V, W> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    /// <param name="arg3">data</param>
    /// <param name="arg4">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4)
    {
        Broadcast(eventType, arg1, arg2, arg3, arg4, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            GCallback<T, U, V, W> callback = d as GCallback<T, U, V, W>;
            if (callback != null)
            {
                callback(arg1, arg2, arg3, arg4);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Five-argument channel; its short Broadcast overload forwards all five values with the default
/// mode.
/// </summary>
static public class GMessenger<T, U, V, W, X>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U, V, W, X> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U, V, W, X> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    /// <param name="arg3">data</param>
    /// <param name="arg4">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5)
    {
        Broadcast(eventType, arg1, arg2, arg3, arg4, arg5, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            GCallback<T, U, V, W, X> callback = d as GCallback<T, U, V, W, X>;
            if (callback != null)
            {
                callback(arg1, arg2, arg3, arg4, arg5);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Six-argument channel; the sixth type parameter is named Z and is passed as arg6.
/// </summary>
static public class GMessenger<T, U, V, W, X, Z>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U, V, W, X, Z> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X, Z>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U, V, W, X, Z> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X, Z>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    /// <param name="arg3">data</param>
    /// <param name="arg4">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6)
    {
        Broadcast(eventType, arg1, arg2, arg3, arg4, arg5, arg6, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            GCallback<T, U, V, W, X, Z> callback = d as GCallback<T, U, V, W, X, Z>;
            if (callback != null)
            {
                callback(arg1, arg2, arg3, arg4, arg5, arg6);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Seven-argument channel; Z is the sixth type parameter and Y the seventh, so callers list them in
/// that order.
/// </summary>
static public class GMessenger<T, U, V, W, X, Z, Y>
{
    static private Dictionary<string, Delegate> eventTable = GMessengerInternal.eventTable;

    static public void AddListener(string eventType, GCallback<T, U, V, W, X, Z, Y> handler)
    {
        GMessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X, Z, Y>)eventTable[eventType] + handler;
    }

    static public void RemoveListener(string eventType, GCallback<T, U, V, W, X, Z, Y> handler)
    {
        GMessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (GCallback<T, U, V, W, X, Z, Y>)eventTable[eventType] - handler;
        GMessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Invoked by broadcaster.
    /// </summary>
    /// <param name="eventType">Game Even.</param>
    /// <param name="arg1">data</param>
    /// <param name="arg2">data</param>
    /// <param name="arg3">data</param>
    /// <param name="arg4">data</param>
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6, Y arg7)
    {
        Broadcast(eventType, arg1, arg2, arg3, arg4, arg5, arg6, arg7, GMessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6, Y arg7, GMessengerMode mode)
    {
        GMessengerInternal.OnBroadcasting(eventType, mode);
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            GCallback<T, U, V, W, X, Z, Y> callback = d as GCallback<T, U, V, W, X, Z, Y>;
            if (callback != null)
            {
                // Value-type arguments reach each handler as separate copies, so one handler
                // changing its parameter doesn't affect the next.
                callback(arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            }
            else
            {
                throw GMessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}
