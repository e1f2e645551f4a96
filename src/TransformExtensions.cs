/*
 * Depth-first search of all descendants for an exact name. Each child is checked before its
 * subtree, and the search returns null when nothing matches.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static Transform FindChildExtand(this Transform input, string name)
    {
        for (int i = 0; i < input.childCount; i++)
        {
            Transform t = input.GetChild(i);
            if (t.name == name)
                return t;

            t = FindChildExtand(t, name);
            if (t != null)
                return t;
        }
        return null;
    }
}
