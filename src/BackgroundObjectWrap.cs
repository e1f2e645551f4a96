/*
 * Exposes the BackgroundObject component to Lua. Register builds a table of callable methods and a
 * table of getter/setter pairs, then passes both to LuaScriptMgr.RegisterLib under the name
 * BackgroundObject, with MonoBehaviour as the parent type. Every callback is static, receives the
 * Lua state and returns how many values it pushed. Field accessors read the target object from
 * stack slot 1, and setters read the new value from slot 3. Method callbacks check the argument
 * count, fetch self from slot 1 and forward any remaining arguments to the matching
 * BackgroundObject method.
 */
using System;
using LuaInterface;
using UnityEngine;
using Spine;

public class BackgroundObjectWrap
{
	/// <summary>
	/// The constructor does nothing, because every member of this class is static.
	/// </summary>
	public BackgroundObjectWrap()
	{
	}

	/// <summary>
	/// Cached Type that GetClassType hands back to Lua.
	/// </summary>
	static System.Type classType = typeof(BackgroundObject);

	public static void Register(System.IntPtr L)
	{
		// Each name becomes a Lua-callable entry. "New" maps to a callback that only raises an
		// error. "__eq" is the Lua equality metamethod name, bound here to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnAnimationEvent", OnAnimationEvent),
			new LuaMethod("OnComplete", OnComplete),
			new LuaMethod("DirectAni", DirectAni),
			new LuaMethod("EffectDelay", EffectDelay),
			new LuaMethod("New", _CreateBackgroundObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a member name with its getter and setter. The three array members (ske,
		// EffectObjct, EffectObjctEventName) go through PushArray and the array readers. The rest
		// use Push, GetString or GetNumber.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ske", get_ske, set_ske),
			new LuaField("EffectObjct", get_EffectObjct, set_EffectObjct),
			new LuaField("EffectObjctEventName", get_EffectObjctEventName, set_EffectObjctEventName),
			new LuaField("AniName", get_AniName, set_AniName),
			new LuaField("SoundName", get_SoundName, set_SoundName),
			new LuaField("EffectName", get_EffectName, set_EffectName),
			new LuaField("EffectDelayTime", get_EffectDelayTime, set_EffectDelayTime),
			new LuaField("EffectSound", get_EffectSound, set_EffectSound),
			new LuaField("CloseAniName", get_CloseAniName, set_CloseAniName),
			new LuaField("MaxCloseNum", get_MaxCloseNum, set_MaxCloseNum),
			new LuaField("CloseWaitSeconds", get_CloseWaitSeconds, set_CloseWaitSeconds),
		};

		// Both tables must be built before this call, which binds them to the BackgroundObject
		// type and names MonoBehaviour as its parent.
		LuaScriptMgr.RegisterLib(L, "BackgroundObject", typeof(BackgroundObject), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBackgroundObject(System.IntPtr L)
	{
		// BackgroundObject derives from MonoBehaviour, which Unity creates by adding it to a
		// GameObject rather than with new, so New from Lua reports an error.
		LuaDLL.luaL_error(L, "BackgroundObject class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ske(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed. If it is nil, the lookup yields null and the
		// branch below reports it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			// The message depends on what slot 1 held. A table means the member name was not found
			// on a Lua-side object; any other type is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ske");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ske on a nil value");
			}
		}

		// ske is an array, so it is pushed with PushArray rather than Push, giving Lua one value.
		LuaScriptMgr.PushArray(L, obj.ske);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EffectObjct(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectObjct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectObjct on a nil value");
			}
		}

		// EffectObjct is also an array and takes the same PushArray path.
		LuaScriptMgr.PushArray(L, obj.EffectObjct);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EffectObjctEventName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectObjctEventName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectObjctEventName on a nil value");
			}
		}

