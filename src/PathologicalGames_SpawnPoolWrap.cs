/*
 * Exposes the pooling component PathologicalGames.SpawnPool to Lua scripts through LuaInterface.
 * Register builds one table of method callbacks and one of field accessors and hands both to
 * LuaScriptMgr.RegisterLib; from then on, Lua calls land in the static functions below. Each
 * callback reads its arguments from the Lua stack L, with the SpawnPool instance in slot 1. It
 * then calls the matching C# member, pushes any result and returns the number of values pushed,
 * following the lua_CFunction convention. Overloads are resolved here by argument count and, where
 * counts collide, by CheckTypes tests tried in order, so the first matching branch wins.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
public class PathologicalGames_SpawnPoolWrap
{
	/// <summary>
	/// Held in a static field so GetClassType can push it without recomputing it. It is the only
	/// state the callbacks share.
	/// </summary>
	private static Type classType = typeof(PathologicalGames.SpawnPool);
	/// <summary>
	/// Must run for a Lua state before scripts use PathologicalGames.SpawnPool. The strings in both
	/// arrays are the exact keys Lua sees, so renaming one changes the script-facing API even if
	/// the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Maps Lua method names to callbacks. Besides the pool's own members, this includes
		// list-style members that forward to the component's indexer and collection methods. It
		// also covers New, GetClassType and the __tostring and __eq metamethods.
		LuaMethod[] methods =
		{
			new LuaMethod("CreatePrefabPool", CreatePrefabPool),
			new LuaMethod("Add", Add),
			new LuaMethod("Remove", Remove),
			new LuaMethod("HasPrefab", HasPrefab),
			new LuaMethod("Spawn", Spawn),
			new LuaMethod("Despawn", Despawn),
			new LuaMethod("DespawnAll", DespawnAll),
			new LuaMethod("IsSpawned", IsSpawned),
			new LuaMethod("GetPrefabPool", GetPrefabPool),
			new LuaMethod("GetPrefab", GetPrefab),
			new LuaMethod("ToString", ToString),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("Contains", Contains),
			new LuaMethod("CopyTo", CopyTo),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("IndexOf", IndexOf),
			new LuaMethod("Insert", Insert),
			new LuaMethod("RemoveAt", RemoveAt),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreatePathologicalGames_SpawnPool),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. Entries given a null setter (group,
		// prefabPools, Count and IsReadOnly) have no write path here, so Lua can read them but not
		// assign them.
		LuaField[] fields =
		{
			new LuaField("poolName", get_poolName, set_poolName),
			new LuaField("matchPoolScale", get_matchPoolScale, set_matchPoolScale),
			new LuaField("matchPoolLayer", get_matchPoolLayer, set_matchPoolLayer),
			new LuaField("dontReparent", get_dontReparent, set_dontReparent),
			new LuaField("_dontDestroyOnLoad", get__dontDestroyOnLoad, set__dontDestroyOnLoad),
			new LuaField("logMessages", get_logMessages, set_logMessages),
			new LuaField("_perPrefabPoolOptions", get__perPrefabPoolOptions, set__perPrefabPoolOptions),
			new LuaField("prefabsFoldOutStates", get_prefabsFoldOutStates, set_prefabsFoldOutStates),
			new LuaField("maxParticleDespawnTime", get_maxParticleDespawnTime, set_maxParticleDespawnTime),
			new LuaField("prefabs", get_prefabs, set_prefabs),
			new LuaField("_editorListItemStates", get__editorListItemStates, set__editorListItemStates),
			new LuaField("defaultObjectActive", get_defaultObjectActive, set_defaultObjectActive),
			new LuaField("preloadPrefabRecycle", get_preloadPrefabRecycle, set_preloadPrefabRecycle),
			new LuaField("dontDestroyOnLoad", get_dontDestroyOnLoad, set_dontDestroyOnLoad),
			new LuaField("group", get_group, null),
			new LuaField("prefabPools", get_prefabPools, null),
			new LuaField("Count", get_Count, null),
			new LuaField("IsReadOnly", get_IsReadOnly, null),
		};

		// Registers under the dotted name scripts use. It passes typeof(MonoBehaviour) as the base
		// type, which ties this registration to the one for that class.
		LuaScriptMgr.RegisterLib(L, "PathologicalGames.SpawnPool", typeof(PathologicalGames.SpawnPool), methods, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Bound to New. SpawnPool derives from MonoBehaviour, which Unity does not let scripts build
	/// with a constructor, so every call raises a Lua error instead of returning an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreatePathologicalGames_SpawnPool(IntPtr L)
	{
		// luaL_error raises a Lua error rather than returning a result; the return below only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "PathologicalGames.SpawnPool class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type for SpawnPool so Lua code can pass it wherever a Type is expected. It
	/// returns 1 because exactly one value was pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Shared getter pattern for every get_ function below. Slot 1 should hold the SpawnPool, and a
	/// null result means it held no mapped instance. If slot 1 is a table, the lookup was made on
	/// the class table itself and is reported as an unknown member; any other value is reported as
	/// indexing nil. With a valid instance, the field value is pushed and 1 is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_poolName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null object of some other type makes this C# cast throw InvalidCastException
		// rather than take the Lua error path below.
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			// The Lua type of slot 1 is read only on the null path, to pick which message to
			// raise.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name poolName");
			else
				LuaDLL.luaL_error(L, "attempt to index poolName on a nil value");
		}

		// poolName is a string and is pushed as a Lua string.
		LuaScriptMgr.Push(L, obj.poolName);
		return 1;
	}

	/// <summary>
	/// Reads the matchPoolScale flag and pushes it as a Lua boolean; null handling is as in
	/// get_poolName.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_matchPoolScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name matchPoolScale");
			else
				LuaDLL.luaL_error(L, "attempt to index matchPoolScale on a nil value");
		}

		LuaScriptMgr.Push(L, obj.matchPoolScale);
		return 1;
	}

	/// <summary>
	/// Reads the matchPoolLayer flag and pushes it as a Lua boolean; null handling is as in
	/// get_poolName.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_matchPoolLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name matchPoolLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index matchPoolLayer on a nil value");
		}

		LuaScriptMgr.Push(L, obj.matchPoolLayer);
		return 1;
	}

	/// <summary>
	/// Reads the dontReparent flag and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dontReparent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dontReparent");
			else
				LuaDLL.luaL_error(L, "attempt to index dontReparent on a nil value");
		}

		LuaScriptMgr.Push(L, obj.dontReparent);
		return 1;
	}

	/// <summary>
	/// Reads the underscore-prefixed _dontDestroyOnLoad field. This is a separate registration from
	/// dontDestroyOnLoad further down, and each reads its own member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__dontDestroyOnLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _dontDestroyOnLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index _dontDestroyOnLoad on a nil value");
		}

		LuaScriptMgr.Push(L, obj._dontDestroyOnLoad);
		return 1;
	}

	/// <summary>
	/// Reads the logMessages flag and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_logMessages(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name logMessages");
			else
				LuaDLL.luaL_error(L, "attempt to index logMessages on a nil value");
		}

		LuaScriptMgr.Push(L, obj.logMessages);
		return 1;
	}

	/// <summary>
	/// _perPrefabPoolOptions is a List&lt;PrefabPool&gt; (see its setter), so it goes through
	/// PushObject as a .NET object rather than through the scalar Push overloads.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__perPrefabPoolOptions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _perPrefabPoolOptions");
			else
				LuaDLL.luaL_error(L, "attempt to index _perPrefabPoolOptions on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj._perPrefabPoolOptions);
		return 1;
	}

	/// <summary>
	/// prefabsFoldOutStates is a Dictionary&lt;object, bool&gt; and is pushed with PushObject as a
	/// .NET object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prefabsFoldOutStates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prefabsFoldOutStates");
			else
				LuaDLL.luaL_error(L, "attempt to index prefabsFoldOutStates on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.prefabsFoldOutStates);
		return 1;
	}

	/// <summary>
	/// maxParticleDespawnTime is a float; Push widens it to a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxParticleDespawnTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxParticleDespawnTime");
			else
				LuaDLL.luaL_error(L, "attempt to index maxParticleDespawnTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.maxParticleDespawnTime);
		return 1;
	}

	/// <summary>
	/// prefabs is a PrefabsDict (see set_prefabs) and is handed to Lua with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prefabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prefabs");
			else
				LuaDLL.luaL_error(L, "attempt to index prefabs on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.prefabs);
		return 1;
	}

	/// <summary>
	/// _editorListItemStates is a Dictionary&lt;object, bool&gt;, pushed with PushObject like
	/// prefabsFoldOutStates.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__editorListItemStates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _editorListItemStates");
			else
				LuaDLL.luaL_error(L, "attempt to index _editorListItemStates on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj._editorListItemStates);
		return 1;
	}

	/// <summary>
	/// Reads the defaultObjectActive flag and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defaultObjectActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultObjectActive");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultObjectActive on a nil value");
		}

		LuaScriptMgr.Push(L, obj.defaultObjectActive);
		return 1;
	}

	/// <summary>
	/// Reads the preloadPrefabRecycle flag and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_preloadPrefabRecycle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name preloadPrefabRecycle");
			else
				LuaDLL.luaL_error(L, "attempt to index preloadPrefabRecycle on a nil value");
		}

		LuaScriptMgr.Push(L, obj.preloadPrefabRecycle);
		return 1;
	}

	/// <summary>
	/// Reads dontDestroyOnLoad, which is distinct from the underscore-prefixed _dontDestroyOnLoad
	/// above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dontDestroyOnLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dontDestroyOnLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index dontDestroyOnLoad on a nil value");
		}

		LuaScriptMgr.Push(L, obj.dontDestroyOnLoad);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, because Register gives it a null setter. The group value is pushed
	/// through the general Push overload.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_group(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name group");
			else
				LuaDLL.luaL_error(L, "attempt to index group on a nil value");
		}

		LuaScriptMgr.Push(L, obj.group);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua; prefabPools is pushed with PushObject as a .NET object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_prefabPools(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prefabPools");
			else
				LuaDLL.luaL_error(L, "attempt to index prefabPools on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.prefabPools);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua; pushes whatever count the component reports as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Count");
			else
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua; pushes the component's IsReadOnly value as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsReadOnly(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsReadOnly");
			else
				LuaDLL.luaL_error(L, "attempt to index IsReadOnly on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsReadOnly);
		return 1;
	}

	/// <summary>
	/// Shared setter pattern for every set_ function below. Slot 1 is the instance, checked exactly
	/// as in the getters, and the new value is read from slot 3; slot 2 is not read. Nothing is
	/// pushed, so the setter returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_poolName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name poolName");
			else
				LuaDLL.luaL_error(L, "attempt to index poolName on a nil value");
		}

		// GetString converts slot 3 to a C# string before the assignment.
		obj.poolName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_matchPoolScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name matchPoolScale");
			else
				LuaDLL.luaL_error(L, "attempt to index matchPoolScale on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for matchPoolScale.
		obj.matchPoolScale = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_matchPoolLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name matchPoolLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index matchPoolLayer on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for matchPoolLayer.
		obj.matchPoolLayer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dontReparent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dontReparent");
			else
				LuaDLL.luaL_error(L, "attempt to index dontReparent on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for dontReparent.
		obj.dontReparent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__dontDestroyOnLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _dontDestroyOnLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index _dontDestroyOnLoad on a nil value");
		}

		// Writes only the underscore-prefixed field; set_dontDestroyOnLoad writes the other
		// member.
		obj._dontDestroyOnLoad = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_logMessages(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name logMessages");
			else
				LuaDLL.luaL_error(L, "attempt to index logMessages on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for logMessages.
		obj.logMessages = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__perPrefabPoolOptions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _perPrefabPoolOptions");
			else
				LuaDLL.luaL_error(L, "attempt to index _perPrefabPoolOptions on a nil value");
		}

		// Fetches slot 3 as a List<PrefabPool> and casts it. The assignment replaces the whole
		// list reference rather than editing its entries.
		obj._perPrefabPoolOptions = (System.Collections.Generic.List<PathologicalGames.PrefabPool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<PathologicalGames.PrefabPool>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prefabsFoldOutStates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prefabsFoldOutStates");
			else
				LuaDLL.luaL_error(L, "attempt to index prefabsFoldOutStates on a nil value");
		}

		// Fetches slot 3 as a Dictionary<object, bool> and replaces the whole prefabsFoldOutStates
		// reference.
		obj.prefabsFoldOutStates = (System.Collections.Generic.Dictionary<object, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<object, bool>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxParticleDespawnTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name maxParticleDespawnTime");
			else
				LuaDLL.luaL_error(L, "attempt to index maxParticleDespawnTime on a nil value");
		}

		// Lua numbers are doubles, so the value is narrowed to float. For example, 0.1 becomes the
		// nearest float, about 0.100000001.
		obj.maxParticleDespawnTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prefabs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prefabs");
			else
				LuaDLL.luaL_error(L, "attempt to index prefabs on a nil value");
		}

		// Fetches slot 3 as a PrefabsDict and replaces the prefabs reference with it.
		obj.prefabs = (PathologicalGames.PrefabsDict)LuaScriptMgr.GetNetObject(L, 3, typeof(PathologicalGames.PrefabsDict));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__editorListItemStates(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name _editorListItemStates");
			else
				LuaDLL.luaL_error(L, "attempt to index _editorListItemStates on a nil value");
		}

		// Fetches slot 3 as a Dictionary<object, bool> and replaces the _editorListItemStates
		// reference with it.
		obj._editorListItemStates = (System.Collections.Generic.Dictionary<object, bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<object, bool>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defaultObjectActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultObjectActive");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultObjectActive on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for defaultObjectActive.
		obj.defaultObjectActive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_preloadPrefabRecycle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name preloadPrefabRecycle");
			else
				LuaDLL.luaL_error(L, "attempt to index preloadPrefabRecycle on a nil value");
		}

		// GetBoolean converts slot 3 to a C# bool for preloadPrefabRecycle.
		obj.preloadPrefabRecycle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dontDestroyOnLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dontDestroyOnLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index dontDestroyOnLoad on a nil value");
		}

		// Writes dontDestroyOnLoad, leaving _dontDestroyOnLoad untouched.
		obj.dontDestroyOnLoad = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Bound to __tostring. A mapped instance yields its C# ToString. Otherwise a fixed label is
	/// pushed, for example when tostring is applied to the class table itself.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: PathologicalGames.SpawnPool");

		return 1;
	}

	/// <summary>
	/// Requires exactly two stack values: the pool from a colon call and a PrefabPool object. It
	/// forwards them and pushes nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreatePrefabPool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		PathologicalGames.PrefabPool arg0 = (PathologicalGames.PrefabPool)LuaScriptMgr.GetNetObject(L, 2, typeof(PathologicalGames.PrefabPool));
		obj.CreatePrefabPool(arg0);
		return 0;
	}

	/// <summary>
	/// Chooses an overload by argument count alone, with no type checks. A count of 2 calls
	/// Add(Transform), and a count of 5 calls Add(Transform, string, bool, bool). Counts of 3 or 4
	/// raise an error. For example, pool:Add(t) arrives with count 2, because the colon call puts
	/// the pool in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
			obj.Add(arg0);
			return 0;
		}
		else if (count == 5)
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
			// Slots 3 to 5 are read positionally: a string, then two booleans, in the same order
			// as the C# parameters.
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.Add(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: PathologicalGames.SpawnPool.Add");
			return 0;
		}
	}

	/// <summary>
	/// Requires the pool and one Transform, forwards them to the component's Remove, and pushes
	/// nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		obj.Remove(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a prefab name string from slot 2 and pushes the component's boolean answer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPrefab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.HasPrefab(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches Spawn first on argument count (2 to 6) and then on CheckTypes, trying branches
	/// top to bottom. For example, pool:Spawn("x", pos, rot) has count 4. The ParticleEmitter,
	/// Transform and ParticleSystem tests fail on the string in slot 2, so the string branch calls
	/// Spawn(string, Vector3, Quaternion) and pushes the Transform it returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Spawn(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starts at slot 1, so each type list begins with SpawnPool for the instance,
		// followed by one type per argument.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			// The type was already confirmed by CheckTypes, so the value is fetched with
			// GetLuaObject and cast directly instead of going through GetUnityObject.
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Transform o = obj.Spawn(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(string)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			Transform o = obj.Spawn(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(AudioSource)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			AudioSource arg0 = (AudioSource)LuaScriptMgr.GetLuaObject(L, 2);
			AudioSource o = obj.Spawn(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(AudioSource), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			AudioSource arg0 = (AudioSource)LuaScriptMgr.GetLuaObject(L, 2);
			Transform arg1 = (Transform)LuaScriptMgr.GetLuaObject(L, 3);
			AudioSource o = obj.Spawn(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(string), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			Transform arg1 = (Transform)LuaScriptMgr.GetLuaObject(L, 3);
			Transform o = obj.Spawn(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Transform arg1 = (Transform)LuaScriptMgr.GetLuaObject(L, 3);
			Transform o = obj.Spawn(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(ParticleEmitter), typeof(LuaTable), typeof(LuaTable)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			ParticleEmitter arg0 = (ParticleEmitter)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			ParticleEmitter o = obj.Spawn(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform), typeof(LuaTable), typeof(LuaTable)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform o = obj.Spawn(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(ParticleSystem), typeof(LuaTable), typeof(LuaTable)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			ParticleSystem arg0 = (ParticleSystem)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			ParticleSystem o = obj.Spawn(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(string), typeof(LuaTable), typeof(LuaTable)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform o = obj.Spawn(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(AudioSource), typeof(LuaTable), typeof(LuaTable)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			AudioSource arg0 = (AudioSource)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			AudioSource o = obj.Spawn(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(ParticleSystem), typeof(LuaTable), typeof(LuaTable), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			ParticleSystem arg0 = (ParticleSystem)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform arg3 = (Transform)LuaScriptMgr.GetLuaObject(L, 5);
			ParticleSystem o = obj.Spawn(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform), typeof(LuaTable), typeof(LuaTable), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform arg3 = (Transform)LuaScriptMgr.GetLuaObject(L, 5);
			Transform o = obj.Spawn(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(string), typeof(LuaTable), typeof(LuaTable), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform arg3 = (Transform)LuaScriptMgr.GetLuaObject(L, 5);
			Transform o = obj.Spawn(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(AudioSource), typeof(LuaTable), typeof(LuaTable), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			AudioSource arg0 = (AudioSource)LuaScriptMgr.GetLuaObject(L, 2);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			Transform arg3 = (Transform)LuaScriptMgr.GetLuaObject(L, 5);
			AudioSource o = obj.Spawn(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			ParticleEmitter arg0 = (ParticleEmitter)LuaScriptMgr.GetUnityObject(L, 2, typeof(ParticleEmitter));
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			Color arg4 = LuaScriptMgr.GetColor(L, 6);
			ParticleEmitter o = obj.Spawn(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached when no branch matched, for example a count of 1, or a count of 2 whose slot
			// 2 is a number.
			LuaDLL.luaL_error(L, "invalid arguments to method: PathologicalGames.SpawnPool.Spawn");
			return 0;
		}
	}

	/// <summary>
	/// A count of 2 takes a Transform without a type check. A count of 3 uses CheckTypes to tell a
	/// delay (a number) from a parent (a Transform). A count of 4 takes a Transform, a number and a
	/// Transform. For example, pool:Despawn(t, 2.5) has count 3 and takes the float branch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Despawn(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
			obj.Despawn(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform), typeof(float)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			// Read directly with lua_tonumber, because CheckTypes has already matched slot 3 as a
			// number; the double is then narrowed to float.
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			obj.Despawn(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Transform arg1 = (Transform)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Despawn(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
			// The four-argument branch has no CheckTypes, so it relies on GetNumber and
			// GetUnityObject to convert slots 3 and 4.
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			Transform arg2 = (Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(Transform));
			obj.Despawn(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: PathologicalGames.SpawnPool.Despawn");
			return 0;
		}
	}

	/// <summary>
	/// Takes only the pool itself and forwards to the component's DespawnAll.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DespawnAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		obj.DespawnAll();
		return 0;
	}

	/// <summary>
	/// Takes a Transform from slot 2 and pushes the component's boolean answer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsSpawned(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		bool o = obj.IsSpawned(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts either a GameObject or a Transform, with GameObject tested first. The PrefabPool
	/// found is pushed with PushObject; any other argument type raises an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPrefabPool(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(GameObject)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			PathologicalGames.PrefabPool o = obj.GetPrefabPool(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			PathologicalGames.PrefabPool o = obj.GetPrefabPool(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: PathologicalGames.SpawnPool.GetPrefabPool");
			return 0;
		}
	}

	/// <summary>
	/// The result type follows the argument type: a GameObject in gives a GameObject out, and a
	/// Transform in gives a Transform out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPrefab(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(GameObject)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 2);
			GameObject o = obj.GetPrefab(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PathologicalGames.SpawnPool), typeof(Transform)))
		{
			PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			Transform o = obj.GetPrefab(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: PathologicalGames.SpawnPool.GetPrefab");
			return 0;
		}
	}

	/// <summary>
	/// Explicit ToString method. Unlike __tostring, it requires exactly one argument and goes
	/// through GetUnityObjectSelf instead of falling back to a fixed label.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The index is truncated toward zero by the int cast (2.9 becomes 2, and -0.5 becomes 0). It
	/// is passed to the component's indexer unchanged, with no shift from Lua's 1-based convention.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Transform o = obj[arg0];
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the pool, a numeric index (truncated as in get_Item) and a Transform, then assigns
	/// through the component's indexer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Transform arg1 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		obj[arg0] = arg1;
		return 0;
	}

	/// <summary>
	/// Takes a Transform from slot 2 and pushes the component's boolean answer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Contains(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		bool o = obj.Contains(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetArrayObject converts slot 2 to a Transform[]; slot 3 is the starting index, truncated to
	/// int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CopyTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		Transform[] arg0 = (Transform[])LuaScriptMgr.GetArrayObject<Transform>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CopyTo(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Pushes the IEnumerator&lt;Transform&gt; that the component returns, as a single value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		IEnumerator<Transform> o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the integer index the component returns for the Transform, with no conversion to
	/// Lua's 1-based style.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IndexOf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		int o = obj.IndexOf(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the index in slot 2 and the Transform in slot 3, the same order as the C# parameters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Insert(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Transform arg1 = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
		obj.Insert(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The index is truncated to int, as in get_Item, and passed on unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveAt(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only the pool and forwards to the component's Clear.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PathologicalGames.SpawnPool obj = (PathologicalGames.SpawnPool)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PathologicalGames.SpawnPool");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// Bound to __eq. Each operand is converted with as, so any value that is not a
	/// UnityEngine.Object becomes null. For example, two non-Unity values both become null and
	/// compare equal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's == overload, so a destroyed instance compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
