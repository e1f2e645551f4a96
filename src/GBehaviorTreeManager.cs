/*
 * Wraps a Lua BehaviorTreeManager module. Each method forwards its arguments to the Lua function
 * of the same name and, where a value is returned, casts the first result to LuaTable.
 */
using LuaInterface;
using UnityEngine;

public class GBehaviorTreeManager : GLuaBehaviour
{
    private static GBehaviorTreeManager _instance;
	public static GBehaviorTreeManager Instance {
        get {
            return _instance;
        }
    }

    public void Awake()
    {
		base.Awake();
        _instance = this;
    }

	/// <summary>
	/// Returns null when the call yields no results; a first result that is not a LuaTable makes
	/// the cast throw.
	/// </summary>
	public LuaTable New(string szActionType, string szData)
	{
		object[] results = CallMethod("New", new object[]{ szActionType, szData });
		if (results != null)
		{
			return (LuaTable)results[0];
		}
		return null;
	}
	public LuaTable NewWithData(string szActionType, LuaTable valueTable)
	{
		object[] results = CallMethod("NewWithData", new object[]{ szActionType, valueTable});
		if (results != null)
		{
			return (LuaTable)results[0];
		}
		return null;
	}
	public void Delete(LuaTable action)
	{
		CallMethod("Delete", new object[]{ action});
	}
	public void Invoke(LuaTable action, string func)
	{
		CallMethod("Invoke", new object[] { action, func });
	}
	/// <summary>
	/// Overrides the base call, so the module name is fixed and the base's initialize check is
	/// skipped.
	/// </summary>
	protected override object[] CallMethod(string func, params object[] args)
	{
		return Util.CallMethod("BehaviorTreeManager", func, args);
	}

    public static string Print(string msg)
    {
        return "reply: " + msg;
    }
}
