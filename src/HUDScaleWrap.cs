/*
 * Exposes a HUDScale Unity component to Lua scripts through the LuaInterface bridge. Register
 * builds tables of callable methods and property accessors and hands them to
 * LuaScriptMgr.RegisterLib, which publishes them under the name "HUDScale" with MonoBehaviour as
 * the base type. Each callback reads its arguments from the Lua stack behind L, acts on the
 * component, and returns how many values it pushed back. Instance accessors find the component at
 * stack slot 1 and, for setters, the new value at slot 3, while mCurrentAspectRatio is static and
 * ignores the slot 1 object.
 */
using System;
using LuaInterface;

public class HUDScaleWrap
{
	public static void Register(IntPtr L)
	{
		// StartHud and StopHud forward straight to the component, while "New" is bound to a
		// callback that only raises an error, so Lua code cannot construct a HUDScale.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("StartHud", StartHud),
			new LuaMethod("StopHud", StopHud),
			new LuaMethod("New", _CreateHUDScale),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// fAspectRatio and UiCamera pass null as the setter, so Lua can read them but no
		// assignment callback is registered here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Width", get_Width, set_Width),
			new LuaField("Height", get_Height, set_Height),
			new LuaField("mUiCamera", get_mUiCamera, set_mUiCamera),
			new LuaField("mCurrentAspectRatio", get_mCurrentAspectRatio, set_mCurrentAspectRatio),
			new LuaField("fAspectRatio", get_fAspectRatio, null),
			new LuaField("UiCamera", get_UiCamera, null),
		};

		LuaScriptMgr.RegisterLib(L, "HUDScale", typeof(HUDScale), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHUDScale(IntPtr L)
	{
		// Raises a Lua error instead of building an object; returning 0 reports that nothing was
		// pushed.
		LuaDLL.luaL_error(L, "HUDScale class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is the static field set to typeof(HUDScale) further down.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		// A null here means slot 1 did not resolve to a HUDScale; the message separates a plain
		// Lua table lacking the member from any other value, which is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Width");
			else
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Height");
			else
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mUiCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mUiCamera");
			else
				LuaDLL.luaL_error(L, "attempt to index mUiCamera on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.mUiCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mCurrentAspectRatio(IntPtr L)
	{
		// The field is static, so no instance is looked up and whatever sits in slot 1 is ignored.
		LuaScriptMgr.Push(L, HUDScale.mCurrentAspectRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fAspectRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name fAspectRatio");
			else
				LuaDLL.luaL_error(L, "attempt to index fAspectRatio on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.fAspectRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UiCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UiCamera");
			else
				LuaDLL.luaL_error(L, "attempt to index UiCamera on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.UiCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Width");
			else
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
		}
		
		// The value comes from slot 3 and is narrowed from Lua's double to float; slot 2 is not
		// read.
		obj.Width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Height");
			else
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
		}
		
		obj.Height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mUiCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HUDScale obj = (HUDScale)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mUiCamera");
			else
				LuaDLL.luaL_error(L, "attempt to index mUiCamera on a nil value");
		}
		
		// GetUnityObject is asked for a Camera, so the value in slot 3 is fetched as that type
		// before being stored.
		obj.mUiCamera = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mCurrentAspectRatio(IntPtr L)
	{
		// Writes the shared static value, so the change is visible through every HUDScale, not
		// just the one indexed.
		HUDScale.mCurrentAspectRatio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	static Type classType = typeof(HUDScale);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartHud(IntPtr L)
	{
		// Checks that exactly one argument is present: the component itself, as passed by a
		// method-style call from Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HUDScale obj = (HUDScale)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HUDScale");
		obj.StartHud();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopHud(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HUDScale obj = (HUDScale)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HUDScale");
		obj.StopHud();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object equality, so a destroyed component compares equal to null;
		// values that are not Unity objects become null through the as casts, so two of them
		// compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
