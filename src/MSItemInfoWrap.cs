/*
 * Exposes the MSItemInfo class to Lua as a library named MSItemInfo, with a constructor, a type
 * query and 21 fields that scripts read and write through getter and setter callbacks. Register
 * passes the method and field tables to LuaScriptMgr.RegisterLib, which routes Lua indexing of an
 * MSItemInfo instance to the matching get_ or set_ function. Every accessor follows one pattern.
 * It fetches the instance at stack slot 1 and raises a Lua error if it is absent. A getter then
 * pushes the member as one result, while a setter reads the value from slot 3, assigns it and
 * returns no results. The only shared state is the cached class type.
 */
using System;
using LuaInterface;

public class MSItemInfoWrap
{
	/// <summary>
	/// Must run on a Lua state before any script uses MSItemInfo, because the callbacks below are
	/// reachable only through the tables handed to RegisterLib. Each LuaField pairs a
	/// script-visible name with its getter and setter, so renaming an entry changes the Lua-side
	/// name without touching the C# member.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New and GetClassType are the only callable entries; every other member is reached as a
		// field.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMSItemInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The getter and setter on each line must refer to the same MSItemInfo member, or a script
		// would write one member and read back another.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Id", get_Id, set_Id),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("CName", get_CName, set_CName),
			new LuaField("EffectType", get_EffectType, set_EffectType),
			new LuaField("EffectParameter", get_EffectParameter, set_EffectParameter),
			new LuaField("EffectNumType", get_EffectNumType, set_EffectNumType),
			new LuaField("EffectNum", get_EffectNum, set_EffectNum),
			new LuaField("EffectTime", get_EffectTime, set_EffectTime),
			new LuaField("ValidTime", get_ValidTime, set_ValidTime),
			new LuaField("Integral", get_Integral, set_Integral),
			new LuaField("TriggerObject", get_TriggerObject, set_TriggerObject),
			new LuaField("ValidObject", get_ValidObject, set_ValidObject),
			new LuaField("EffectsName", get_EffectsName, set_EffectsName),
			new LuaField("WarningTime", get_WarningTime, set_WarningTime),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("TriggerColliderCenter", get_TriggerColliderCenter, set_TriggerColliderCenter),
			new LuaField("TriggerColliderBoxSize", get_TriggerColliderBoxSize, set_TriggerColliderBoxSize),
			new LuaField("BuffID", get_BuffID, set_BuffID),
			new LuaField("AITreeName", get_AITreeName, set_AITreeName),
			new LuaField("DieEffect", get_DieEffect, set_DieEffect),
		};

		// The string is the global name scripts use, as in MSItemInfo.New(), so changing it breaks
		// every script that refers to it.
		LuaScriptMgr.RegisterLib(L, "MSItemInfo", typeof(MSItemInfo), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback lets ahead-of-time builds call this static method from native Lua code;
	/// every callback in this class carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSItemInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed. MSItemInfo.New() passes none and
		// takes the first branch. MSItemInfo:New() passes the library table as an implicit first
		// argument, so count is 1 and the call errors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// The instance is created with its default constructor, so every field starts at its
			// C# default until a setter runs.
			MSItemInfo obj = new MSItemInfo();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the new object, is on the stack.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally; the return 0 after it
			// only satisfies the int signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: MSItemInfo.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type of MSItemInfo from the cached field, giving scripts one result they
	/// can pass to C# APIs that expect a type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static field initializers run before any static method of the class, so classType is set
	/// even though it is declared below GetClassType.
	/// </summary>
	static Type classType = typeof(MSItemInfo);

	/// <summary>
	/// Getter for Id. Slot 1 holds the receiver that Lua indexed, GetLuaObject maps it back to its
	/// C# object, and a null self means no MSItemInfo stands behind it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		// A missing receiver is reported in two ways. If slot 1 is a plain table, such as the
		// MSItemInfo library table instead of an instance, the member is called unknown; any other
		// type is reported as indexing a nil value.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Id");
			else
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
		}

		// Reached only with a non-null self, because luaL_error does not return. Id is an int, so
		// Lua always reads a whole number.
		LuaScriptMgr.Push(L, self.Id);
		return 1;
	}

	/// <summary>
	/// Getter for Name. It uses the same receiver check as get_Id and pushes the stored string
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, self.Name);
		return 1;
	}

	/// <summary>
	/// Getter for CName, a string member that set_CName fills from slot 3 without conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CName");
			else
				LuaDLL.luaL_error(L, "attempt to index CName on a nil value");
		}

		LuaScriptMgr.Push(L, self.CName);
		return 1;
	}

	/// <summary>
	/// EffectType is an int on the C# side, as the setter's cast shows, so a fraction assigned from
	/// Lua is already gone when this getter reads it back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectType");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectType on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectType);
		return 1;
	}

	/// <summary>
	/// Getter for EffectParameter, an int member; the value pushed is whatever set_EffectParameter
	/// last stored after truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectParameter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectParameter");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectParameter on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectParameter);
		return 1;
	}

	/// <summary>
	/// Getter for EffectNumType, an int member pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectNumType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectNumType");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectNumType on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectNumType);
		return 1;
	}

	/// <summary>
	/// Getter for EffectNum. Assigning 12.75 from Lua makes this return 12, because set_EffectNum
	/// truncates before storing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectNum");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectNum on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectNum);
		return 1;
	}

	/// <summary>
	/// Getter for EffectTime, an int member; no unit conversion happens between the C# value and
	/// the number Lua sees.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectTime on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectTime);
		return 1;
	}

	/// <summary>
	/// Getter for ValidTime, an int member pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ValidTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ValidTime");
			else
				LuaDLL.luaL_error(L, "attempt to index ValidTime on a nil value");
		}

		LuaScriptMgr.Push(L, self.ValidTime);
		return 1;
	}

	/// <summary>
	/// Getter for Integral, an int member pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Integral(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Integral");
			else
				LuaDLL.luaL_error(L, "attempt to index Integral on a nil value");
		}

		LuaScriptMgr.Push(L, self.Integral);
		return 1;
	}

	/// <summary>
	/// Getter for TriggerObject, a ValidObjectType value according to the matching setter's cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerObject");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerObject on a nil value");
		}

		// The cast to Enum sends the value through the Enum overload of LuaScriptMgr.Push. Scripts
		// can therefore hand the pushed value back to set_TriggerObject, which reads it with
		// GetNetObject as a ValidObjectType.
		LuaScriptMgr.Push(L, (Enum)self.TriggerObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ValidObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ValidObject");
			else
				LuaDLL.luaL_error(L, "attempt to index ValidObject on a nil value");
		}

		// Uses the same Enum cast as get_TriggerObject; both fields hold ValidObjectType.
		LuaScriptMgr.Push(L, (Enum)self.ValidObject);
		return 1;
	}

	/// <summary>
	/// Getter for EffectsName, a string member written by set_EffectsName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectsName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectsName");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectsName on a nil value");
		}

		LuaScriptMgr.Push(L, self.EffectsName);
		return 1;
	}

	/// <summary>
	/// Getter for WarningTime, an int member pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarningTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WarningTime");
			else
				LuaDLL.luaL_error(L, "attempt to index WarningTime on a nil value");
		}

		LuaScriptMgr.Push(L, self.WarningTime);
		return 1;
	}

	/// <summary>
	/// Getter for BasePrefabName, a string pushed as stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BasePrefabName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			else
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
		}

		LuaScriptMgr.Push(L, self.BasePrefabName);
		return 1;
	}

	/// <summary>
	/// Getter for SkeletonAnimationPath, a string pushed as stored; nothing here checks that the
	/// path exists.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkeletonAnimationPath(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			else
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
		}

		LuaScriptMgr.Push(L, self.SkeletonAnimationPath);
		return 1;
	}

	/// <summary>
	/// TriggerColliderCenter is a string, as set_TriggerColliderCenter shows, so Lua receives text
	/// rather than a vector type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerColliderCenter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerColliderCenter");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerColliderCenter on a nil value");
		}

		LuaScriptMgr.Push(L, self.TriggerColliderCenter);
		return 1;
	}

	/// <summary>
	/// TriggerColliderBoxSize is likewise a string member and is pushed as text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerColliderBoxSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerColliderBoxSize");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerColliderBoxSize on a nil value");
		}

		LuaScriptMgr.Push(L, self.TriggerColliderBoxSize);
		return 1;
	}

	/// <summary>
	/// Getter for BuffID, an int member pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BuffID");
			else
				LuaDLL.luaL_error(L, "attempt to index BuffID on a nil value");
		}

		LuaScriptMgr.Push(L, self.BuffID);
		return 1;
	}

	/// <summary>
	/// Getter for AITreeName, a string member pushed as stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AITreeName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			else
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
		}

		LuaScriptMgr.Push(L, self.AITreeName);
		return 1;
	}

	/// <summary>
	/// Getter for DieEffect, an int member; this is the last getter and keeps the same error
	/// messages as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieEffect(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index DieEffect on a nil value");
		}

		LuaScriptMgr.Push(L, self.DieEffect);
		return 1;
	}

	/// <summary>
	/// Setter for Id. Slot 1 is the receiver, slot 2 the field name and slot 3 the assigned value,
	/// so item.Id = 7 reads 7 from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Id");
			else
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
		}

		// The (int) cast drops any fraction toward zero, so 3.9 stores 3 and -3.9 stores -3.
		// Returning 0 means nothing is pushed back to Lua.
		self.Id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		// The slot-3 string replaces Name directly; this method does no trimming and no
		// validation.
		self.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CName");
			else
				LuaDLL.luaL_error(L, "attempt to index CName on a nil value");
		}

		// Stores the slot-3 string into CName with no conversion.
		self.CName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectType");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectType on a nil value");
		}

		// Truncates like set_Id, so assigning 2.5 stores 2.
		self.EffectType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectParameter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectParameter");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectParameter on a nil value");
		}

		// Truncates the Lua number toward zero before storing it in EffectParameter.
		self.EffectParameter = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectNumType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectNumType");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectNumType on a nil value");
		}

		// Truncates toward zero before storing it in EffectNumType.
		self.EffectNumType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectNum(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectNum");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectNum on a nil value");
		}

		// Truncates toward zero, so 12.75 stores 12.
		self.EffectNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectTime on a nil value");
		}

		// Stores a whole number in EffectTime; a fractional time such as 0.5 becomes 0.
		self.EffectTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ValidTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ValidTime");
			else
				LuaDLL.luaL_error(L, "attempt to index ValidTime on a nil value");
		}

		// Truncates toward zero before storing it in ValidTime, so 1.9 becomes 1.
		self.ValidTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Integral(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Integral");
			else
				LuaDLL.luaL_error(L, "attempt to index Integral on a nil value");
		}

		// Truncates toward zero before storing it in Integral.
		self.Integral = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerObject");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerObject on a nil value");
		}

		// GetNetObject fetches slot 3 as a ValidObjectType object, and the cast converts it back
		// to the enum. The assigned Lua value must therefore be that enum, for example one read
		// through get_TriggerObject, not a bare number.
		self.TriggerObject = (ValidObjectType)LuaScriptMgr.GetNetObject(L, 3, typeof(ValidObjectType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ValidObject(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ValidObject");
			else
				LuaDLL.luaL_error(L, "attempt to index ValidObject on a nil value");
		}

		// Reads slot 3 as the same ValidObjectType as set_TriggerObject.
		self.ValidObject = (ValidObjectType)LuaScriptMgr.GetNetObject(L, 3, typeof(ValidObjectType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectsName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EffectsName");
			else
				LuaDLL.luaL_error(L, "attempt to index EffectsName on a nil value");
		}

		// Stores the slot-3 string into EffectsName unchanged.
		self.EffectsName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WarningTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WarningTime");
			else
				LuaDLL.luaL_error(L, "attempt to index WarningTime on a nil value");
		}

		// Truncates toward zero before storing it in WarningTime.
		self.WarningTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BasePrefabName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			else
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
		}

		// Stores the slot-3 string into BasePrefabName unchanged.
		self.BasePrefabName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkeletonAnimationPath(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			else
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
		}

		// Stores the slot-3 string into SkeletonAnimationPath unchanged.
		self.SkeletonAnimationPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerColliderCenter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerColliderCenter");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerColliderCenter on a nil value");
		}

		// Stored as text through GetString, matching the getter that pushes the same string back.
		self.TriggerColliderCenter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerColliderBoxSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TriggerColliderBoxSize");
			else
				LuaDLL.luaL_error(L, "attempt to index TriggerColliderBoxSize on a nil value");
		}

		// Stored as text, like TriggerColliderCenter.
		self.TriggerColliderBoxSize = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuffID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BuffID");
			else
				LuaDLL.luaL_error(L, "attempt to index BuffID on a nil value");
		}

		// Truncates toward zero before storing it in BuffID, so 101.0 and 101.6 both store 101.
		self.BuffID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AITreeName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			else
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
		}

		// Stores the slot-3 string into AITreeName unchanged.
		self.AITreeName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieEffect(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		MSItemInfo self = (MSItemInfo)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index DieEffect on a nil value");
		}

		// DieEffect takes the truncated int, so assigning 1.7 stores 1 and get_DieEffect then
		// returns 1.
		self.DieEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
