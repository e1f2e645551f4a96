/// <summary>
/// Byte-sized three-stage trap state, numbered 0 to 2.
/// </summary>
public enum TrapStatus : byte
{
    WAIT_FOR_ACTIVE = 0,
    ACTIVING = 1,
    ACTIVATED = 2,
}
