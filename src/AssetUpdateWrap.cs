/*
 * Exposes the AssetUpdate MonoBehaviour to Lua scripts. Register passes LuaScriptMgr.RegisterLib
 * two tables under the name "AssetUpdate": callbacks for its methods, and getter/setter pairs for
 * its fields. Every callback follows the Lua C-function convention. It reads its inputs from the
 * stack of state L, calls the matching AssetUpdate member, pushes any result and returns how many
 * values it pushed. Instance field callbacks take the object from stack slot 1, and setters take
 * the new value from slot 3. The Instance, persistentSetting and streamingSetting accessors read
 * or write AssetUpdate's own members and never look at slot 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Static glue between Lua and AssetUpdate; it keeps no per-call state, only the cached classType.
/// </summary>
public class AssetUpdateWrap
{
    /// <summary>
    /// Must run against a live Lua state before any Lua code refers to AssetUpdate, since the name
    /// is created by this registration.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // The string on each entry is the name Lua code uses; "New" and "__eq" are the constructor
        // and equality hooks rather than AssetUpdate methods.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("SetVersionState", SetVersionState),
            new LuaMethod("CheckAndUpdateVersion", CheckAndUpdateVersion),
            new LuaMethod("CheckAsstes", CheckAsstes),
            new LuaMethod("ShowNetTips", ShowNetTips),
            new LuaMethod("OnUpdateProgram", OnUpdateProgram),
            new LuaMethod("OnOkDownloadNotWifi", OnOkDownloadNotWifi),
            new LuaMethod("OnCancelDownloadNotWifi", OnCancelDownloadNotWifi),
            new LuaMethod("New", _CreateAssetUpdate),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // A null setter, as for Instance, makes that field read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ObjState", get_ObjState, set_ObjState),
            new LuaField("noticeTxt", get_noticeTxt, set_noticeTxt),
            new LuaField("DownloadAssetTip", get_DownloadAssetTip, set_DownloadAssetTip),
            new LuaField("SizeTip", get_SizeTip, set_SizeTip),
            new LuaField("NetTipBtn", get_NetTipBtn, set_NetTipBtn),
            new LuaField("DownProgress", get_DownProgress, set_DownProgress),
            new LuaField("DownText", get_DownText, set_DownText),
            new LuaField("Instance", get_Instance, null),
            new LuaField("persistentSetting", get_persistentSetting, set_persistentSetting),
            new LuaField("streamingSetting", get_streamingSetting, set_streamingSetting),
        };

        // Passing MonoBehaviour as the base type lets members not listed here be looked up on the
        // base class registration.
        LuaScriptMgr.RegisterLib(L, "AssetUpdate", typeof(AssetUpdate), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// Cached once so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(AssetUpdate);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateAssetUpdate(IntPtr L)
    {
                // AssetUpdate is a MonoBehaviour, so Lua cannot construct one; calling
                // AssetUpdate.New raises a Lua error instead of creating an object.
                LuaDLL.luaL_error(L, "AssetUpdate class does not have a constructor function");
    	return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // One value is pushed, hence the return of 1.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ObjState(IntPtr L)
    {
        // Slot 1 holds the object being indexed (the self in obj.ObjState); the cast yields null
        // when Lua passed nil or a table with no C# object behind it.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		// luaL_error raises a Lua error, so the push below is reached only with a non-null obj.
		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means Lua looked up a name this binding does not provide, while
			// anything else means the receiver itself was nil; the two messages tell these apart.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ObjState");
			else
				LuaDLL.luaL_error(L, "attempt to index ObjState on a nil value");
		}

        // ObjState is a Transform array, so it goes through PushArray rather than Push.
        LuaScriptMgr.PushArray(L, obj.ObjState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_noticeTxt(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name noticeTxt");
			else
				LuaDLL.luaL_error(L, "attempt to index noticeTxt on a nil value");
		}

        LuaScriptMgr.Push(L, obj.noticeTxt);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DownloadAssetTip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownloadAssetTip");
			else
				LuaDLL.luaL_error(L, "attempt to index DownloadAssetTip on a nil value");
		}

        // Same null check and push pattern as get_noticeTxt, for the DownloadAssetTip Transform.
        LuaScriptMgr.Push(L, obj.DownloadAssetTip);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SizeTip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SizeTip");
			else
				LuaDLL.luaL_error(L, "attempt to index SizeTip on a nil value");
		}

        // Pushes the SizeTip UILabel after the same receiver check.
        LuaScriptMgr.Push(L, obj.SizeTip);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NetTipBtn(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NetTipBtn");
			else
				LuaDLL.luaL_error(L, "attempt to index NetTipBtn on a nil value");
		}

        // Pushes the NetTipBtn UIButton after the same receiver check.
        LuaScriptMgr.Push(L, obj.NetTipBtn);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DownProgress(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownProgress");
			else
				LuaDLL.luaL_error(L, "attempt to index DownProgress on a nil value");
		}

        // Pushes the DownProgress UIProgressBar after the same receiver check.
        LuaScriptMgr.Push(L, obj.DownProgress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DownText(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownText");
			else
				LuaDLL.luaL_error(L, "attempt to index DownText on a nil value");
		}

        // Pushes the DownText UILabel after the same receiver check.
        LuaScriptMgr.Push(L, obj.DownText);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // Static accessor: the stack contents are not read, so it works whether called on the
        // class table or an instance.
        LuaScriptMgr.Push(L, AssetUpdate.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_persistentSetting(IntPtr L)
    {
        // persistentSetting is an AssetsXml, a plain .NET object rather than a Unity one, so it is
        // pushed with PushObject.
        LuaScriptMgr.PushObject(L, AssetUpdate.persistentSetting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_streamingSetting(IntPtr L)
    {
        // Same as get_persistentSetting, for the streaming copy of the settings.
        LuaScriptMgr.PushObject(L, AssetUpdate.streamingSetting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ObjState(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ObjState");
			else
				LuaDLL.luaL_error(L, "attempt to index ObjState on a nil value");
		}

        // Slot 3 holds the assigned value in a field-set call (object, field name, value); it is
        // read as a Transform array and replaces the whole array.
        obj.ObjState = LuaScriptMgr.GetArrayObject<UnityEngine.Transform>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_noticeTxt(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name noticeTxt");
			else
				LuaDLL.luaL_error(L, "attempt to index noticeTxt on a nil value");
		}

        // GetUnityObject converts slot 3 to a Transform before the assignment; setters return 0
        // because they push nothing.
        obj.noticeTxt = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DownloadAssetTip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownloadAssetTip");
			else
				LuaDLL.luaL_error(L, "attempt to index DownloadAssetTip on a nil value");
		}

        obj.DownloadAssetTip = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_SizeTip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SizeTip");
			else
				LuaDLL.luaL_error(L, "attempt to index SizeTip on a nil value");
		}

        // Reads slot 3 as a UILabel for SizeTip.
        obj.SizeTip = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_NetTipBtn(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NetTipBtn");
			else
				LuaDLL.luaL_error(L, "attempt to index NetTipBtn on a nil value");
		}

        // Reads slot 3 as a UIButton for NetTipBtn.
        obj.NetTipBtn = (UIButton)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIButton));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DownProgress(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownProgress");
			else
				LuaDLL.luaL_error(L, "attempt to index DownProgress on a nil value");
		}

        // Reads slot 3 as a UIProgressBar for DownProgress.
        obj.DownProgress = (UIProgressBar)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIProgressBar));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DownText(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        AssetUpdate obj = (AssetUpdate)o;

		if( obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DownText");
			else
				LuaDLL.luaL_error(L, "attempt to index DownText on a nil value");
		}

        // Reads slot 3 as a UILabel for DownText.
        obj.DownText = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_persistentSetting(IntPtr L)
    {
        // Static setter: slot 3 is read as an AssetsXml and written to the shared
        // persistentSetting, affecting every user of the class, not one instance.
        AssetUpdate.persistentSetting = (AssetsXml)LuaScriptMgr.GetNetObject(L, 3, typeof(AssetsXml));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_streamingSetting(IntPtr L)
    {
        // Writes the shared streamingSetting the same way as set_persistentSetting.
        AssetUpdate.streamingSetting = (AssetsXml)LuaScriptMgr.GetNetObject(L, 3, typeof(AssetsXml));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetVersionState(IntPtr L)
    {
        // Two arguments means self plus the state; a Lua call such as au:SetVersionState(s)
        // satisfies this with au in slot 1 and s in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        UpdateState arg0 = (UpdateState)LuaScriptMgr.GetNetObject(L, 2, typeof(UpdateState));
        obj.SetVersionState(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckAndUpdateVersion(IntPtr L)
    {
        // Self plus two strings, read from slots 2 and 3 and passed in that order to
        // CheckAndUpdateVersion.
        LuaScriptMgr.CheckArgsCount(L, 3);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
        obj.CheckAndUpdateVersion(arg0,arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckAsstes(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        // The returned enumerator is pushed to Lua as an object and is not advanced here; Lua
        // receives it as the single return value.
        System.Collections.IEnumerator o = obj.CheckAsstes();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowNetTips(IntPtr L)
    {
        // The remaining wrappers take only self, so the count is 1, and they return 0 because
        // their methods push nothing.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        obj.ShowNetTips();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnUpdateProgram(IntPtr L)
    {
        // Forwards to OnUpdateProgram on the AssetUpdate found in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        obj.OnUpdateProgram();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnOkDownloadNotWifi(IntPtr L)
    {
        // Forwards to OnOkDownloadNotWifi on the receiver in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        obj.OnOkDownloadNotWifi();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnCancelDownloadNotWifi(IntPtr L)
    {
        // Forwards to OnCancelDownloadNotWifi on the receiver in slot 1.
        LuaScriptMgr.CheckArgsCount(L, 1);
        AssetUpdate obj = (AssetUpdate)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AssetUpdate");
        obj.OnCancelDownloadNotWifi();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both operands are cast with as, so a value that is not a UnityEngine.Object becomes null
        // rather than raising an error.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // UnityEngine.Object's == compares the Unity objects, so two references to the same
        // AssetUpdate give true; the bool is pushed as the single result.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