		// The event-name array is pushed whole as one result, the same way as the other arrays.
		LuaScriptMgr.PushArray(L, obj.EffectObjctEventName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AniName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AniName on a nil value");
			}
		}

		// AniName is pushed with plain Push as a single value.
		LuaScriptMgr.Push(L, obj.AniName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoundName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoundName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SoundName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EffectName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EffectDelayTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectDelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectDelayTime on a nil value");
			}
		}

		// EffectDelayTime is pushed as a number.
		LuaScriptMgr.Push(L, obj.EffectDelayTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EffectSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectSound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EffectSound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CloseAniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseAniName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseAniName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CloseAniName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxCloseNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxCloseNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxCloseNum on a nil value");
			}
		}

		// The int MaxCloseNum reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.MaxCloseNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CloseWaitSeconds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseWaitSeconds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseWaitSeconds on a nil value");
			}
		}

		// CloseWaitSeconds is held as an int, so Lua always reads a whole number here.
		LuaScriptMgr.Push(L, obj.CloseWaitSeconds);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ske(System.IntPtr L)
	{
		// Setters use the same slot-1 lookup and error messages as the getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ske");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ske on a nil value");
			}
		}

		// Slot 3 holds the assigned value, after the object in slot 1 and the member name in slot
		// 2. GetArrayObject reads it as a SkeletonAnimation array that replaces the whole field.
		obj.ske = LuaScriptMgr.GetArrayObject<SkeletonAnimation>(L, 3);
		// An assignment pushes nothing, so the callback returns zero results.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EffectObjct(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectObjct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectObjct on a nil value");
			}
		}

		// The value in slot 3 is read as a GameObject array and replaces the field.
		obj.EffectObjct = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EffectObjctEventName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectObjctEventName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectObjctEventName on a nil value");
			}
		}

		// The value is read as a string array via GetArrayString.
		obj.EffectObjctEventName = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AniName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AniName on a nil value");
			}
		}

		// The value in slot 3 is read as a string.
		obj.AniName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoundName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoundName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
			}
		}

		obj.SoundName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectName on a nil value");
			}
		}

		obj.EffectName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EffectDelayTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectDelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectDelayTime on a nil value");
			}
		}

		// GetNumber returns a double, which is narrowed to float here. For example, 0.1 is stored
		// as the nearest float, about 0.100000001.
		obj.EffectDelayTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EffectSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectSound on a nil value");
			}
		}

		obj.EffectSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CloseAniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseAniName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseAniName on a nil value");
			}
		}

		obj.CloseAniName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MaxCloseNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxCloseNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxCloseNum on a nil value");
			}
		}

		// The double is truncated toward zero by the int cast. Assigning 3.9 stores 3, and -1.5
		// stores -1.
		obj.MaxCloseNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CloseWaitSeconds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BackgroundObject obj = (BackgroundObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseWaitSeconds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseWaitSeconds on a nil value");
			}
		}

		// This field is also an int, so assigning 2.5 from Lua stores 2 and the fraction is
		// dropped.
		obj.CloseWaitSeconds = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAnimationEvent(IntPtr L)
	{
		// The argument count of three covers self, a sender and the Spine event arguments,
		// matching the two-parameter OnAnimationEvent.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BackgroundObject obj = (BackgroundObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BackgroundObject");
		// The sender may be any Lua value, so it is read untyped. Slot 3 must convert to
		// Spine.EventTriggeredArgs.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		Spine.EventTriggeredArgs arg1 = (Spine.EventTriggeredArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.EventTriggeredArgs));
		obj.OnAnimationEvent(arg0,arg1);
		// The call has no return value, so zero results are reported.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnComplete(IntPtr L)
	{
		// Same layout as OnAnimationEvent, except that slot 3 is read as Spine.CompleteArgs and
		// forwarded to OnComplete.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BackgroundObject obj = (BackgroundObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BackgroundObject");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		Spine.CompleteArgs arg1 = (Spine.CompleteArgs)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.CompleteArgs));
		obj.OnComplete(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DirectAni(IntPtr L)
	{
		// Only self is expected, because DirectAni takes no parameters.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BackgroundObject obj = (BackgroundObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BackgroundObject");
		obj.DirectAni();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EffectDelay(IntPtr L)
	{
		// EffectDelay likewise takes only self and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BackgroundObject obj = (BackgroundObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BackgroundObject");
		obj.EffectDelay();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Both operands are read as UnityEngine.Object, so the comparison uses Unity's overloaded
		// ==, under which a destroyed object equals null. Values that are not Unity objects become
		// null through as.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		// The equality result is pushed as a Lua boolean, the callback's one result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
