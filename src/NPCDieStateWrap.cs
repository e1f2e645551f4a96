/*
 * Exposes NPCDieState to Lua scripts under the name NPCDieState, with MSState given as its base
 * type. Register builds a table of method callbacks and one getter/setter pair for
 * ZombieGameObjComp, then passes both to LuaScriptMgr.RegisterLib. Each callback reads its
 * arguments from the Lua stack L, forwards them to the matching NPCDieState member, pushes any
 * result and returns how many values it pushed. Lua cannot create instances, so scripts only work
 * on objects that C# has already pushed.
 */
using System;
using LuaInterface;

public class NPCDieStateWrap
{
    /// <summary>
    /// Cached once, so GetClassType pushes the same Type object on every call.
    /// </summary>
    private static Type classType = typeof(NPCDieState);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("BeginState", new LuaCSFunction(BeginState)),
            new LuaMethod("EndState", new LuaCSFunction(EndState)),
            new LuaMethod("New", new LuaCSFunction(_CreateNPCDieState)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("ZombieGameObjComp", new LuaCSFunction(get_ZombieGameObjComp), new LuaCSFunction(set_ZombieGameObjComp)),
        };

        LuaScriptMgr.RegisterLib(L, "NPCDieState", typeof(NPCDieState), methods, fields, typeof(MSState));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateNPCDieState(IntPtr L)
    {
        // Calling NPCDieState.New from Lua always raises this error, so instances have to come
        // from C#.
        LuaDLL.luaL_error(L, "NPCDieState class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ZombieGameObjComp(IntPtr L)
    {
        // Slot 1 holds the object being indexed. When it resolves to null, a plain Lua table in
        // that slot gets an unknown-member error, and any other value, such as nil, gets a
        // nil-index error.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        NPCDieState state = (NPCDieState)target;

        if (state == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ZombieGameObjComp");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ZombieGameObjComp on a nil value");
            }
        }

        // The cast makes Push use its UnityEngine.Object overload for the component.
        LuaScriptMgr.Push(L, (UnityEngine.Object)state.ZombieGameObjComp);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ZombieGameObjComp(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        NPCDieState state = (NPCDieState)target;

        if (state == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ZombieGameObjComp");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ZombieGameObjComp on a nil value");
            }
        }

        // In an assignment, slot 3 holds the new value, after the object and the member name, and
        // it is read as an MSGameObject.
        state.ZombieGameObjComp = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSGameObject));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BeginState(IntPtr L)
    {
        // This is called as state:BeginState(), so the state itself is the only argument. EndState
        // below has the same shape.
        LuaScriptMgr.CheckArgsCount(L, 1);
        NPCDieState state = (NPCDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCDieState");
        state.BeginState();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int EndState(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        NPCDieState state = (NPCDieState)LuaScriptMgr.GetUnityObjectSelf(L, 1, "NPCDieState");
        state.EndState();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both operands go through an as cast, so any value that is not a UnityEngine.Object
        // becomes null. The comparison then uses Unity's overloaded ==, which also treats a
        // destroyed object as equal to null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
