/*
 * Exposes MSGameObjectData components to Lua through the LuaInterface bridge. Register builds one
 * table of callable methods and one of fields, each field pairing a getter and a setter callback,
 * and hands both to LuaScriptMgr.RegisterLib under the global name MSGameObjectData with
 * MonoBehaviour as the base type. Every field callback takes its target object from Lua stack slot
 * 1 and raises a Lua error when that object comes back null. Getters then push one value and
 * return 1, while setters read the new value from slot 3 and return 0. Method callbacks first
 * check the argument count, then read self and the arguments in stack order before forwarding the
 * call.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds MSGameObjectData to Lua under the global name "MSGameObjectData".
/// </summary>
public class MSGameObjectDataWrap
{
	/// <summary>
	/// Cached Type handed back by GetClassType, so each call pushes the same Type instance.
	/// </summary>
	static System.Type classType = typeof(MSGameObjectData);

	/// <summary>
	/// Scripts can only reach the members listed below, and the string in each entry is the exact
	/// key they use, so renaming an entry renames it for every script.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to its static callback; __eq is Lua's equality
		// metamethod name, so Lua_Eq backs == between two bound values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetCapsuleCollier", SetCapsuleCollier),
			new LuaMethod("SetDropController", SetDropController),
			new LuaMethod("NoticeOnBeHitEnter", NoticeOnBeHitEnter),
			new LuaMethod("NoticeOnInjuredEnter", NoticeOnInjuredEnter),
			new LuaMethod("NoticeOnDeathEnter", NoticeOnDeathEnter),
			new LuaMethod("New", _CreateMSGameObjectData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null getter makes a field write-only from Lua (HpUp and ForceHpUp), and a null setter
		// makes it read-only (ten fields, including DebufDamageBonusData, EnableHit, State,
		// ReducePercent and Critical).
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActionPassiveBuff", get_ActionPassiveBuff, set_ActionPassiveBuff),
			new LuaField("SkinName", get_SkinName, set_SkinName),
			new LuaField("IgnoreMelee", get_IgnoreMelee, set_IgnoreMelee),
			new LuaField("DebufDamageBonusData", get_DebufDamageBonusData, null),
			new LuaField("Owner", get_Owner, set_Owner),
			new LuaField("ObjectTag", get_ObjectTag, set_ObjectTag),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("HP", get_HP, set_HP),
			new LuaField("MaxHP", get_MaxHP, set_MaxHP),
			new LuaField("Damage", get_Damage, set_Damage),
			new LuaField("CriticalDamage", get_CriticalDamage, set_CriticalDamage),
			new LuaField("Defence", get_Defence, set_Defence),
			new LuaField("EnableHit", get_EnableHit, null),
			new LuaField("Cost", get_Cost, set_Cost),
			new LuaField("CurSectorID", get_CurSectorID, null),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("CurrentFloor", get_CurrentFloor, set_CurrentFloor),
			new LuaField("MSObjectType", get_MSObjectType, set_MSObjectType),
			new LuaField("MainTransform", get_MainTransform, null),
			new LuaField("Sector", get_Sector, null),
			new LuaField("IgnoreSearch", get_IgnoreSearch, set_IgnoreSearch),
			new LuaField("SearchTransform", get_SearchTransform, null),
			new LuaField("State", get_State, null),
			new LuaField("ComponentsObject", get_ComponentsObject, null),
			new LuaField("PowerUp", get_PowerUp, set_PowerUp),
			new LuaField("PowerNumUp", get_PowerNumUp, set_PowerNumUp),
			new LuaField("CriticalUp", get_CriticalUp, set_CriticalUp),
			new LuaField("DefenceUp", get_DefenceUp, set_DefenceUp),
			new LuaField("HpUp", null, set_HpUp),
			new LuaField("ForceHpUp", null, set_ForceHpUp),
			new LuaField("IsDamageBlock", get_IsDamageBlock, set_IsDamageBlock),
			new LuaField("DefenceBuff", get_DefenceBuff, set_DefenceBuff),
			new LuaField("Immune", get_Immune, set_Immune),
			new LuaField("AliveModePowerUp", get_AliveModePowerUp, set_AliveModePowerUp),
			new LuaField("IgnoreTarget", get_IgnoreTarget, set_IgnoreTarget),
			new LuaField("ReducePercent", get_ReducePercent, null),
			new LuaField("Critical", get_Critical, null),
			new LuaField("OnSetHP", get_OnSetHP, set_OnSetHP),
			new LuaField("OnSetLevel", get_OnSetLevel, set_OnSetLevel),
		};

		LuaScriptMgr.RegisterLib(L, "MSGameObjectData", typeof(MSGameObjectData), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each static callback so ahead-of-time compiled Mono and IL2CPP
	/// builds can hand it to native Lua code; without the attribute those builds cannot invoke the
	/// callback from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSGameObjectData(IntPtr L)
	{
		// Every call to New raises a Lua error, so scripts cannot create this component through
		// this library.
		LuaDLL.luaL_error(L, "MSGameObjectData class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns one value to Lua: the cached System.Type from classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActionPassiveBuff(IntPtr L)
	{
		// Slot 1 holds the object being indexed; GetLuaObject maps it back to its C# object, and
		// the cast throws InvalidCastException if that object is of another type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		// When no object comes back, the Lua type of slot 1 picks the message: a plain table gets
		// the unknown-member message, any other type, such as nil, the nil-index message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionPassiveBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionPassiveBuff on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error raises a Lua error and does not
		// return under Lua's C API; the 1 returned tells Lua how many values were pushed.
		LuaScriptMgr.Push(L, obj.ActionPassiveBuff);
		return 1;
	}

	/// <summary>
	/// Pushes SkinName, the string that set_SkinName stores from GetLuaString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkinName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkinName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkinName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkinName);
		return 1;
	}

	/// <summary>
	/// Pushes IgnoreMelee; set_IgnoreMelee stores values read with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreMelee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreMelee");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreMelee on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IgnoreMelee);
		return 1;
	}

	/// <summary>
	/// Read-only field with no registered setter; its value goes out through PushObject, the
	/// general object path, instead of a typed Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebufDamageBonusData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DebufDamageBonusData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DebufDamageBonusData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DebufDamageBonusData);
		return 1;
	}

	/// <summary>
	/// Pushes Owner; set_Owner accepts only values that GetUnityObject converts to MSGameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Owner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Owner);
		return 1;
	}

	/// <summary>
	/// Pushes ObjectTag, the EObjectTags value that set_ObjectTag reads back with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjectTag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectTag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectTag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ObjectTag);
		return 1;
	}

	/// <summary>
	/// Pushes Level; values written from Lua arrive already truncated to int by set_Level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	/// <summary>
	/// Pushes HP as stored; OnSetHP is a separate delegate field with its own getter and setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	/// <summary>
	/// Pushes MaxHP; these callbacks read and write MaxHP and HP independently, with no cross-check
	/// between them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxHP);
		return 1;
	}

	/// <summary>
	/// Pushes Damage, which set_Damage writes as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Damage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Damage);
		return 1;
	}

	/// <summary>
	/// Pushes CriticalDamage; the read-only Critical field has its own getter further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CriticalDamage);
		return 1;
	}

	/// <summary>
	/// Pushes Defence; DefenceUp and DefenceBuff are separate fields with their own callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Defence);
		return 1;
	}

	/// <summary>
	/// Read-only: EnableHit has no registered setter, so scripts can read it but not assign it
	/// through this binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableHit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableHit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableHit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnableHit);
		return 1;
	}

	/// <summary>
	/// Pushes Cost, which set_Cost writes as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Cost);
		return 1;
	}

	/// <summary>
	/// Read-only: CurSectorID has no setter, like the Sector field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurSectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurSectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurSectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurSectorID);
		return 1;
	}

	/// <summary>
	/// Pushes MoveSpeed, which set_MoveSpeed stores as a float without truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	/// <summary>
	/// Pushes CurrentFloor, which set_CurrentFloor writes as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentFloor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentFloor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentFloor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentFloor);
		return 1;
	}

	/// <summary>
	/// Pushes MSObjectType, which the setter writes as a plain int rather than an enum like
	/// ObjectTag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MSObjectType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MSObjectType);
		return 1;
	}

	/// <summary>
	/// Read-only: MainTransform is pushed but has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainTransform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MainTransform);
		return 1;
	}

	/// <summary>
	/// Read-only: Sector has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sector(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Sector on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Sector);
		return 1;
	}

	/// <summary>
	/// Pushes IgnoreSearch, which set_IgnoreSearch reads with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IgnoreSearch);
		return 1;
	}

	/// <summary>
	/// Read-only: SearchTransform can be fetched but not assigned from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchTransform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SearchTransform);
		return 1;
	}

	/// <summary>
	/// Read-only, and pushed through PushObject like DebufDamageBonusData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.State);
		return 1;
	}

	/// <summary>
	/// Read-only: ComponentsObject has no registered setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComponentsObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ComponentsObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ComponentsObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ComponentsObject);
		return 1;
	}

	/// <summary>
	/// Pushes PowerUp, which set_PowerUp writes as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PowerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PowerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PowerUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PowerUp);
		return 1;
	}

	/// <summary>
	/// Pushes PowerNumUp, which set_PowerNumUp stores as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PowerNumUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PowerNumUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PowerNumUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PowerNumUp);
		return 1;
	}

	/// <summary>
	/// Pushes CriticalUp, which set_CriticalUp stores as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CriticalUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CriticalUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CriticalUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CriticalUp);
		return 1;
	}

	/// <summary>
	/// Pushes DefenceUp, which set_DefenceUp truncates to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefenceUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefenceUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DefenceUp);
		return 1;
	}

	/// <summary>
	/// Pushes IsDamageBlock, which set_IsDamageBlock reads with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDamageBlock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDamageBlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDamageBlock on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDamageBlock);
		return 1;
	}

	/// <summary>
	/// Pushes DefenceBuff, which set_DefenceBuff truncates to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceBuff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefenceBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefenceBuff on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DefenceBuff);
		return 1;
	}

	/// <summary>
	/// Pushes Immune, which set_Immune reads with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Immune(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Immune");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Immune on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Immune);
		return 1;
	}

	/// <summary>
	/// Pushes AliveModePowerUp, which its setter stores as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AliveModePowerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AliveModePowerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AliveModePowerUp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AliveModePowerUp);
		return 1;
	}

	/// <summary>
	/// Pushes IgnoreTarget, which set_IgnoreTarget reads with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IgnoreTarget);
		return 1;
	}

	/// <summary>
	/// Read-only: ReducePercent has no registered setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReducePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReducePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReducePercent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ReducePercent);
		return 1;
	}

	/// <summary>
	/// Read-only: Critical has no registered setter, unlike CriticalDamage and CriticalUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Critical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	/// <summary>
	/// Pushes the SetHP delegate through PushObject; after set_OnSetHP received a Lua function,
	/// this returns the wrapping lambda, not the original Lua function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSetHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSetHP on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.OnSetHP);
		return 1;
	}

	/// <summary>
	/// Pushes the SetLevel delegate through PushObject; a handler set from a Lua function comes
	/// back as its C# wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSetLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSetLevel on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.OnSetLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActionPassiveBuff(IntPtr L)
	{
		// Same slot-1 lookup and error choice as the getters, since an assignment also starts from
		// the object being indexed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionPassiveBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionPassiveBuff on a nil value");
			}
		}

		// In an assignment obj.Field = v the value sits in slot 3, after the object in slot 1 and
		// the key in slot 2; GetUnityObject converts it to an ActionPassiveBuff component.
		obj.ActionPassiveBuff = (ActionPassiveBuff)LuaScriptMgr.GetUnityObject(L, 3, typeof(ActionPassiveBuff));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkinName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkinName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkinName on a nil value");
			}
		}

		// GetLuaString reads slot 3 as a string.
		obj.SkinName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreMelee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreMelee");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreMelee on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.IgnoreMelee = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Owner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
			}
		}

		// Slot 3 must hold something GetUnityObject converts to an MSGameObject.
		obj.Owner = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSGameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ObjectTag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectTag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectTag on a nil value");
			}
		}

		// The cast unboxes the object from GetNetObject, so a null or differently typed result
		// throws instead of storing a tag.
		obj.ObjectTag = (EObjectTags)LuaScriptMgr.GetNetObject(L, 3, typeof(EObjectTags));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		// Lua numbers arrive as double, and (int) truncates toward zero: 3.7 becomes 3 and -3.7
		// becomes -3.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// No range check is made here: 250.9 arrives as 250 whatever MaxHP holds.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}

		// Truncated like HP; this callback changes only MaxHP and leaves HP as it is.
		obj.MaxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Damage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		// Truncated to int like Level: 12.99 stores 12.
		obj.Damage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CriticalDamage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
			}
		}

		// Stored as an int, unlike CriticalUp, which keeps its fraction.
		obj.CriticalDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Defence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		// Truncated to int before storing.
		obj.Defence = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}

		// Truncated to int before storing.
		obj.Cost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		// Narrowed from double to float rather than truncated, so 2.5 stays 2.5; only digits
		// beyond float precision are lost.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentFloor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentFloor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentFloor on a nil value");
			}
		}

		// Truncated to int before storing.
		obj.CurrentFloor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MSObjectType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
			}
		}

		// Written as a plain int, not converted to an enum as ObjectTag is.
		obj.MSObjectType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreSearch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.IgnoreSearch = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PowerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PowerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PowerUp on a nil value");
			}
		}

		// Truncated to int, while PowerNumUp below keeps its fraction: 1.5 stores 1 here.
		obj.PowerUp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PowerNumUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PowerNumUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PowerNumUp on a nil value");
			}
		}

		// Narrowed to float, so fractional values survive.
		obj.PowerNumUp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CriticalUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CriticalUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CriticalUp on a nil value");
			}
		}

		// Narrowed to float, so 0.25 is stored as 0.25.
		obj.CriticalUp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefenceUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefenceUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefenceUp on a nil value");
			}
		}

		// Truncated to int, so 1.5 becomes 1, while CriticalUp above would keep 1.5.
		obj.DefenceUp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HpUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HpUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HpUp on a nil value");
			}
		}

		// Write-only from Lua: HpUp has no registered getter, so scripts can assign it but not
		// read it back.
		obj.HpUp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceHpUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceHpUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceHpUp on a nil value");
			}
		}

		// Write-only as well; ForceHpUp is truncated to int like HpUp.
		obj.ForceHpUp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDamageBlock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDamageBlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDamageBlock on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.IsDamageBlock = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefenceBuff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefenceBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefenceBuff on a nil value");
			}
		}

		// Truncated to int before storing.
		obj.DefenceBuff = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Immune(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Immune");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Immune on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.Immune = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AliveModePowerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AliveModePowerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AliveModePowerUp on a nil value");
			}
		}

		// Narrowed to float, so fractions survive.
		obj.AliveModePowerUp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a boolean.
		obj.IgnoreTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSetHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSetHP on a nil value");
			}
		}

		// Slot 3 may hold either a delegate object or a Lua function, and its Lua type picks the
		// conversion below.
		MSGameObjectData.SetHP arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			// Any value that is not a Lua function goes through GetNetObject and is cast to SetHP,
			// so an object of another delegate type makes the cast throw.
			arg0 = (MSGameObjectData.SetHP)LuaScriptMgr.GetNetObject(L, 3, typeof(MSGameObjectData.SetHP));
		}
		else
		{
			// A Lua function is wrapped in a SetHP lambda that forwards its one argument to
			// func.Call; the closure keeps the LuaFunction referenced as long as obj holds the
			// delegate.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg0 = (param0) =>
			{
				func.Call(param0);
			};
		}

		// Plain assignment replaces any earlier handler instead of combining with it, so a second
		// assignment from script drops the first.
		obj.OnSetHP = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSetLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSGameObjectData obj = (MSGameObjectData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSetLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSetLevel on a nil value");
			}
		}

		// Same two-way conversion as set_OnSetHP, for the SetLevel delegate type.
		MSGameObjectData.SetLevel arg0 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (MSGameObjectData.SetLevel)LuaScriptMgr.GetNetObject(L, 3, typeof(MSGameObjectData.SetLevel));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// SetLevel takes three parameters, and all three reach the Lua function in the same
			// order.
			arg0 = (param0, param1, param2) =>
			{
				func.Call(param0, param1, param2);
			};
		}

		// Replaces any previous SetLevel handler rather than adding to it.
		obj.OnSetLevel = arg0;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCapsuleCollier(IntPtr L)
	{
		// Five stack values are expected: self plus a string, two numbers and an int;
		// CheckArgsCount rejects any other count before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 5);
		// Self comes from slot 1, so scripts call this with colon syntax,
		// obj:SetCapsuleCollier(name, a, b, n).
		MSGameObjectData obj = (MSGameObjectData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObjectData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		// The last number is truncated to int: both 2.0 and 2.9 pass as 2.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.SetCapsuleCollier(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDropController(IntPtr L)
	{
		// Three slots: self plus two numbers, each truncated to int before forwarding.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSGameObjectData obj = (MSGameObjectData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObjectData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetDropController(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NoticeOnBeHitEnter(IntPtr L)
	{
		// Only self may be on the stack, so passing any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObjectData obj = (MSGameObjectData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObjectData");
		obj.NoticeOnBeHitEnter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NoticeOnInjuredEnter(IntPtr L)
	{
		// Self plus one number, truncated to int before forwarding: 40.8 passes as 40.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSGameObjectData obj = (MSGameObjectData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObjectData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.NoticeOnInjuredEnter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NoticeOnDeathEnter(IntPtr L)
	{
		// Takes self alone and forwards the call with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObjectData obj = (MSGameObjectData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObjectData");
		obj.NoticeOnDeathEnter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which treats destroyed objects as equal to
		// null; two values that are not Unity objects both become null and so compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
