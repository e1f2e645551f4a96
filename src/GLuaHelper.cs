/// <summary>
/// Helper handed to the Lua side; LuaBinder registers it as "GLuaHelper". No C# script calls into it.
/// </summary>
public class GLuaHelper
{
}
