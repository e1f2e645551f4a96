using UnityEngine;

public static class MSUnitObjectExtensions
{
    /// <summary>
    /// True for a missing unit or one already destroyed; safe to call on a null reference.
    /// </summary>
    public static bool IsNull(this MSUnitObject input)
    {
        return input == null;
    }
}
