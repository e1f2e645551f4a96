/*
 * Exposes the static PathologicalGames.PoolManager to Lua under its dotted name. Register hands
 * LuaScriptMgr.RegisterLib a method table and a Pools field, and each callback reads its arguments
 * from the Lua stack, calls the matching static member, pushes the result and returns the count of
 * values pushed.
 */
using System;
using LuaInterface;

public class PathologicalGames_PoolManagerWrap
{
	/// <summary>
	/// Cached once and pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(PathologicalGames.PoolManager);
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetPool", GetPool),
			new LuaMethod("Create", Create),
			new LuaMethod("New", _CreatePathologicalGames_PoolManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Pools is given a getter and null as its setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Pools", get_Pools, null),
		};

		LuaScriptMgr.RegisterLib(L, "PathologicalGames.PoolManager", typeof(PathologicalGames.PoolManager), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePathologicalGames_PoolManager(IntPtr L)
	{
		// Calling New from Lua raises a Lua error instead of building an instance.
		LuaDLL.luaL_error(L, "PathologicalGames.PoolManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pools(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, PathologicalGames.PoolManager.Pools);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPool(IntPtr L)
	{
		// Expects exactly one argument, the pool name at stack index 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string poolName = LuaScriptMgr.GetLuaString(L, 1);
		PathologicalGames.SpawnPool o = PathologicalGames.PoolManager.GetPool(poolName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Create(IntPtr L)
	{
		// Same argument check and push pattern as GetPool.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string poolName = LuaScriptMgr.GetLuaString(L, 1);
		PathologicalGames.SpawnPool o = PathologicalGames.PoolManager.Create(poolName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
