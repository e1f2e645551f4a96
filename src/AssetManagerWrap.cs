/*
 * Exposes AssetManager to Lua: Register builds a table of method callbacks and a table of property
 * getters and passes both to LuaScriptMgr.RegisterLib under the Lua name "AssetManager". Each
 * callback reads its arguments from the Lua stack L, calls into AssetManager, pushes any result
 * back and returns how many values it pushed. The instance methods read the AssetManager object
 * from stack slot 1, so Lua must call them with colon syntax, while GetUrl is static and starts
 * reading at slot 1. Down and DownDirectly accept either a .NET delegate or a plain Lua function
 * as their callback.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;

public class AssetManagerWrap {
    public AssetManagerWrap() {}

    /// <summary>
    /// Computed once and pushed by GetClassType so Lua can get the Type object without a new typeof
    /// each call.
    /// </summary>
    static Type classType = typeof(AssetManager);

    public static void Register(IntPtr L) {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("DownDirectly", DownDirectly),
            new LuaMethod("Down", Down),
            new LuaMethod("HasAssetByResNmae", HasAssetByResNmae),
            new LuaMethod("GetAssetInfo", GetAssetInfo),
            new LuaMethod("GetUrl", GetUrl),
            new LuaMethod("SetAssetsInfo", SetAssetsInfo),
            new LuaMethod("New", _CreateAssetManager),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each field is given only a getter, with null in the setter slot, so these values are
        // read from Lua but not assigned through this table.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("AssetRootPath", get_AssetRootPath, null),
            new LuaField("PersistentRootPath", get_PersistentRootPath, null),
            new LuaField("SaveRootPath", get_SaveRootPath, null),
            new LuaField("TargetPath", get_TargetPath, null),
            new LuaField("TargetVersion", get_TargetVersion, null),
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "AssetManager", typeof(AssetManager), regs, fields, typeof(System.Object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateAssetManager(IntPtr L) {
        int count = LuaDLL.lua_gettop(L);

        // The constructor wrapper accepts only a call with no arguments; any argument count other
        // than zero raises a Lua error instead of constructing.
        if (count == 0) {
            AssetManager obj = new AssetManager();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else {
            LuaDLL.luaL_error(L, "invalid arguments to method: AssetManager.New");
            return 0;
        }        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssetRootPath(IntPtr L) {
        LuaScriptMgr.Push(L, AssetManager.AssetRootPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PersistentRootPath(IntPtr L) {
        LuaScriptMgr.Push(L, AssetManager.PersistentRootPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SaveRootPath(IntPtr L) {
        LuaScriptMgr.Push(L, AssetManager.SaveRootPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TargetPath(IntPtr L) {
        LuaScriptMgr.Push(L, AssetManager.TargetPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TargetVersion(IntPtr L) {
        LuaScriptMgr.Push(L, AssetManager.TargetVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L) {
        // Instance uses PushObject rather than Push because it is a reference to an AssetManager
        // object, not a string or primitive.
        LuaScriptMgr.PushObject(L, AssetManager.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DownDirectly(IntPtr L) {
        // Expects exactly four stack values: the AssetManager self, a string, a callback and an
        // extra value of any Lua type.
        LuaScriptMgr.CheckArgsCount(L, 4);
        AssetManager obj = (AssetManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetManager");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        Action<object, UnityEngine.Object> arg1 = null;
        LuaTypes type = LuaDLL.lua_type(L, 3);

        // A non-function value in slot 3 is converted as an existing .NET delegate of the matching
        // Action type.
        if (type != LuaTypes.LUA_TFUNCTION) {
             arg1 = (Action<object, UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<object, UnityEngine.Object>));
        }
        else {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            // The Lua function is wrapped in a C# lambda. BeginPCall records the stack top, the
            // two callback values are pushed, PCall runs the function with 2 arguments and
            // EndPCall restores the stack to the recorded top. The lambda captures this call's L,
            // so it pushes onto that same Lua state whenever AssetManager invokes it.
            arg1 = (param0, param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushVarObject(L, param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        // Slot 4 is taken as a loosely typed object and passed through unchanged to AssetManager.
        object arg2 = LuaScriptMgr.GetVarObject(L, 4);
        IEnumerator o = obj.DownDirectly(arg0, arg1, arg2);
        // The returned IEnumerator is pushed to Lua as one result rather than iterated here.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Down(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        AssetManager obj = (AssetManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetManager");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        Action<object> arg1 = null;
        LuaTypes type = LuaDLL.lua_type(L, 3);

        if (type != LuaTypes.LUA_TFUNCTION) {
             arg1 = (Action<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<object>));
        }
        else {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            // Same wrapping as in DownDirectly, but the callback carries a single value, so PCall
            // is told 1 argument.
            arg1 = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushVarObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        object arg2 = LuaScriptMgr.GetVarObject(L, 4);
        IEnumerator o = obj.Down(arg0, arg1, arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasAssetByResNmae(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        AssetManager obj = (AssetManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetManager");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool o = obj.HasAssetByResNmae(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAssetInfo(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        AssetManager obj = (AssetManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetManager");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        AssetsData o = obj.GetAssetInfo(arg0);
        // The AssetsData result is pushed as an object reference, so Lua receives the same
        // instance GetAssetInfo returned.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetUrl(IntPtr L) {
        int count = LuaDLL.lua_gettop(L);

        // The overload is chosen by argument count. For example, GetUrl("a") has count 1 and calls
        // the one-string overload, and GetUrl("a", "b") has count 2 and calls the two-string one.
        // Any other count raises a Lua error.
        if (count == 1) {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            string o = AssetManager.GetUrl(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2) {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            string o = AssetManager.GetUrl(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else {
            LuaDLL.luaL_error(L, "invalid arguments to method: AssetManager.GetUrl");
            return 0;
        }        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAssetsInfo(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        AssetManager obj = (AssetManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetManager");
        // Slot 2 must hold an AssetsData object. It is cast directly, with no check for a Lua
        // table.
        AssetsData arg0 = (AssetsData)LuaScriptMgr.GetNetObject(L, 2, typeof(AssetsData));
        obj.SetAssetsInfo(arg0);
        // Returns 0 because nothing is pushed, so the Lua call yields no values.
        return 0;
    }
}
