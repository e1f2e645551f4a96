/*
 * Exposes NGUITools' static helpers and its static soundVolume field to Lua. No callback reads an
 * instance: arguments start at index 1, and the class cannot be constructed from Lua. Overloaded
 * helpers are chosen by argument count, and GetActive also by argument type.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds NGUITools to Lua under the global name "NGUITools".
/// </summary>
public class NGUIToolsWrap
{
	static System.Type classType = typeof(NGUITools);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddChild", AddChild),
			new LuaMethod("AddSprite", AddSprite),
			new LuaMethod("CalculateNextDepth", CalculateNextDepth),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("FindCameraForLayer", FindCameraForLayer),
			new LuaMethod("GetActive", GetActive),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("SetLayer", SetLayer),
			new LuaMethod("SetChildLayer", SetChildLayer),
			new LuaMethod("New", _CreateNGUITools),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("soundVolume", get_soundVolume, set_soundVolume),
		};

		LuaScriptMgr.RegisterLib(L, "NGUITools", typeof(NGUITools), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNGUITools(IntPtr L)
	{
		// NGUITools is used only through static members, so New raises a Lua error; luaL_error
		// does not return normally.
		LuaDLL.luaL_error(L, "NGUITools class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_soundVolume(IntPtr L)
	{
		// soundVolume is static: the getter ignores whatever was indexed and pushes the shared
		// value.
		LuaScriptMgr.Push(L, NGUITools.soundVolume);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_soundVolume(IntPtr L)
	{
		// The setter likewise ignores index 1 and reads the new volume from index 3, narrowing the
		// Lua number to float.
		NGUITools.soundVolume = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One value calls AddChild with just the first GameObject; two values also pass a second
		// GameObject to the two-argument overload.
		if (count == 1)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = NGUITools.AddChild(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = NGUITools.AddChild(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: NGUITools.AddChild");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Expects a GameObject, a UIAtlas and a sprite name string, in that order; the new
		// UISprite is pushed as the result.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UIAtlas arg1 = (UIAtlas)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIAtlas));
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		UISprite o = NGUITools.AddSprite(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculateNextDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int o = NGUITools.CalculateNextDepth(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Accepts any UnityEngine.Object, not only GameObjects.
		UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		NGUITools.Destroy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindCameraForLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The layer arrives as a Lua number and the cast truncates it, so 8.0 gives layer 8 and
		// 8.9 also gives 8.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Camera o = NGUITools.FindCameraForLayer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActive(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// A GameObject is tried first, then a Behaviour; any other value, or a count other than 1,
		// raises a Lua error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool o = NGUITools.GetActive(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Behaviour)))
		{
			UnityEngine.Behaviour arg0 = (UnityEngine.Behaviour)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Behaviour));
			bool o = NGUITools.GetActive(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: NGUITools.GetActive");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Counts of 2 and 3 select overloads with no type checks; in the three-value form a second
		// bool is passed straight through.
		if (count == 2)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			NGUITools.SetActive(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			NGUITools.SetActive(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: NGUITools.SetActive");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The layer number is truncated to int as in FindCameraForLayer.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		NGUITools.SetLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChildLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes a Transform rather than a GameObject, unlike SetLayer.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		NGUITools.SetChildLayer(arg0, arg1);
		return 0;
	}
}
