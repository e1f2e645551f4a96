/// <summary>
/// Wraps one bool in a class so every holder of the same instance sees the same value.
/// </summary>
public class GSharedBool
{
    public bool Value = false;
}
