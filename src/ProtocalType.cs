/// <summary>
/// Byte-sized enum of four protocol options, numbered 0 to 3.
/// </summary>
public enum ProtocalType : byte
{
    BINARY = 0,
    PB_LUA = 1,
    PBC = 2,
    SPROTO = 3,
}
