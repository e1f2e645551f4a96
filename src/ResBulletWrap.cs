/*
 * Lets Lua create ResBullet objects and read or write their fields one by one. Register maps 46
 * field names to getter and setter pairs, adds New and GetClassType, and registers the whole table
 * with System.Object as parent type. Every getter and setter first resolves slot 1 to a ResBullet
 * and raises a Lua error when that fails. Getters then push the field and return 1; setters
 * convert the Lua value in slot 3 to the field's type and return 0. Conversions vary by field: int
 * fields truncate the Lua number, float fields narrow it, and enums, vectors and lists use their
 * own fetch calls.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ResBullet to Lua under the global name "ResBullet".
/// </summary>
public class ResBulletWrap
{
	/// <summary>
	/// Held in a static so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(ResBullet);

	public static void Register(IntPtr L)
	{
		// The only methods are New, which builds an empty ResBullet, and GetClassType; everything
		// else is reached as a field.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateResBullet),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All 46 entries have both a getter and a setter, so none is read-only from Lua. The
		// strings are the names Lua scripts index, so changing one here changes the script-facing
		// name even if the C# field keeps its own.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("BulletAttackType", get_BulletAttackType, set_BulletAttackType),
			new LuaField("HitTagBitMask", get_HitTagBitMask, set_HitTagBitMask),
			new LuaField("IsHitDestroy", get_IsHitDestroy, set_IsHitDestroy),
			new LuaField("NeedShake", get_NeedShake, set_NeedShake),
			new LuaField("IsLookAtTarget", get_IsLookAtTarget, set_IsLookAtTarget),
			new LuaField("DelayTime", get_DelayTime, set_DelayTime),
			new LuaField("DestroyTime", get_DestroyTime, set_DestroyTime),
			new LuaField("OffSetX", get_OffSetX, set_OffSetX),
			new LuaField("OffSetY", get_OffSetY, set_OffSetY),
			new LuaField("InitY", get_InitY, set_InitY),
			new LuaField("BezierHeight", get_BezierHeight, set_BezierHeight),
			new LuaField("MaxReboundNum", get_MaxReboundNum, set_MaxReboundNum),
			new LuaField("ReboundMaxRatio", get_ReboundMaxRatio, set_ReboundMaxRatio),
			new LuaField("ReboundMinusRatio", get_ReboundMinusRatio, set_ReboundMinusRatio),
			new LuaField("IsVerticalDrop", get_IsVerticalDrop, set_IsVerticalDrop),
			new LuaField("Gravity", get_Gravity, set_Gravity),
			new LuaField("IsLimitHeight", get_IsLimitHeight, set_IsLimitHeight),
			new LuaField("LimitHeight", get_LimitHeight, set_LimitHeight),
			new LuaField("FixedDirection", get_FixedDirection, set_FixedDirection),
			new LuaField("TraceMaxTime", get_TraceMaxTime, set_TraceMaxTime),
			new LuaField("TraceMinDistance", get_TraceMinDistance, set_TraceMinDistance),
			new LuaField("TraceMaxDistance", get_TraceMaxDistance, set_TraceMaxDistance),
			new LuaField("TraceQuitType", get_TraceQuitType, set_TraceQuitType),
			new LuaField("TraceMotionType", get_TraceMotionType, set_TraceMotionType),
			new LuaField("TraceQuitActionType", get_TraceQuitActionType, set_TraceQuitActionType),
			new LuaField("MissTargetDistence", get_MissTargetDistence, set_MissTargetDistence),
			new LuaField("RushPosition", get_RushPosition, set_RushPosition),
			new LuaField("HitPointOffset", get_HitPointOffset, set_HitPointOffset),
			new LuaField("IsFixedPos", get_IsFixedPos, set_IsFixedPos),
			new LuaField("MinPathPoints", get_MinPathPoints, set_MinPathPoints),
			new LuaField("MaxPathPoints", get_MaxPathPoints, set_MaxPathPoints),
			new LuaField("MinSpeed", get_MinSpeed, set_MinSpeed),
			new LuaField("MaxSpeed", get_MaxSpeed, set_MaxSpeed),
			new LuaField("Duration", get_Duration, set_Duration),
			new LuaField("QuakeRange", get_QuakeRange, set_QuakeRange),
			new LuaField("QuakeTime", get_QuakeTime, set_QuakeTime),
			new LuaField("IsTurnOff", get_IsTurnOff, set_IsTurnOff),
			new LuaField("hitTags", get_hitTags, set_hitTags),
			new LuaField("FixedDirectionVec", get_FixedDirectionVec, set_FixedDirectionVec),
			new LuaField("RushPositionVec", get_RushPositionVec, set_RushPositionVec),
			new LuaField("HitPointOffsetVec", get_HitPointOffsetVec, set_HitPointOffsetVec),
			new LuaField("minPaths", get_minPaths, set_minPaths),
			new LuaField("maxPaths", get_maxPaths, set_maxPaths),
		};

		// Until this runs on a Lua state, scripts on that state have no ResBullet table to call
		// New on.
		LuaScriptMgr.RegisterLib(L, "ResBullet", typeof(ResBullet), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResBullet(IntPtr L)
	{
		// Only a call with no arguments builds an object; each field then holds whatever
		// ResBullet's own constructor leaves in it.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ResBullet obj = new ResBullet();
			// PushObject hands the new object to Lua, and the script then fills its fields through
			// the setters below.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// not reached on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResBullet.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Lets Lua obtain the System.Type of ResBullet, for example to pass it to another C# call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// GetLuaObject resolves slot 1, the object the field is read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		// A null obj means slot 1 gave no object. A Lua table there gets the unknown-member
		// message and nil or other values the nil-index one; luaL_error raises a Lua error and
		// does not return, so the read of obj.ID runs only with a real ResBullet.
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

		// Push converts the int to a Lua number, and the return 1 counts that single result.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// Name and Icon are pushed as strings and written back through GetLuaString, so a round
		// trip through Lua keeps the text unchanged.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BulletAttackType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletAttackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletAttackType on a nil value");
			}
		}

		// The enum is pushed through Push; writing it back goes through GetNetObject with
		// typeof(BulletAttackType) in set_BulletAttackType.
		LuaScriptMgr.Push(L, obj.BulletAttackType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitTagBitMask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitTagBitMask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitTagBitMask on a nil value");
			}
		}

		// HitTagBitMask is read and written as a string, and is a separate field from hitTags,
		// which has its own getter and setter taking an EObjectHitTags.
		LuaScriptMgr.Push(L, obj.HitTagBitMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHitDestroy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsHitDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsHitDestroy on a nil value");
			}
		}

		// IsHitDestroy, NeedShake and IsLookAtTarget come back as Lua booleans, and their setters
		// take slot 3 through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsHitDestroy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedShake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedShake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedShake on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NeedShake);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLookAtTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLookAtTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLookAtTarget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsLookAtTarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DelayTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DelayTime on a nil value");
			}
		}

		// DelayTime and DestroyTime reach Lua as numbers, but their setters truncate to int, so
		// writing 1.5 from Lua reads back as 1.
		LuaScriptMgr.Push(L, obj.DelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestroyTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DestroyTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DestroyTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DestroyTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OffSetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// OffSetX, OffSetY and InitY are written through a float cast, so a Lua 0.1 is narrowed
		// and reads back as the nearest float, about 0.100000001.
		LuaScriptMgr.Push(L, obj.OffSetX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OffSetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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
	static int get_InitY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BezierHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BezierHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BezierHeight on a nil value");
			}
		}

		// BezierHeight is written through a float cast like the offsets; whole numbers and halves
		// such as 2.5 round-trip exactly.
		LuaScriptMgr.Push(L, obj.BezierHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxReboundNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxReboundNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxReboundNum on a nil value");
			}
		}

		// MaxReboundNum is written through an int cast, so 3.7 from Lua stores 3 and -3.7 stores
		// -3.
		LuaScriptMgr.Push(L, obj.MaxReboundNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReboundMaxRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReboundMaxRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReboundMaxRatio on a nil value");
			}
		}

		// ReboundMaxRatio and ReboundMinusRatio are written through float casts; their values are
		// stored as given, without any range check here.
		LuaScriptMgr.Push(L, obj.ReboundMaxRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReboundMinusRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReboundMinusRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReboundMinusRatio on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ReboundMinusRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsVerticalDrop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsVerticalDrop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsVerticalDrop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsVerticalDrop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gravity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gravity on a nil value");
			}
		}

		// Gravity is written through a float cast with no clamping, so negative values go through
		// unchanged.
		LuaScriptMgr.Push(L, obj.Gravity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLimitHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLimitHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLimitHeight on a nil value");
			}
		}

		// IsLimitHeight and LimitHeight have independent setters; writing one from Lua does not
		// change the other through this wrapper.
		LuaScriptMgr.Push(L, obj.IsLimitHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LimitHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LimitHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LimitHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LimitHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FixedDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FixedDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FixedDirection on a nil value");
			}
		}

		// FixedDirection is a string field here, distinct from FixedDirectionVec below; this
		// wrapper never copies one into the other.
		LuaScriptMgr.Push(L, obj.FixedDirection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceMaxTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMaxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMaxTime on a nil value");
			}
		}

		// TraceMaxTime, TraceMinDistance and TraceMaxDistance are written through float casts, and
		// no check here keeps the minimum below the maximum.
		LuaScriptMgr.Push(L, obj.TraceMaxTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceMinDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMinDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMinDistance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TraceMinDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceMaxDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMaxDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMaxDistance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TraceMaxDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceQuitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceQuitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceQuitType on a nil value");
			}
		}

		// TraceQuitType, TraceMotionType and TraceQuitActionType are written through float casts,
		// so a whole number such as 2 round-trips exactly while 2.1 comes back as the nearest
		// float.
		LuaScriptMgr.Push(L, obj.TraceQuitType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceMotionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMotionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMotionType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TraceMotionType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TraceQuitActionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceQuitActionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceQuitActionType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TraceQuitActionType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MissTargetDistence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MissTargetDistence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MissTargetDistence on a nil value");
			}
		}

		// The Lua key keeps the field's spelling, MissTargetDistence, so scripts must use that
		// exact name.
		LuaScriptMgr.Push(L, obj.MissTargetDistence);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RushPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RushPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RushPosition on a nil value");
			}
		}

		// RushPosition and HitPointOffset are strings here, each separate from its Vec counterpart
		// with the Vector3 setter.
		LuaScriptMgr.Push(L, obj.RushPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitPointOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitPointOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitPointOffset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HitPointOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFixedPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFixedPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFixedPos on a nil value");
			}
		}

		// IsFixedPos comes back as a Lua boolean and is written through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsFixedPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinPathPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinPathPoints");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinPathPoints on a nil value");
			}
		}

		// MinPathPoints and MaxPathPoints are string fields, apart from the minPaths and maxPaths
		// lists that have their own getters and setters.
		LuaScriptMgr.Push(L, obj.MinPathPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxPathPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxPathPoints");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxPathPoints on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxPathPoints);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinSpeed on a nil value");
			}
		}

		// MinSpeed and MaxSpeed are written through float casts, and no check here keeps MinSpeed
		// at or below MaxSpeed.
		LuaScriptMgr.Push(L, obj.MinSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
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

		// Duration, QuakeRange and QuakeTime are written through float casts with no range check,
		// so zero or negative values are stored as given.
		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuakeRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuakeRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuakeRange on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.QuakeRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuakeTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuakeTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuakeTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.QuakeTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsTurnOff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTurnOff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTurnOff on a nil value");
			}
		}

		// IsTurnOff comes back as a Lua boolean and is written through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsTurnOff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hitTags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitTags");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitTags on a nil value");
			}
		}

		// hitTags is pushed as its enum value; the setter expects slot 3 to convert to
		// EObjectHitTags through GetNetObject.
		LuaScriptMgr.Push(L, obj.hitTags);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FixedDirectionVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FixedDirectionVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FixedDirectionVec on a nil value");
			}
		}

		// The three Vec fields are pushed as Vector3 values and written back through GetVector3.
		LuaScriptMgr.Push(L, obj.FixedDirectionVec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RushPositionVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RushPositionVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RushPositionVec on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RushPositionVec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitPointOffsetVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitPointOffsetVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitPointOffsetVec on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HitPointOffsetVec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minPaths(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minPaths");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minPaths on a nil value");
			}
		}

		// The list goes out through PushObject, the same call New uses for a whole ResBullet, and
		// not through PushArray as the Renderer material arrays do.
		LuaScriptMgr.PushObject(L, obj.minPaths);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxPaths(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxPaths");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxPaths on a nil value");
			}
		}

		// Same as minPaths: PushObject on the List<Vector3>.
		LuaScriptMgr.PushObject(L, obj.maxPaths);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		// Setters resolve slot 1 the same way the getters do; the new value sits in slot 3, after
		// the field name in slot 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// The (int) cast truncates toward zero, so 12.9 stores 12 and -12.9 stores -12.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// GetLuaString reads slot 3 as a string.
		obj.Name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		// Icon is stored as the plain string from slot 3, with no check of its content here.
		obj.Icon = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BulletAttackType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletAttackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletAttackType on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a BulletAttackType object and the cast unboxes it into
		// the field.
		obj.BulletAttackType = (BulletAttackType)LuaScriptMgr.GetNetObject(L, 3, typeof(BulletAttackType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitTagBitMask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitTagBitMask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitTagBitMask on a nil value");
			}
		}

		// Stored as a string, so a mask written from Lua as a number comes back through
		// GetLuaString and not as an integer.
		obj.HitTagBitMask = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsHitDestroy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsHitDestroy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsHitDestroy on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool for the flag.
		obj.IsHitDestroy = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedShake(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NeedShake");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NeedShake on a nil value");
			}
		}

		// Same bool conversion as IsHitDestroy.
		obj.NeedShake = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLookAtTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLookAtTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLookAtTarget on a nil value");
			}
		}

		// Same bool conversion as IsHitDestroy.
		obj.IsLookAtTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DelayTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DelayTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DelayTime on a nil value");
			}
		}

		// Truncated to int: 0.9 from Lua stores 0.
		obj.DelayTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DestroyTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DestroyTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DestroyTime on a nil value");
			}
		}

		// Truncated to int like DelayTime: 2.5 stores 2.
		obj.DestroyTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffSetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// Narrowed to float; Lua numbers are doubles, so digits beyond float precision are
		// dropped.
		obj.OffSetX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OffSetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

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

		// Narrowed to float like OffSetX.
		obj.OffSetY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitY on a nil value");
			}
		}

		// Narrowed to float like OffSetX.
		obj.InitY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BezierHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BezierHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BezierHeight on a nil value");
			}
		}

		// Narrowed to float, with no range check.
		obj.BezierHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxReboundNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxReboundNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxReboundNum on a nil value");
			}
		}

		// Truncated to int, so a fractional rebound count loses its fraction.
		obj.MaxReboundNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReboundMaxRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReboundMaxRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReboundMaxRatio on a nil value");
			}
		}

		// Narrowed to float; a ratio of 0.5 round-trips exactly, 0.3 only to float precision.
		obj.ReboundMaxRatio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReboundMinusRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReboundMinusRatio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReboundMinusRatio on a nil value");
			}
		}

		// Narrowed to float like ReboundMaxRatio.
		obj.ReboundMinusRatio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsVerticalDrop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsVerticalDrop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsVerticalDrop on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool.
		obj.IsVerticalDrop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Gravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gravity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gravity on a nil value");
			}
		}

		// Narrowed to float; the sign is kept as given.
		obj.Gravity = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLimitHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLimitHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLimitHeight on a nil value");
			}
		}

		// Written without reference to LimitHeight.
		obj.IsLimitHeight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LimitHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LimitHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LimitHeight on a nil value");
			}
		}

		// Narrowed to float; independent of IsLimitHeight.
		obj.LimitHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FixedDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FixedDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FixedDirection on a nil value");
			}
		}

		// Written as a string; FixedDirectionVec is not touched.
		obj.FixedDirection = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceMaxTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMaxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMaxTime on a nil value");
			}
		}

		// Narrowed to float, with no lower bound here.
		obj.TraceMaxTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceMinDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMinDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMinDistance on a nil value");
			}
		}

		// Narrowed to float; no check against TraceMaxDistance.
		obj.TraceMinDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceMaxDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMaxDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMaxDistance on a nil value");
			}
		}

		// Narrowed to float; no check against TraceMinDistance.
		obj.TraceMaxDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceQuitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceQuitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceQuitType on a nil value");
			}
		}

		// Narrowed to float even though the Lua caller may think of it as a type code; 3 stores
		// 3.0.
		obj.TraceQuitType = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceMotionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceMotionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceMotionType on a nil value");
			}
		}

		// Narrowed to float like TraceQuitType.
		obj.TraceMotionType = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TraceQuitActionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TraceQuitActionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TraceQuitActionType on a nil value");
			}
		}

		// Narrowed to float like TraceQuitType.
		obj.TraceQuitActionType = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MissTargetDistence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MissTargetDistence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MissTargetDistence on a nil value");
			}
		}

		// Narrowed to float; the Lua key keeps the field's own spelling.
		obj.MissTargetDistence = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RushPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RushPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RushPosition on a nil value");
			}
		}

		// Written as a string; RushPositionVec is not touched.
		obj.RushPosition = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitPointOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitPointOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitPointOffset on a nil value");
			}
		}

		// Written as a string; HitPointOffsetVec is not touched.
		obj.HitPointOffset = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFixedPos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFixedPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFixedPos on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool.
		obj.IsFixedPos = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MinPathPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinPathPoints");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinPathPoints on a nil value");
			}
		}

		// Written as a string; the minPaths list is not touched.
		obj.MinPathPoints = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxPathPoints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxPathPoints");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxPathPoints on a nil value");
			}
		}

		// Written as a string; the maxPaths list is not touched.
		obj.MaxPathPoints = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MinSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinSpeed on a nil value");
			}
		}

		// Narrowed to float; no check against MaxSpeed.
		obj.MinSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxSpeed on a nil value");
			}
		}

		// Narrowed to float; no check against MinSpeed.
		obj.MaxSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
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

		// Narrowed to float; a Lua 0 stores 0.0.
		obj.Duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_QuakeRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuakeRange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuakeRange on a nil value");
			}
		}

		// Narrowed to float with no range check.
		obj.QuakeRange = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_QuakeTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuakeTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuakeTime on a nil value");
			}
		}

		// Narrowed to float with no range check.
		obj.QuakeTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsTurnOff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTurnOff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTurnOff on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a bool.
		obj.IsTurnOff = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hitTags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitTags");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitTags on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as an EObjectHitTags object and the cast unboxes it;
		// HitTagBitMask is not touched.
		obj.hitTags = (EObjectHitTags)LuaScriptMgr.GetNetObject(L, 3, typeof(EObjectHitTags));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FixedDirectionVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FixedDirectionVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FixedDirectionVec on a nil value");
			}
		}

		// GetVector3 reads slot 3 as a Vector3; vectors reach C# as Lua tables, as the Raycast
		// branches in PhysicsWrap check.
		obj.FixedDirectionVec = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RushPositionVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RushPositionVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RushPositionVec on a nil value");
			}
		}

		// Read through GetVector3 like FixedDirectionVec; the string RushPosition is not touched.
		obj.RushPositionVec = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HitPointOffsetVec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HitPointOffsetVec");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HitPointOffsetVec on a nil value");
			}
		}

		// Read through GetVector3 like FixedDirectionVec; the string HitPointOffset is not
		// touched.
		obj.HitPointOffsetVec = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minPaths(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minPaths");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minPaths on a nil value");
			}
		}

		// GetNetObject fetches slot 3 as a List<Vector3> and the cast stores that list in the
		// field.
		obj.minPaths = (System.Collections.Generic.List<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxPaths(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResBullet obj = (ResBullet)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxPaths");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxPaths on a nil value");
			}
		}

		// Same as set_minPaths, for maxPaths.
		obj.maxPaths = (System.Collections.Generic.List<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
		return 0;
	}
}
