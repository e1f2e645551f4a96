/*
 * Exposes the Spine SkeletonDataAsset type to Lua through LuaInterface by registering a static
 * table of C# callbacks. Register builds the method and field tables and hands them to
 * LuaScriptMgr.RegisterLib, so Lua code can call the methods and read or write the fields by name.
 * Every callback receives only the Lua state pointer, reads its arguments from the Lua stack, and
 * returns the number of values it pushed back. Field accessors take the target object from stack
 * slot 1, and setters take the new value from slot 3. The methods instead check the argument count
 * first and resolve self through GetUnityObjectSelf.
 */
using System;
using LuaInterface;
using Spine;

public class SkeletonDataAssetWrap
{
	/// <summary>
	/// Cached Type handed to Lua by GetClassType, so the typeof lookup is done once rather than on
	/// every call.
	/// </summary>
	private static Type classType = typeof(SkeletonDataAsset);

	/// <summary>
	/// Must run against a live Lua state before any script touches SkeletonDataAsset; the strings
	/// given here are the exact names Lua code uses for methods and fields.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The array is sized for six entries, so its length must change together with the
		// assignments below, or a slot stays null or an index throws.
		LuaMethod[] methods = new LuaMethod[6];
		methods[0] = new LuaMethod("Clear", new LuaCSFunction(SkeletonDataAssetWrap.Clear));
		methods[1] = new LuaMethod("GetSkeletonData", new LuaCSFunction(SkeletonDataAssetWrap.GetSkeletonData));
		methods[2] = new LuaMethod("GetAnimationStateData", new LuaCSFunction(SkeletonDataAssetWrap.GetAnimationStateData));
		methods[3] = new LuaMethod("New", new LuaCSFunction(SkeletonDataAssetWrap._CreateSkeletonDataAsset));
		methods[4] = new LuaMethod("GetClassType", new LuaCSFunction(SkeletonDataAssetWrap.GetClassType));
		// "__eq" is the Lua equality metamethod name, so Lua's == on two wrapped values is routed
		// to Lua_Eq.
		methods[5] = new LuaMethod("__eq", new LuaCSFunction(SkeletonDataAssetWrap.Lua_Eq));
		// Each field pairs a getter callback with a setter callback, in that order, under the
		// member name Lua indexes.
		LuaField[] array = new LuaField[]
		{
			new LuaField("atlasAsset", new LuaCSFunction(SkeletonDataAssetWrap.get_atlasAsset), new LuaCSFunction(SkeletonDataAssetWrap.set_atlasAsset)),
			new LuaField("skeletonJSON", new LuaCSFunction(SkeletonDataAssetWrap.get_skeletonJSON), new LuaCSFunction(SkeletonDataAssetWrap.set_skeletonJSON)),
			new LuaField("scale", new LuaCSFunction(SkeletonDataAssetWrap.get_scale), new LuaCSFunction(SkeletonDataAssetWrap.set_scale)),
			new LuaField("fromAnimation", new LuaCSFunction(SkeletonDataAssetWrap.get_fromAnimation), new LuaCSFunction(SkeletonDataAssetWrap.set_fromAnimation)),
			new LuaField("toAnimation", new LuaCSFunction(SkeletonDataAssetWrap.get_toAnimation), new LuaCSFunction(SkeletonDataAssetWrap.set_toAnimation)),
			new LuaField("duration", new LuaCSFunction(SkeletonDataAssetWrap.get_duration), new LuaCSFunction(SkeletonDataAssetWrap.set_duration)),
			new LuaField("isBinary", new LuaCSFunction(SkeletonDataAssetWrap.get_isBinary), new LuaCSFunction(SkeletonDataAssetWrap.set_isBinary))
		};
		LuaScriptMgr.RegisterLib(L, "SkeletonDataAsset", typeof(SkeletonDataAsset), methods, array, typeof(UnityEngine.ScriptableObject));
	}

	/// <summary>
	/// Backs SkeletonDataAsset.New in Lua. Only the zero-argument form is accepted: with an empty
	/// stack, lua_gettop returns 0, an instance is built, and 1 value is returned. Any argument,
	/// e.g. New(1), gives count 1 and takes the error branch. The MonoPInvokeCallback attribute
	/// lets native code call this method when it is compiled ahead of time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSkeletonDataAsset(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		int result;
		if (count == 0)
		{
			SkeletonDataAsset o = new SkeletonDataAsset();
			// The cast to UnityEngine.Object selects the Push overload taking a Unity object.
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			result = 1;
		}
		else
		{
			// luaL_error raises a Lua error; the 0 below is the value count used if control comes
			// back here.
			LuaDLL.luaL_error(L, "invalid arguments to method: SkeletonDataAsset.New");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the cached Type as the single return value, so Lua scripts can get the CLR type of
	/// the wrapped class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, SkeletonDataAssetWrap.classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by all seven field getters. Slot 1 holds the indexed object. When it
	/// does not resolve to a SkeletonDataAsset, the error message depends on what Lua passed: a
	/// table yields "unknown member name", and anything else, e.g. nil, yields "attempt to index
	/// ... on a nil value".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_atlasAsset(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// An explicit cast throws InvalidCastException for a non-null object of another type, so
		// only null reaches the check below.
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name atlasAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index atlasAsset on a nil value");
			}
		}
		// atlasAsset goes out through the Unity-object overload, the same choice as in New.
		LuaScriptMgr.Push(L, (UnityEngine.Object)skeletonDataAsset.atlasAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skeletonJSON(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeletonJSON");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeletonJSON on a nil value");
			}
		}
		LuaScriptMgr.Push(L, (UnityEngine.Object)skeletonDataAsset.skeletonJSON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scale(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}
		// scale goes through the plain Push and reaches Lua as a number.
		LuaScriptMgr.Push(L, skeletonDataAsset.scale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fromAnimation(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fromAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fromAnimation on a nil value");
			}
		}
		// fromAnimation is an array, so PushArray is used; toAnimation and duration take the same
		// path.
		LuaScriptMgr.PushArray(L, skeletonDataAsset.fromAnimation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_toAnimation(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name toAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index toAnimation on a nil value");
			}
		}
		LuaScriptMgr.PushArray(L, skeletonDataAsset.toAnimation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_duration(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index duration on a nil value");
			}
		}
		LuaScriptMgr.PushArray(L, skeletonDataAsset.duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isBinary(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBinary");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBinary on a nil value");
			}
		}
		// isBinary is pushed back to Lua as a boolean.
		LuaScriptMgr.Push(L, skeletonDataAsset.isBinary);
		return 1;
	}

	/// <summary>
	/// Setters use the same lookup on slot 1. The new value sits at slot 3 because the __newindex
	/// call passes object, key and value in that order. Returning 0 tells Lua that nothing was
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_atlasAsset(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name atlasAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index atlasAsset on a nil value");
			}
		}
		// Reads slot 3 as an AtlasAsset, then casts the result through UnityEngine.Object down to
		// AtlasAsset.
		skeletonDataAsset.atlasAsset = (AtlasAsset)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 3, typeof(AtlasAsset)));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skeletonJSON(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skeletonJSON");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skeletonJSON on a nil value");
			}
		}
		// Same shape as the atlasAsset setter, with TextAsset as the expected Unity type.
		skeletonDataAsset.skeletonJSON = (UnityEngine.TextAsset)((UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.TextAsset)));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scale(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}
		// Lua numbers are doubles, and the cast narrows them to float; e.g. 0.1 is stored as the
		// nearest float, about 0.100000001.
		skeletonDataAsset.scale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fromAnimation(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fromAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fromAnimation on a nil value");
			}
		}
		// The Lua array at slot 3 is read with GetArrayString and assigned as a whole, so the
		// field's previous array is replaced rather than edited in place.
		skeletonDataAsset.fromAnimation = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_toAnimation(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name toAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index toAnimation on a nil value");
			}
		}
		skeletonDataAsset.toAnimation = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_duration(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index duration on a nil value");
			}
		}
		// GetArrayNumber<float> reads the Lua array at slot 3 as float elements; like the
		// animation name arrays, the whole array is swapped in one assignment.
		skeletonDataAsset.duration = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isBinary(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)luaObject;
		if (skeletonDataAsset == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBinary");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBinary on a nil value");
			}
		}
		// The Lua value at slot 3 is read as a C# bool.
		skeletonDataAsset.isBinary = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The methods check their argument count with self included, so Lua calls them with colon
	/// syntax; e.g. asset:Clear() passes exactly one argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf resolves slot 1 as the receiver and is given the class name for its
		// messages.
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonDataAsset");
		skeletonDataAsset.Clear();
		return 0;
	}

	/// <summary>
	/// Expects self plus one boolean, e.g. asset:GetSkeletonData(false). The boolean is passed
	/// straight to SkeletonDataAsset.GetSkeletonData, and the result is pushed with PushObject
	/// because SkeletonData is not a Unity object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkeletonData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonDataAsset");
		bool pEBuffers = LuaScriptMgr.GetBoolean(L, 2);
		SkeletonData skeletonData = skeletonDataAsset.GetSkeletonData(pEBuffers);
		LuaScriptMgr.PushObject(L, skeletonData);
		return 1;
	}

	/// <summary>
	/// Same shape as GetSkeletonData but with only self; the returned AnimationStateData is pushed
	/// as a plain object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAnimationStateData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SkeletonDataAsset");
		AnimationStateData animationStateData = skeletonDataAsset.GetAnimationStateData();
		LuaScriptMgr.PushObject(L, animationStateData);
		return 1;
	}

	/// <summary>
	/// Handles Lua's == on two wrapped values. Both operands are converted with as, which gives
	/// null for anything that is not a UnityEngine.Object. The comparison then uses
	/// UnityEngine.Object's == operator, which treats a destroyed object as equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		object luaObject2 = LuaScriptMgr.GetLuaObject(L, 2);
		UnityEngine.Object x = luaObject as UnityEngine.Object;
		UnityEngine.Object y = luaObject2 as UnityEngine.Object;
		bool b = x == y;
		// The comparison result goes back to Lua as a single boolean.
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
