/*
 * Binds instances of EnemyDieState to Lua, registered with DieState as its base type. Lua cannot
 * build one, because New always raises an error, so instances must come from C#. Method callbacks
 * take the instance from slot 1 through GetUnityObjectSelf and call Update,
 * InitializeAfterLoadData, BeginState or EndState with no further arguments. Field accessors
 * resolve the target through GetLuaObject, raise an error when it resolves to null, and then read
 * or write one member. Only ZombieGameObjComp can be read; the weapon fields and AttackTransform
 * are write-only. The __eq entry makes Lua == compare using Unity object equality.
 */
using System;
using LuaInterface;
using UnityEngine;
public class EnemyDieStateWrap
{
	public EnemyDieStateWrap()
	{
	}

    private static Type classType = typeof(EnemyDieState);

	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("InitializeAfterLoadData", InitializeAfterLoadData),
			new LuaMethod("BeginState", BeginState),
			new LuaMethod("EndState", EndState),
			new LuaMethod("New", _CreateEnemyDieState),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null getter makes a field write-only from Lua. Only ZombieGameObjComp has both a
		// getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ZombieGameObjComp", get_ZombieGameObjComp, set_ZombieGameObjComp),
			new LuaField("WeaponType", null, set_WeaponType),
			new LuaField("WeaponDieSkeleton", null, set_WeaponDieSkeleton),
			new LuaField("WeaponDieAni", null, set_WeaponDieAni),
			new LuaField("WeaponDieEffect", null, set_WeaponDieEffect),
			new LuaField("AttackTransform", null, set_AttackTransform),
		};

		// DieState goes in the base-type position where the table wrappers pass System.Object.
		LuaScriptMgr.RegisterLib(L, "EnemyDieState", typeof(EnemyDieState), regs, fields, typeof(DieState));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEnemyDieState(IntPtr L)
	{
		// Construction is refused for any argument count, and no instance is created.
		LuaDLL.luaL_error(L, "EnemyDieState class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZombieGameObjComp(IntPtr L)
    {
		// Slot 1 is the value being indexed, resolved to its C# instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        // A null target is split by its Lua type. A table in slot 1 gets an unknown-member
        // message, while anything else, such as nil, gets an index-on-nil message.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ZombieGameObjComp");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index ZombieGameObjComp on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ZombieGameObjComp);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponType(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WeaponType");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index WeaponType on a nil value");
            }
        }

        // Slot 3 holds the assigned value, converted to the EWeaponAttackTypes enum through
        // GetNetObject.
        obj.WeaponType = (EWeaponAttackTypes)LuaScriptMgr.GetNetObject(L, 3, typeof(EWeaponAttackTypes));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponDieSkeleton(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
            }
        }

        // This setter and the next two read slot 3 with GetString and store the string as given.
        obj.WeaponDieSkeleton = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponDieAni(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
            }
        }

        obj.WeaponDieAni = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponDieEffect(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
            }
        }

        obj.WeaponDieEffect = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackTransform(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AttackTransform");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index AttackTransform on a nil value");
            }
        }

        // Unity types such as Transform and MSGameObject are read with GetUnityObject and the
        // expected type.
        obj.AttackTransform = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZombieGameObjComp(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		EnemyDieState obj = (EnemyDieState)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ZombieGameObjComp");
            }
            else
            {
			    LuaDLL.luaL_error(L, "attempt to index ZombieGameObjComp on a nil value");
            }
        }

        obj.ZombieGameObjComp = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSGameObject));
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
    {
		// Each method binding expects exactly one argument, the instance itself, as passed by
		// obj:Update() from Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
        EnemyDieState obj = (EnemyDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EnemyDieState");
        obj.Update();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeAfterLoadData(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        EnemyDieState obj = (EnemyDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EnemyDieState");
        obj.InitializeAfterLoadData();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginState(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        EnemyDieState obj = (EnemyDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EnemyDieState");
        obj.BeginState();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndState(IntPtr L)
    {
		LuaScriptMgr.CheckArgsCount(L, 1);
        EnemyDieState obj = (EnemyDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EnemyDieState");
        obj.EndState();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts turn any non-Unity value into null, so two such values compare equal.
        // Unity's overloaded == also treats a destroyed object as equal to null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        // The comparison result is pushed as a Lua boolean, the single value returned.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
