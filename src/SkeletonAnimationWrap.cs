/*
 * Exposes the SkeletonAnimation component to Lua as five instance methods, ten fields and an __eq
 * hook, with MonoBehaviour named as the base type. Field getters and setters find the component at
 * stack index 1, and setters take the new value from index 3, after the key. When index 1 yields
 * no object, an accessor raises a Lua error whose message tells a plain table apart from nil.
 * Methods take the component as self through GetUnityObjectSelf and check an exact argument count,
 * so obj:Update() passes one argument and obj:UpdateSkeleton(dt) passes two.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds SkeletonAnimation to Lua under the global name "SkeletonAnimation".
/// </summary>
public class SkeletonAnimationWrap
{
	/// <summary>
	/// The type object that GetClassType pushes, held in a static field.
	/// </summary>
	static System.Type classType = typeof(SkeletonAnimation);

	public static void Register(IntPtr L)
	{
		// __eq sits in the method list so that Lua's == on two wrapped components runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Awake", Awake),
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Update", Update),
			new LuaMethod("UpdateSkeleton", UpdateSkeleton),
			new LuaMethod("New", _CreateSkeletonAnimation),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Initialized has a null setter and is read-only from Lua, while the other nine fields can
		// be read and assigned. animationName, AnimationName and _animationName are separate
		// members, each bound to its own getter and setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Initialized", get_Initialized, null),
			new LuaField("animationName", get_animationName, set_animationName),
			new LuaField("AnimationName", get_AnimationName, set_AnimationName),
			new LuaField("skeletonDataAsset", get_skeletonDataAsset, set_skeletonDataAsset),
			new LuaField("initialSkinName", get_initialSkinName, set_initialSkinName),
			new LuaField("_animationName", get__animationName, set__animationName),
			new LuaField("loop", get_loop, set_loop),
			new LuaField("timeScale", get_timeScale, set_timeScale),
			new LuaField("skeleton", get_skeleton, set_skeleton),
			new LuaField("state", get_state, set_state),
		};

		LuaScriptMgr.RegisterLib(L, "SkeletonAnimation", typeof(SkeletonAnimation), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSkeletonAnimation(IntPtr L)
	{
		// Lua cannot create a SkeletonAnimation. New only raises an error and pushes nothing.
		LuaDLL.luaL_error(L, "SkeletonAnimation class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Initialized(IntPtr L)
	{
		// The component is the object at index 1, the value being indexed. The cast throws if that
		// object is of another type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		// A null here means index 1 held no wrapped object. A plain Lua table gets the
		// unknown-member message, and anything else, such as nil, gets the nil-index message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Initialized");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Initialized on a nil value");
			}
		}

		// Pushes the current value of the member as the only result.
		LuaScriptMgr.Push(L, obj.Initialized);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animationName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.animationName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AnimationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AnimationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AnimationName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AnimationName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skeletonDataAsset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeletonDataAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeletonDataAsset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.skeletonDataAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initialSkinName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initialSkinName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initialSkinName on a nil value");
			}
		}

		// The skin name is pushed as a string through Push, the same as the other name fields.
		LuaScriptMgr.Push(L, obj.initialSkinName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__animationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _animationName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._animationName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.loop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name timeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index timeScale on a nil value");
			}
		}

		// timeScale is pushed as a number, so Lua sees the float widened to a Lua number.
		LuaScriptMgr.Push(L, obj.timeScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeleton");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeleton on a nil value");
			}
		}

		// skeleton is an ordinary .NET object rather than a string, number or bool, so it is
		// pushed with PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.skeleton);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		// state is pushed with PushObject for the same reason as skeleton.
		LuaScriptMgr.PushObject(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animationName(IntPtr L)
	{
		// Setters find the target component the same way the getters do and raise the same pair of
		// errors.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animationName on a nil value");
			}
		}

		// The new name is the string at index 3. Index 2 holds the key from the assignment and is
		// not read.
		obj.animationName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AnimationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AnimationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AnimationName on a nil value");
			}
		}

		obj.AnimationName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skeletonDataAsset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeletonDataAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeletonDataAsset on a nil value");
			}
		}

		// The assigned value must be a Unity object that converts to SkeletonDataAsset.
		obj.skeletonDataAsset = (SkeletonDataAsset)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonDataAsset));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initialSkinName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initialSkinName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initialSkinName on a nil value");
			}
		}

		obj.initialSkinName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__animationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _animationName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _animationName on a nil value");
			}
		}

		obj._animationName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loop on a nil value");
			}
		}

		// The value at index 3 is read as a bool.
		obj.loop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name timeScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index timeScale on a nil value");
			}
		}

		// The Lua number is narrowed from double to float. A value such as 0.5 survives exactly,
		// while a long fraction loses precision.
		obj.timeScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeleton");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeleton on a nil value");
			}
		}

		// skeleton and state are ordinary .NET objects, so they are read with GetNetObject rather
		// than GetUnityObject.
		obj.skeleton = (Spine.Skeleton)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.Skeleton));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		obj.state = (Spine.AnimationState)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.AnimationState));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches the self argument at index 1 and is given the class name for
		// its error text.
		SkeletonAnimation obj = (SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonAnimation");
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		// Initialize, Clear and Update follow the same pattern: exactly one argument, the self
		// component, and no results.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonAnimation");
		obj.Initialize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonAnimation");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SkeletonAnimation obj = (SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonAnimation");
		obj.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSkeleton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SkeletonAnimation obj = (SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonAnimation");
		// The second argument is narrowed to float, so obj:UpdateSkeleton(0.016) passes 0.016.
		// Exactly two arguments, self included, are required.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.UpdateSkeleton(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a Unity object into null instead of throwing.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's == operator does the comparison. Two references to the same
		// component give true, and a destroyed component compares equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
