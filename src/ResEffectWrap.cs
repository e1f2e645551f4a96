/*
 * Exposes ResEffect to Lua: Register gives LuaScriptMgr.RegisterLib a constructor that takes no
 * arguments, a type query, and a getter and setter for each of thirteen members. Each accessor
 * finds the target object in Lua stack slot 1. If there is none, the error message depends on
 * whether a table or some other value was passed. Getters push one value and return 1; setters
 * read the new value from slot 3, convert it to the member's C# type and return 0. The conversion
 * depends on the member: ints truncate numbers, floats narrow them, booleans and strings have
 * their own readers, and AnchorTargetType goes through GetNetObject.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ResEffect to Lua under the global name "ResEffect".
/// </summary>
public class ResEffectWrap
{
	/// <summary>
	/// Computed once, when the class is first used, and handed out unchanged by GetClassType.
	/// </summary>
	static System.Type classType = typeof(ResEffect);

	/// <summary>
	/// Must run on a Lua state before scripts there can reach the ResEffect table or any of its
	/// members.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateResEffect),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The string in each entry is the name scripts index. Renaming an entry changes what Lua
		// code must write, while the accessor methods it points to can be renamed freely.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("EffectDes", get_EffectDes, set_EffectDes),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("IsForceDepth", get_IsForceDepth, set_IsForceDepth),
			new LuaField("SpawnDepth", get_SpawnDepth, set_SpawnDepth),
			new LuaField("OffSetX", get_OffSetX, set_OffSetX),
			new LuaField("OffSetY", get_OffSetY, set_OffSetY),
			new LuaField("OwnerDyeingTime", get_OwnerDyeingTime, set_OwnerDyeingTime),
			new LuaField("OwnerShakingTime", get_OwnerShakingTime, set_OwnerShakingTime),
			new LuaField("OwnerShakingRange", get_OwnerShakingRange, set_OwnerShakingRange),
			new LuaField("AnchorTargetType", get_AnchorTargetType, set_AnchorTargetType),
			new LuaField("HitBlockName", get_HitBlockName, set_HitBlockName),
			new LuaField("IsMove", get_IsMove, set_IsMove),
		};

		LuaScriptMgr.RegisterLib(L, "ResEffect", typeof(ResEffect), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResEffect(IntPtr L)
	{
		// The argument count is the stack height. Only ResEffect.New() with zero arguments creates
		// an object, and any argument gives the invalid-arguments error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ResEffect obj = new ResEffect();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The message names the Lua-facing call, ResEffect.New, not the C# constructor.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResEffect.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns one value, the Type cached in classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// GetLuaObject turns slot 1 into the C# object behind the Lua value. Any non-null object
		// that is not a ResEffect makes the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// When slot 1 holds a table that gave no object, the error says the member is unknown.
			// For nil or any other type it reports indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// One value is pushed, so the getter returns 1. Every getter below follows the same
		// pattern.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectDes on a nil value");
			}
		}

		// EffectDes is pushed back as the string the object holds.
		LuaScriptMgr.Push(L, obj.EffectDes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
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

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsForceDepth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsForceDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsForceDepth on a nil value");
			}
		}

		// Gives Lua the flag that set_IsForceDepth stores through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsForceDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpawnDepth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SpawnDepth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OffSetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OffSetX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OffSetX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OffSetX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OffSetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OffSetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OffSetY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OffSetY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerDyeingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerDyeingTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerDyeingTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OwnerDyeingTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerShakingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerShakingTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerShakingTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OwnerShakingTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnerShakingRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerShakingRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerShakingRange on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OwnerShakingRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AnchorTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AnchorTargetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AnchorTargetType on a nil value");
			}
		}

		// Pushes the ResEffect.AnchorTarget value, the same enum type that set_AnchorTargetType
		// asks GetNetObject for.
		LuaScriptMgr.Push(L, obj.AnchorTargetType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitBlockName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitBlockName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitBlockName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HitBlockName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMove on a nil value");
			}
		}

		// IsMove is the last getter and is the same as the others, apart from the member it reads.
		LuaScriptMgr.Push(L, obj.IsMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// Slot 3 holds the assigned value, and slot 2 is not read. The int cast truncates toward
		// zero, so assigning 12.8 stores 12 and -0.5 stores 0.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectDes on a nil value");
			}
		}

		// EffectDes, Name and HitBlockName take slot 3 through GetLuaString, and this code does
		// not convert the string further.
		obj.EffectDes = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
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

		obj.Name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsForceDepth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsForceDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsForceDepth on a nil value");
			}
		}

		// GetBoolean reads slot 3 as the new flag. IsMove uses the same reader.
		obj.IsForceDepth = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpawnDepth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpawnDepth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpawnDepth on a nil value");
			}
		}

		// Float members narrow the number: assigning 0.1 stores 0.1f, which get_SpawnDepth returns
		// as about 0.100000001490116 instead of exactly 0.1.
		obj.SpawnDepth = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffSetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OffSetX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OffSetX on a nil value");
			}
		}

		// OffSetX and OffSetY are floats and narrow like SpawnDepth, so fractional offsets
		// survive, unlike in the int members.
		obj.OffSetX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffSetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OffSetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OffSetY on a nil value");
			}
		}

		// Same conversion as OffSetX, applied to the Y offset.
		obj.OffSetY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OwnerDyeingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerDyeingTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerDyeingTime on a nil value");
			}
		}

		// OwnerDyeingTime, OwnerShakingTime and OwnerShakingRange are ints, so fractions are
		// dropped: 1.5 stores 1 and 0.9 stores 0.
		obj.OwnerDyeingTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OwnerShakingTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerShakingTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerShakingTime on a nil value");
			}
		}

		// Truncates like OwnerDyeingTime, so a script cannot set a fractional value.
		obj.OwnerShakingTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OwnerShakingRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OwnerShakingRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OwnerShakingRange on a nil value");
			}
		}

		// Truncates the same way, so a range of 2.75 is stored as 2.
		obj.OwnerShakingRange = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AnchorTargetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AnchorTargetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AnchorTargetType on a nil value");
			}
		}

		// Unlike the numeric members, the enum is fetched with GetNetObject and the expected enum
		// type, then unboxed to ResEffect.AnchorTarget. If GetNetObject returns null, the unboxing
		// cast throws NullReferenceException.
		obj.AnchorTargetType = (ResEffect.AnchorTarget)LuaScriptMgr.GetNetObject(L, 3, typeof(ResEffect.AnchorTarget));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitBlockName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitBlockName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitBlockName on a nil value");
			}
		}

		// HitBlockName is a string member, read like Name and EffectDes.
		obj.HitBlockName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResEffect obj = (ResEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMove on a nil value");
			}
		}

		// This setter also pushes nothing and returns 0, like every setter in this class.
		obj.IsMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
