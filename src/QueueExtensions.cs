/*
 * Adds a TryDequeue extension to the generic Queue that removes and returns the head item,
 * reporting false on an empty queue.
 */
using UnityEngine;

using System.Collections;
using Debug = UnityEngine.Debug;


public static class QueueExtensions
{
    public static bool TryDequeue<T>(this System.Collections.Generic.Queue<T> input, out T outValue)
    {
        // An empty queue yields false with outValue set to default(T), so a caller can test the
        // result without catching the exception Dequeue would throw.
        if (input.Count > 0)
        {
            outValue = input.Dequeue();
            return true;
        }
        else
        {
            outValue = default(T);
            return false;
        }
    }
}
