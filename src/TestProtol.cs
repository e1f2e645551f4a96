/*
 * Holds one static LuaStringBuffer that any code can read or replace.
 */
using LuaInterface;

public static class TestProtol
{
    public static LuaStringBuffer data;
}
