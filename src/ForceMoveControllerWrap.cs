/*
 * Exposes a ForceMoveController component to Lua as "ForceMoveController", with MonoBehaviour as
 * its parent type. It has no methods of its own beyond GetClassType and __eq. Its six public
 * fields can all be read and written: two ints, two floats and two arrays. Each accessor takes the
 * component from stack slot 1 and stops with a Lua error when that slot yields null, and each
 * setter reads the new value from slot 3. Instances come from Unity, so "New" only raises an
 * error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ForceMoveController to Lua under the global name "ForceMoveController".
/// </summary>
public class ForceMoveControllerWrap
{
	static System.Type classType = typeof(ForceMoveController);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateForceMoveController),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every field here has both a getter and a setter, so Lua can assign each one.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("_sectorID", get__sectorID, set__sectorID),
			new LuaField("_targetID", get__targetID, set__targetID),
			new LuaField("_minTime", get__minTime, set__minTime),
			new LuaField("_maxTime", get__maxTime, set__maxTime),
			new LuaField("_moveElementObjs", get__moveElementObjs, set__moveElementObjs),
			new LuaField("_moveElements", get__moveElements, set__moveElements),
		};

		LuaScriptMgr.RegisterLib(L, "ForceMoveController", typeof(ForceMoveController), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateForceMoveController(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ForceMoveController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__sectorID(IntPtr L)
	{
		// Slot 1 must hold the component. The cast throws for another .NET type, and a null result
		// is handled just below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		// luaL_error does not return, so a null obj is never dereferenced. A Lua table in slot 1
		// gets "unknown member name", and any other value gets the nil message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _sectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _sectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._sectorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__targetID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _targetID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _targetID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._targetID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__minTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _minTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _minTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._minTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__maxTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _maxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _maxTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._maxTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__moveElementObjs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _moveElementObjs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _moveElementObjs on a nil value");
			}
		}

		// The array is pushed whole with PushArray, and a null field reaches PushArray as null.
		LuaScriptMgr.PushArray(L, obj._moveElementObjs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__moveElements(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _moveElements");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _moveElements on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj._moveElements);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__sectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _sectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _sectorID on a nil value");
			}
		}

		// Slot 3 holds the assigned value. The Lua number is truncated to int, e.g. 7.6 stores 7.
		obj._sectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__targetID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _targetID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _targetID on a nil value");
			}
		}

		// Truncated in the same way, so -3.5 becomes -3, since the conversion drops the fraction
		// toward zero.
		obj._targetID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__minTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _minTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _minTime on a nil value");
			}
		}

		// The Lua number (a double) is narrowed to float, so a value such as 0.1 is stored to
		// about seven significant digits.
		obj._minTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__maxTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _maxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _maxTime on a nil value");
			}
		}

		obj._maxTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__moveElementObjs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _moveElementObjs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _moveElementObjs on a nil value");
			}
		}

		// Replaces the whole field with the array read from slot 3 as GameObject elements.
		obj._moveElementObjs = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__moveElements(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ForceMoveController obj = (ForceMoveController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _moveElements");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _moveElements on a nil value");
			}
		}

		// Same as above with MoveElement elements. The two arrays are set by separate calls, so
		// nothing here matches their lengths.
		obj._moveElements = LuaScriptMgr.GetArrayObject<MoveElement>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity arguments become null through as and so equal each other. The comparison uses
		// UnityEngine.Object's == operator, which also treats a destroyed object as equal to null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
