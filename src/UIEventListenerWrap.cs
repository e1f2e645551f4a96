/*
 * Exposes UIEventListener to Lua. Register gives the Lua runtime one table of callable handlers
 * and one table of field getter and setter pairs, with MonoBehaviour as the base type. Each
 * handler is a static callback. It reads its arguments from the Lua stack through L, works on the
 * listener found in slot 1, and returns how many values it pushed back. Field setters take either
 * a Lua function, which they wrap in a C# delegate of the field's type, or a delegate already on
 * the stack. Either way the setter overwrites whatever handler the field held.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UIEventListener to Lua under the global name "UIEventListener".
/// </summary>
public class UIEventListenerWrap
{
	/// <summary>
	/// The Type that GetClassType pushes; it names UIEventListener itself, not this wrapper class.
	/// </summary>
	static System.Type classType = typeof(UIEventListener);

	/// <summary>
	/// Must run on a state before Lua code uses the UIEventListener global. The strings in both
	/// arrays are the keys Lua sees, so renaming one changes the Lua API while the C# handler names
	/// stay the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "__eq" is the Lua metamethod key, so Lua's == on two listener values is routed to Lua_Eq
		// instead of Lua's raw userdata identity test.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Get", Get),
			new LuaMethod("New", _CreateUIEventListener),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter for reads of the key with a setter for assignments to it.
		// parameter carries an arbitrary value, while the ten on* entries carry delegates.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("parameter", get_parameter, set_parameter),
			new LuaField("onSubmit", get_onSubmit, set_onSubmit),
			new LuaField("onClick", get_onClick, set_onClick),
			new LuaField("onDoubleClick", get_onDoubleClick, set_onDoubleClick),
			new LuaField("onHover", get_onHover, set_onHover),
			new LuaField("onPress", get_onPress, set_onPress),
			new LuaField("onSelect", get_onSelect, set_onSelect),
			new LuaField("onScroll", get_onScroll, set_onScroll),
			new LuaField("onDrag", get_onDrag, set_onDrag),
			new LuaField("onDrop", get_onDrop, set_onDrop),
			new LuaField("onKey", get_onKey, set_onKey),
		};

		// The final type argument is passed as the base class of the registered library.
		LuaScriptMgr.RegisterLib(L, "UIEventListener", typeof(UIEventListener), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time compiled
	/// platforms need so the Lua runtime can call into it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIEventListener(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so New fails for every Lua caller and
		// the return below is not reached.
		LuaDLL.luaL_error(L, "UIEventListener class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the Type; the returned 1 tells Lua how many results to take.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parameter(IntPtr L)
	{
		// Slot 1 is the value being indexed. The explicit cast turns a null into a null listener,
		// but throws InvalidCastException if the object is of some other type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		// No listener was resolved, so the message depends on what Lua indexed: a table gets
		// "unknown member", anything else, nil included, gets the nil-index message. Both branches
		// raise a Lua error, so the field read below only runs with a non-null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter on a nil value");
			}
		}

		// parameter is typed object, so it goes through PushVarObject. The delegate getters below
		// use PushObject instead.
		LuaScriptMgr.PushVarObject(L, obj.parameter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onSubmit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onSubmit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onSubmit on a nil value");
			}
		}

		// Pushes the stored delegate as it is, possibly null. A handler set from a Lua function
		// comes back as the C# closure the setter built, not as the original Lua function.
		LuaScriptMgr.PushObject(L, obj.onSubmit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClick on a nil value");
			}
		}

		// Same lookup and error path as get_onSubmit; only the field read differs.
		LuaScriptMgr.PushObject(L, obj.onClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onDoubleClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDoubleClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDoubleClick on a nil value");
			}
		}

		// Same lookup and errors as the other delegate getters.
		LuaScriptMgr.PushObject(L, obj.onDoubleClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onHover(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onHover");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onHover on a nil value");
			}
		}

		// onHover holds a two-argument delegate; it is pushed unchanged.
		LuaScriptMgr.PushObject(L, obj.onHover);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onPress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onPress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onPress on a nil value");
			}
		}

		// Pushes the current onPress delegate, or null if none was set.
		LuaScriptMgr.PushObject(L, obj.onPress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onSelect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onSelect on a nil value");
			}
		}

		// Pushes the current onSelect delegate unchanged.
		LuaScriptMgr.PushObject(L, obj.onSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onScroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onScroll");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onScroll on a nil value");
			}
		}

		// Pushes the current onScroll delegate unchanged.
		LuaScriptMgr.PushObject(L, obj.onScroll);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDrag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDrag on a nil value");
			}
		}

		// Pushes the current onDrag delegate unchanged.
		LuaScriptMgr.PushObject(L, obj.onDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onDrop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDrop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDrop on a nil value");
			}
		}

		// Pushes the current onDrop delegate unchanged.
		LuaScriptMgr.PushObject(L, obj.onDrop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onKey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onKey on a nil value");
			}
		}

		// Pushes the current onKey delegate unchanged.
		LuaScriptMgr.PushObject(L, obj.onKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parameter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parameter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parameter on a nil value");
			}
		}

		// For an assignment Lua passes the listener, the key, then the value, so index 3 is read.
		// Any Lua value is accepted and stored as object.
		obj.parameter = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onSubmit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onSubmit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onSubmit on a nil value");
			}
		}

		UIEventListener.VoidDelegate arg0 = null;
		// The type of slot 3 picks the conversion. A Lua function is wrapped in a new delegate;
		// every other value goes through GetNetObject.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			// The cast succeeds only when the C# object is a VoidDelegate. An object of another
			// delegate type throws here.
			arg0 = (UIEventListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.VoidDelegate));
		}
		else
		{
			// The closure captures func, so the LuaFunction object lives as long as the listener
			// keeps this delegate.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// VoidDelegate has one parameter, which becomes the Lua function's only argument.
			// Whatever the Lua function returns is discarded.
			arg0 = (param0) =>
			{
				func.Call(param0);
			};
		}

		// Plain assignment, not +=, so any handler previously on onSubmit is dropped, including
		// ones added from C#.
		obj.onSubmit = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onClick on a nil value");
			}
		}

		UIEventListener.VoidDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Same two-way conversion as set_onSubmit, into a VoidDelegate.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.VoidDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0) =>
			{
				func.Call(param0);
			};
		}

		// Replaces the whole onClick invocation list.
		obj.onClick = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onDoubleClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDoubleClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDoubleClick on a nil value");
			}
		}

		UIEventListener.VoidDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.VoidDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.VoidDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0) =>
			{
				func.Call(param0);
			};
		}

		// Replaces any earlier onDoubleClick handler.
		obj.onDoubleClick = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onHover(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onHover");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onHover on a nil value");
			}
		}

		// onHover uses BoolDelegate, a two-parameter delegate, unlike the VoidDelegate setters
		// above.
		UIEventListener.BoolDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.BoolDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.BoolDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Both delegate arguments are forwarded in order as the Lua function's first and
			// second arguments.
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onHover rather than adding to it.
		obj.onHover = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onPress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onPress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onPress on a nil value");
			}
		}

		UIEventListener.BoolDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.BoolDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.BoolDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Two arguments forwarded in order, as in set_onHover.
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onPress rather than adding to it.
		obj.onPress = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onSelect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onSelect on a nil value");
			}
		}

		UIEventListener.BoolDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.BoolDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.BoolDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onSelect rather than adding to it.
		obj.onSelect = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onScroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onScroll");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onScroll on a nil value");
			}
		}

		// onScroll needs a FloatDelegate. A .NET value in slot 3 must be exactly that delegate
		// type, or the cast throws.
		UIEventListener.FloatDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.FloatDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.FloatDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onScroll rather than adding to it.
		obj.onScroll = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDrag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDrag on a nil value");
			}
		}

		// onDrag needs a VectorDelegate; Lua functions are wrapped, and other values are cast to
		// that type.
		UIEventListener.VectorDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.VectorDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.VectorDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onDrag rather than adding to it.
		obj.onDrag = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onDrop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onDrop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onDrop on a nil value");
			}
		}

		// onDrop needs an ObjectDelegate, which is converted the same two ways.
		UIEventListener.ObjectDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.ObjectDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.ObjectDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onDrop rather than adding to it.
		obj.onDrop = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onKey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIEventListener obj = (UIEventListener)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onKey on a nil value");
			}
		}

		// onKey needs a KeyCodeDelegate, which is converted the same two ways.
		UIEventListener.KeyCodeDelegate arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (UIEventListener.KeyCodeDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(UIEventListener.KeyCodeDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0, param1) =>
			{
				func.Call(param0, param1);
			};
		}

		// Overwrites onKey rather than adding to it.
		obj.onKey = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		// Get takes exactly one argument, the GameObject in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Whatever UIEventListener.Get returns for that GameObject is pushed as the single result.
		UIEventListener o = UIEventListener.Get(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any value that is not a UnityEngine.Object into null, so two such
		// values compare equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both static types are UnityEngine.Object, so Unity's overloaded == runs, and it treats a
		// destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
