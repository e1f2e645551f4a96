// Stand-in for uLua's LuaStringBuffer: raw bytes (a network packet) that go to and come from Lua
// as a Lua string, byte for byte.
public class LuaStringBuffer
{
    public byte[] buffer;

    public LuaStringBuffer(byte[] buf)
    {
        buffer = buf;
    }
}
