/*
 * Exposes the SpawnManager pooling singleton to Lua as the library SpawnManager, registered with
 * GUnitySingleton<SpawnManager> as its base type. Each callback pulls arguments off the Lua stack
 * by position, forwards them to a SpawnManager member and returns the number of results it pushed.
 * Most calls go to static members, but the three-argument forms of DespawnBullet and DespawnEffect
 * take the SpawnManager instance from slot 1 and push back the IEnumerator it returns. Overloaded
 * calls are chosen by argument count and, for Despawn, also by the Lua types of the arguments.
 */
using System;
using LuaInterface;

public class SpawnManagerWrap
{
    static System.Type classType = typeof(SpawnManager);

	public static void Register(System.IntPtr L)
	{
        LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("PreloadBullet", PreloadBullet),
			new LuaMethod("PreloadEffect", PreloadEffect),
			new LuaMethod("DespawnBullet", DespawnBullet),
			new LuaMethod("DespawnEffect", DespawnEffect),
			new LuaMethod("SpawnEffect", SpawnEffect),
			new LuaMethod("Spawn", Spawn),
			new LuaMethod("IsDespawn", IsDespawn),
			new LuaMethod("Despawn", Despawn),
			new LuaMethod("DespawnInEditor", DespawnInEditor),
			new LuaMethod("New", _CreateSpawnManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

        // No fields are exposed, so scripts reach SpawnManager only through the methods listed
        // above.
        LuaField[] fields = new LuaField[] 
		{
		};

        LuaScriptMgr.RegisterLib(L, "SpawnManager", typeof(SpawnManager), reg, fields, typeof(GUnitySingleton<SpawnManager>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSpawnManager(System.IntPtr L)
	{
		// Construction from Lua is refused: New always raises a Lua error.
		LuaDLL.luaL_error(L, "SpawnManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBullet(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		// The preload count is truncated from the Lua number, so 4.9 becomes 4.
		int preloadNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		SpawnManager.PreloadBullet(path, preloadNumber);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadEffect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		int preloadNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		SpawnManager.PreloadEffect(path, preloadNumber);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DespawnBullet(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One argument selects the static DespawnBullet(Transform), which pushes nothing back.
		if (count == 1)
		{
			UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
			SpawnManager.DespawnBullet(t);
			return 0;
		}
		else if (count == 3)
		{
			// With three arguments, slot 1 must hold the SpawnManager instance, as in a colon call
			// mgr:DespawnBullet(t, delay), and the IEnumerator it returns is pushed as the single
			// result.
			SpawnManager obj = (SpawnManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnManager");
			UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			float delay = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Collections.IEnumerator o = obj.DespawnBullet(t,delay);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any argument count other than 1 or 3 is rejected.
			LuaDLL.luaL_error(L, "invalid arguments to method: SpawnManager.DespawnBullet");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DespawnEffect(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Mirrors DespawnBullet: one argument is the static form, and three arguments take the
		// instance from slot 1 and return its IEnumerator.
		if (count == 1)
		{
			UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
			SpawnManager.DespawnEffect(t);
			return 0;
		}
		else if (count == 3)
		{
			SpawnManager obj = (SpawnManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SpawnManager");
			UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			float delay = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Collections.IEnumerator o = obj.DespawnEffect(t,delay);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SpawnManager.DespawnEffect");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnEffect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		SpawnManager.SpawnEffect(t);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spawn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must convert to an EPoolTypes value before the transform in slot 2 is read.
		EPoolTypes ePoolType = (EPoolTypes)LuaScriptMgr.GetNetObject(L, 1, typeof(EPoolTypes));
		UnityEngine.Transform t = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		SpawnManager.Spawn(ePoolType, t);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDespawn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		EPoolTypes ePoolType = (EPoolTypes)LuaScriptMgr.GetNetObject(L, 1, typeof(EPoolTypes));
		UnityEngine.Transform trans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// The bool result is pushed back as a Lua boolean.
		bool o = SpawnManager.IsDespawn(ePoolType, trans);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Despawn(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// Two arguments always take the pool-type overload with no type check, unlike the
			// three-argument branches below.
			EPoolTypes ePoolType = (EPoolTypes)LuaScriptMgr.GetNetObject(L, 1, typeof(EPoolTypes));
			UnityEngine.Transform trans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			SpawnManager.Despawn(ePoolType, trans);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Transform), typeof(bool)))
		{
			// Three-argument calls are told apart by type, and string, Transform, bool is tested
			// first; since CheckTypes has already matched the slots, the values are read with the
			// plain getters.
			string name = LuaScriptMgr.GetString(L, 1);
			UnityEngine.Transform trans = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			// lua_toboolean follows Lua truthiness, so only nil and false give false.
			bool delayDestruct = LuaDLL.lua_toboolean(L, 3);
			SpawnManager.Despawn(name, trans, delayDestruct);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(EPoolTypes), typeof(UnityEngine.Transform), typeof(float)))
		{
			EPoolTypes ePoolType = (EPoolTypes)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Transform trans = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
			// The delay arrives as a double and is narrowed to float.
			float delayDestruct = (float)LuaDLL.lua_tonumber(L, 3);
			SpawnManager.Despawn(ePoolType, trans, delayDestruct);
			return 0;
		}
		else
		{
			// Reached for any other argument count, or for three arguments that match neither type
			// pattern, such as (EPoolTypes, Transform, true).
			LuaDLL.luaL_error(L, "invalid arguments to method: SpawnManager.Despawn");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DespawnInEditor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string folder = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform transform = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		SpawnManager.DespawnInEditor(folder, transform);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands go through 'as', so anything that is not a UnityEngine.Object becomes
		// null, and two such values compare equal.
		UnityEngine.Object o1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object o2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to
		// null.
		bool o = o1 == o2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
