/// <summary>
/// Tests whether input and mask share at least one set bit.
/// </summary>
public static class EDespawnTypeExtensions {

    public static bool HasValue(this EDespawnType input, EDespawnType mask)
    {
        return (input & mask) != 0;
    }
}
