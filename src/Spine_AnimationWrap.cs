/*
 * Exposes Spine.Animation to Lua scripts: Register passes a table of methods and a table of
 * properties to LuaScriptMgr.RegisterLib under the name "Spine.Animation". Each entry is a static
 * callback that takes the Lua state, reads its arguments from the Lua stack by position, and calls
 * the matching Spine.Animation constructor, method or property. It then pushes any result back and
 * returns the number of values pushed. The property callbacks share one check that reports a bad
 * receiver differently for a Lua table than for anything else. Register must run against a Lua
 * state before scripts can use these names.
 */
using System;
using LuaInterface;

public class Spine_AnimationWrap
{
	public Spine_AnimationWrap()
	{
	}

    /// <summary>
    /// Cached Type object that GetClassType pushes to Lua on each call.
    /// </summary>
    static System.Type classType = typeof(Spine.Animation);

	static public void Register(System.IntPtr L)
	{
		// The strings are the names Lua code calls; "New" is routed to the constructor wrapper
		// rather than to a method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Apply", Apply),
			new LuaMethod("Mix", Mix),
			new LuaMethod("New", _CreateSpine_Animation),
			new LuaMethod("GetClassType", GetClassType)
		};

        // Name gets a null setter, so only its getter is registered; Timelines and Duration get
        // both a getter and a setter.
        LuaField[] fields = new LuaField[]
		{
			new LuaField("Name", get_Name, null),
			new LuaField("Timelines", get_Timelines, set_Timelines),
			new LuaField("Duration", get_Duration, set_Duration),
		};

		// The registered name matches the type string that Apply and Mix pass to GetNetObjectSelf.
		LuaScriptMgr.RegisterLib(L, "Spine.Animation", typeof(Spine.Animation), regs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSpine_Animation(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only the three-argument form (name, timeline list, duration) is handled; for example,
        // New("run", list, 1.5) gives a count of 3, while any other count falls through to the
        // error.
        if (count == 3)
        {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            System.Collections.Generic.List<Spine.Timeline> arg1 = (System.Collections.Generic.List<Spine.Timeline>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<Spine.Timeline>));
            // Lua numbers arrive as doubles and are narrowed to float here.
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
            Spine.Animation obj = new Spine.Animation(arg0,arg1,arg2);
            LuaScriptMgr.PushObject(L, obj);
            // Returning 1 tells Lua that one value, the new object, was pushed.
            return 1;
        }

        // luaL_error raises a Lua error instead of returning normally.
        LuaDLL.luaL_error(L, "invalid arguments to method: Spine.Animation.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Spine.Animation v = (Spine.Animation)o;

        // If slot 1 did not yield an Animation, the error text depends on its Lua type: a table is
        // reported as lacking the member, and any other value is reported as indexing nil.
        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Name");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }
        }

        LuaScriptMgr.Push(L, v.Name);
		return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Timelines(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Spine.Animation v = (Spine.Animation)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Timelines");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Timelines on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, v.Timelines);
		return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Duration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Spine.Animation v = (Spine.Animation)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Duration");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
            }
        }

        LuaScriptMgr.Push(L, v.Duration);
		return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Timelines(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Spine.Animation v = (Spine.Animation)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Timelines");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Timelines on a nil value");
            }
        }

        // Slot 1 holds the object and slot 3 the new value; slot 2 is not read.
        v.Timelines = (System.Collections.Generic.List<Spine.Timeline>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Spine.Timeline>));
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Duration(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        Spine.Animation v = (Spine.Animation)o;

        if (v == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Duration");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
            }
        }

        // As with Timelines, the value comes from slot 3 and is narrowed from double to float.
        v.Duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Apply(IntPtr L)
	{
		// Requires six stack slots: the receiver plus the five arguments of Animation.Apply.
		LuaScriptMgr.CheckArgsCount(L, 6);
		// The receiver sits in slot 1, which is where Lua colon syntax such as anim:Apply(...)
		// places it.
		Spine.Animation obj = (Spine.Animation)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.Animation");
		Spine.Skeleton arg0 = (Spine.Skeleton)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.Skeleton));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		System.Collections.Generic.List<Spine.Event> arg4 = (System.Collections.Generic.List<Spine.Event>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Collections.Generic.List<Spine.Event>));
		// Nothing is pushed, so the call returns zero values to Lua.
		obj.Apply(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Mix(IntPtr L)
	{
		// Requires seven slots: the same six as Apply plus a trailing number in slot 7, which
		// becomes the last argument of Mix.
		LuaScriptMgr.CheckArgsCount(L, 7);
		Spine.Animation obj = (Spine.Animation)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.Animation");
		Spine.Skeleton arg0 = (Spine.Skeleton)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.Skeleton));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		System.Collections.Generic.List<Spine.Event> arg4 = (System.Collections.Generic.List<Spine.Event>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Collections.Generic.List<Spine.Event>));
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
		obj.Mix(arg0,arg1,arg2,arg3,arg4,arg5);
		return 0;
	}
}
