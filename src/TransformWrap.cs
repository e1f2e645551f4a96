/*
 * Exposes Transform to Lua: Register hands twenty-four functions and fourteen properties to
 * LuaScriptMgr.RegisterLib, with Component as the base type argument. Property callbacks take the
 * transform from stack slot 1, raise a Lua error when it is missing, and either push the current
 * value or assign the one in slot 3. Method callbacks read the receiver from slot 1 with
 * GetUnityObjectSelf, so every argument count includes it. Overloaded methods pick a branch by
 * that count and, where counts tie, by CheckTypes, which expects a Vector3 argument as a Lua
 * table; a call that matches no branch ends in a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Transform to Lua under the global name "Transform".
/// </summary>
public class TransformWrap
{
	/// <summary>
	/// Type object handed back to scripts by GetClassType.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Transform);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetParent", SetParent),
			new LuaMethod("GetChild", GetChild),
			new LuaMethod("GetSiblingIndex", GetSiblingIndex),
			new LuaMethod("SetSiblingIndex", SetSiblingIndex),
			new LuaMethod("SetAsFirstSibling", SetAsFirstSibling),
			new LuaMethod("SetAsLastSibling", SetAsLastSibling),
			new LuaMethod("Find", Find),
			new LuaMethod("FindChild", FindChild),
			new LuaMethod("DetachChildren", DetachChildren),
			new LuaMethod("IsChildOf", IsChildOf),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("TransformPoint", TransformPoint),
			new LuaMethod("InverseTransformPoint", InverseTransformPoint),
			new LuaMethod("TransformDirection", TransformDirection),
			new LuaMethod("InverseTransformDirection", InverseTransformDirection),
			new LuaMethod("TransformVector", TransformVector),
			new LuaMethod("InverseTransformVector", InverseTransformVector),
			new LuaMethod("Translate", Translate),
			new LuaMethod("Rotate", Rotate),
			new LuaMethod("RotateAround", RotateAround),
			new LuaMethod("LookAt", LookAt),
			new LuaMethod("New", _CreateTransform),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// lossyScale, root and childCount have null setters and are read-only from Lua; every
		// other property here can also be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("localPosition", get_localPosition, set_localPosition),
			new LuaField("localRotation", get_localRotation, set_localRotation),
			new LuaField("localScale", get_localScale, set_localScale),
			new LuaField("localEulerAngles", get_localEulerAngles, set_localEulerAngles),
			new LuaField("position", get_position, set_position),
			new LuaField("rotation", get_rotation, set_rotation),
			new LuaField("eulerAngles", get_eulerAngles, set_eulerAngles),
			new LuaField("lossyScale", get_lossyScale, null),
			new LuaField("forward", get_forward, set_forward),
			new LuaField("right", get_right, set_right),
			new LuaField("up", get_up, set_up),
			new LuaField("parent", get_parent, set_parent),
			new LuaField("root", get_root, null),
			new LuaField("childCount", get_childCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "Transform", typeof(UnityEngine.Transform), regs, fields, typeof(UnityEngine.Component));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTransform(IntPtr L)
	{
		// New always fails, so a Transform is never created from Lua through this table.
		LuaDLL.luaL_error(L, "UnityEngine.Transform class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		// Slot 1 gave no transform: a table there reports "unknown member name", nil or another
		// value reports indexing a nil value. luaL_error does not return in Lua, so the push below
		// only runs with a transform; every property callback in this class uses the same check.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localPosition on a nil value");
			}
		}

		// localPosition is relative to the parent; for a transform without a parent it equals
		// position.
		LuaScriptMgr.Push(L, obj.localPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localRotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localRotation on a nil value");
			}
		}

		// A Quaternion goes out here, not angles; localEulerAngles gives the same rotation in
		// degrees.
		LuaScriptMgr.Push(L, obj.localRotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localScale on a nil value");
			}
		}

		// localScale is the scale relative to the parent as set, while lossyScale is the combined
		// world scale.
		LuaScriptMgr.Push(L, obj.localScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localEulerAngles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localEulerAngles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localEulerAngles on a nil value");
			}
		}

		// Unity derives these angles from localRotation, so a value written earlier may read back
		// in an equivalent form, such as -90 coming back as 270.
		LuaScriptMgr.Push(L, obj.localEulerAngles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index position on a nil value");
			}
		}

		// World-space position, which includes the effect of all parents.
		LuaScriptMgr.Push(L, obj.position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rotation on a nil value");
			}
		}

		// World rotation as a Quaternion, combining this transform's and its parents' rotations.
		LuaScriptMgr.Push(L, obj.rotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eulerAngles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eulerAngles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eulerAngles on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.eulerAngles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lossyScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lossyScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lossyScale on a nil value");
			}
		}

		// lossyScale is computed by Unity from the whole parent chain and has no setter, so Lua
		// can only read it.
		LuaScriptMgr.Push(L, obj.lossyScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_forward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name forward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index forward on a nil value");
			}
		}

		// forward is the transform's local z axis expressed in world space, a unit vector derived
		// from rotation.
		LuaScriptMgr.Push(L, obj.forward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_right(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name right");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index right on a nil value");
			}
		}

		// Local x axis expressed in world space.
		LuaScriptMgr.Push(L, obj.right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_up(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name up");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index up on a nil value");
			}
		}

		// Local y axis expressed in world space.
		LuaScriptMgr.Push(L, obj.up);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parent on a nil value");
			}
		}

		// A transform without a parent yields null here.
		LuaScriptMgr.Push(L, obj.parent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name root");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index root on a nil value");
			}
		}

		// root is the topmost transform above this one, or the transform itself when it has no
		// parent.
		LuaScriptMgr.Push(L, obj.root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_childCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name childCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index childCount on a nil value");
			}
		}

		// Only direct children are counted, not grandchildren.
		LuaScriptMgr.Push(L, obj.childCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localPosition on a nil value");
			}
		}

		// Slot 2 is not read; the new value comes from slot 3, which fits Lua's object, key, value
		// order for an assignment.
		obj.localPosition = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localRotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localRotation on a nil value");
			}
		}

		// Slot 3 must hold a Quaternion, not angles; angles go through localEulerAngles.
		obj.localRotation = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localScale on a nil value");
			}
		}

		// Sets scale relative to the parent; world scale has no setter in this table.
		obj.localScale = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localEulerAngles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localEulerAngles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localEulerAngles on a nil value");
			}
		}

		// Angles in degrees, which Unity turns into localRotation.
		obj.localEulerAngles = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index position on a nil value");
			}
		}

		// Writing a world position also changes localPosition according to the parent's transform.
		obj.position = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rotation on a nil value");
			}
		}

		// World rotation; Unity works out localRotation from it through the parent chain.
		obj.rotation = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eulerAngles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name eulerAngles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index eulerAngles on a nil value");
			}
		}

		// Angles in degrees for the world rotation.
		obj.eulerAngles = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_forward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name forward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index forward on a nil value");
			}
		}

		// Assigning forward rotates the transform so its z axis points along the given vector.
		obj.forward = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_right(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name right");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index right on a nil value");
			}
		}

		// Rotates the transform so its local x axis points along the given vector.
		obj.right = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_up(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name up");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index up on a nil value");
			}
		}

		// Rotates the transform so its local y axis points along the given vector.
		obj.up = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parent on a nil value");
			}
		}

		// The new parent is read from slot 3 as a Transform; this property takes no flag, whereas
		// the three-value SetParent call does.
		obj.parent = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The count includes the receiver: t:SetParent(p) has 2 values, t:SetParent(p, flag) has
		// 3, and any other count raises a Lua error.
		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.SetParent(arg0);
			return 0;
		}
		else if (count == 3)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			// The third value is the worldPositionStays flag of Unity's SetParent; the two-value
			// form leaves it at Unity's default of true.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetParent(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.SetParent");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// The Lua number is truncated toward zero, so 1.7 selects child 1; indexes start at 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Transform o = obj.GetChild(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSiblingIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		int o = obj.GetSiblingIndex();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSiblingIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// Truncated the same way as in GetChild; the value sets the position among the parent's
		// children, 0 being first.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetSiblingIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAsFirstSibling(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// Moves this transform to index 0 among its siblings.
		obj.SetAsFirstSibling();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAsLastSibling(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// Moves this transform to the last index among its siblings.
		obj.SetAsLastSibling();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Unity's Find searches below this transform by name and accepts a path such as "a/b"; a
		// miss hands null to Push.
		UnityEngine.Transform o = obj.Find(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Same name lookup as Find, through Transform.FindChild.
		UnityEngine.Transform o = obj.FindChild(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// Unparents every direct child of this transform.
		obj.DetachChildren();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsChildOf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// Unity also returns true when the argument is this transform itself.
		bool o = obj.IsChildOf(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		// The enumerator walks the direct children and is pushed as an object for scripts to step
		// through.
		System.Collections.IEnumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TransformPoint(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values mean one Vector3 point; four mean its x, y and z as numbers; a count of 3 or
		// 5 ends in a Lua error.
		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// Converts from this transform's local space to world space, applying position,
			// rotation and scale.
			UnityEngine.Vector3 o = obj.TransformPoint(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = obj.TransformPoint(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.TransformPoint");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InverseTransformPoint(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// Reverse of TransformPoint: a world point is mapped into this transform's local
			// space.
			UnityEngine.Vector3 o = obj.InverseTransformPoint(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = obj.InverseTransformPoint(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.InverseTransformPoint");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TransformDirection(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// A direction is affected by rotation only; position and scale do not apply.
			UnityEngine.Vector3 o = obj.TransformDirection(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = obj.TransformDirection(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.TransformDirection");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InverseTransformDirection(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// World direction back into local space, again by rotation alone.
			UnityEngine.Vector3 o = obj.InverseTransformDirection(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = obj.InverseTransformDirection(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.InverseTransformDirection");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TransformVector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		// Unlike TransformDirection, a vector is affected by scale as well as rotation, though not
		// by position.
		UnityEngine.Vector3 o = obj.TransformVector(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InverseTransformVector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		// Only the Vector3 form is bound, so exactly two values are accepted.
		UnityEngine.Vector3 o = obj.InverseTransformVector(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Translate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Count 2 is a Vector3 offset; count 3 adds either a Space or a relative Transform, told
		// apart by CheckTypes; count 4 is x, y, z; count 5 adds a Space.
		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.Translate(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(UnityEngine.Space)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// The Space arrives as a wrapped .NET object and the cast unboxes it.
			UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Space));
			obj.Translate(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(UnityEngine.Transform)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			// Here the offset is read in the axes of the Transform from slot 3.
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
			obj.Translate(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.Translate(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Space arg3 = (UnityEngine.Space)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.Space));
			obj.Translate(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Reached for counts 0, 1 and above 5, and for a count of 3 whose third value is
			// neither a Space nor a Transform.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.Translate");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Rotate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Count 2 takes Euler angles as one Vector3.
		if (count == 2)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.Rotate(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(UnityEngine.Space)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Space arg1 = (UnityEngine.Space)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Space));
			obj.Rotate(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(float)))
		{
			// Here the table is an axis and the number an angle in degrees, Unity's Rotate by axis
			// and angle.
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.Rotate(arg0, arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(float), typeof(float), typeof(float)))
		{
			// Four numbers are Euler angles x, y, z; the other count-4 form needs a table in slot
			// 2 and is tested next.
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.Rotate(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(float), typeof(UnityEngine.Space)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			// Axis, angle and the Space in which the axis is read.
			UnityEngine.Space arg2 = (UnityEngine.Space)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Space));
			obj.Rotate(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Space arg3 = (UnityEngine.Space)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.Space));
			// x, y, z Euler angles with an explicit Space.
			obj.Rotate(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Also reached when a 3- or 4-value call matches none of the type checks.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.Rotate");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RotateAround(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Rotates around the world point arg0 about axis arg1 by arg2 degrees, which changes both
		// position and rotation.
		obj.RotateAround(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LookAt(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// A Transform target is tested before a table, so a Lua Vector3 falls through to the
		// second branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.Transform)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			// Turns the forward axis toward the target transform's position.
			obj.LookAt(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.LookAt(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.Transform), typeof(LuaTable)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			// The extra table is the world-up hint that settles the roll around the forward axis.
			obj.LookAt(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(LuaTable), typeof(LuaTable)))
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Transform");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			// Both values are tables: the world point to look at and the up hint.
			obj.LookAt(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Transform.LookAt");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not UnityEngine.Object become null through the as casts, and Unity's
		// equality operator then compares them, so two such values give true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
