// Stand-in for uLua's Debugger: the log calls Lua scripts make (through DebuggerWrap), handed on
// to the engine's Debug log.
using UnityEngine;

public static class Debugger
{
    public static void Log(string str)
    {
        Debug.Log(str);
    }

    public static void LogWarning(string str)
    {
        Debug.LogWarning(str);
    }

    public static void LogError(string str)
    {
        Debug.LogError(str);
    }
}
