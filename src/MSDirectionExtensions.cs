/// <summary>
/// Reports whether an MSDirection value shares at least one bit with a mask.
/// </summary>
public static class MSDirectionExtensions
{
    public static bool HasValue(this MSDirection input, MSDirection mask)
    {
        return (input & mask) != 0;
    }
}
