/*
 * Exposes MSUnitInfo to Lua scripts. Register builds one table of named C# callbacks for methods
 * and one table of getter/setter pairs for fields, then hands both to LuaScriptMgr.RegisterLib
 * under the global name MSUnitInfo. Each callback reads its arguments from the Lua stack L, where
 * the instance sits at index 1, converts them to C# types, calls the matching member, pushes any
 * result and returns the count of values pushed. Field accessors share one guard that raises a Lua
 * error when index 1 yields no instance. The only state kept here is the cached Type.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks; the public constructor below does nothing, and no callback reads
/// instance state of the wrapper itself.
/// </summary>
public class MSUnitInfoWrap
{
	public MSUnitInfoWrap()
	{
	}
	
	/// <summary>
	/// Type of the wrapped class, built once and returned unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(MSUnitInfo);
	
	/// <summary>
	/// Must run against a Lua state before any script touches MSUnitInfo; the two arrays built here
	/// are the only link between script-visible names and the callbacks below, so a member left out
	/// of regs or fields cannot be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{

		// Keys are the names scripts call. Most match the C# member names; New maps to
		// _CreateMSUnitInfo and GetClassType is served by the wrapper itself. Every entry except
		// Compare expects the instance at stack index 1, so scripts use the colon form
		// unit:GetHp(); Compare is static and takes two units.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Reinit", Reinit),
			new LuaMethod("RefreshAttr", RefreshAttr),
			new LuaMethod("SetAttr", SetAttr),
			new LuaMethod("AddAttr", AddAttr),
			new LuaMethod("GetAttr", GetAttr),
			new LuaMethod("GetHp", GetHp),
			new LuaMethod("GetAttackPower", GetAttackPower),
			new LuaMethod("GetAttackSpeed", GetAttackSpeed),
			new LuaMethod("GetArmor", GetArmor),
			new LuaMethod("GetMoveSpeed", GetMoveSpeed),
			new LuaMethod("GetMaxHp", GetMaxHp),
			new LuaMethod("GetHate", GetHate),
			new LuaMethod("Class", Class),
			new LuaMethod("Type", Type),
			new LuaMethod("Die", Die),
			new LuaMethod("GetAI", GetAI),
			new LuaMethod("GetLevel", GetLevel),
			new LuaMethod("GetMaxLevel", GetMaxLevel),
			new LuaMethod("GetBaseAttack", GetBaseAttack),
			new LuaMethod("GetBaseAttackSpeed", GetBaseAttackSpeed),
			new LuaMethod("GetBaseArmor", GetBaseArmor),
			new LuaMethod("GetBaseMoveSpeed", GetBaseMoveSpeed),
			new LuaMethod("GetBaseMaxHp", GetBaseMaxHp),
			new LuaMethod("GetBaseRadius", GetBaseRadius),
			new LuaMethod("GetBaseExp", GetBaseExp),
			new LuaMethod("GetBaseAp", GetBaseAp),
			new LuaMethod("GetBaseAm", GetBaseAm),
			new LuaMethod("GetBaseCrit", GetBaseCrit),
			new LuaMethod("GetBaseCritPro", GetBaseCritPro),
			new LuaMethod("GetBaseAddRation", GetBaseAddRation),
			new LuaMethod("GetBaseReduRation", GetBaseReduRation),
			new LuaMethod("GetJumpHeight", GetJumpHeight),
			new LuaMethod("InitSkills", InitSkills),
			new LuaMethod("UpdateSkills", UpdateSkills),
			new LuaMethod("SetSkill", SetSkill),
			new LuaMethod("GetSkill", GetSkill),
			new LuaMethod("RemoveSkill", RemoveSkill),
			new LuaMethod("LevelUp", LevelUp),
			new LuaMethod("UpdateCastSkill", UpdateCastSkill),
			new LuaMethod("IsAttacker", IsAttacker),
			new LuaMethod("Compare", Compare),
			new LuaMethod("GetMainSkill", GetMainSkill),
			new LuaMethod("GetMeleeSkill", GetMeleeSkill),
			new LuaMethod("GetAssistSkill", GetAssistSkill),
			new LuaMethod("ChangeMainSkill", ChangeMainSkill),
			new LuaMethod("ChangeAssistSkill", ChangeAssistSkill),
			new LuaMethod("ResetMainSkill", ResetMainSkill),
			new LuaMethod("ResetAssistSkill", ResetAssistSkill),
			new LuaMethod("New", _CreateMSUnitInfo),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each LuaField pairs a getter with a setter. A null setter leaves the field read-only
		// from Lua; that holds for Name, TemplateID, ResAttr, the skill and buff collections, the
		// two current skill IDs and IsDead.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("am", get_am, set_am),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("ResUnit", get_ResUnit, set_ResUnit),
			new LuaField("Name", get_Name, null),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("TemplateID", get_TemplateID, null),
			new LuaField("TeamInfo", get_TeamInfo, set_TeamInfo),
			new LuaField("ResAttr", get_ResAttr, null),
			new LuaField("FactionType", get_FactionType, set_FactionType),
			new LuaField("UnitType", get_UnitType, set_UnitType),
			new LuaField("CastingSkillID", get_CastingSkillID, set_CastingSkillID),
			new LuaField("Unit", get_Unit, set_Unit),
			new LuaField("HpHealed", get_HpHealed, set_HpHealed),
			new LuaField("HpBeHealed", get_HpBeHealed, set_HpBeHealed),
			new LuaField("Skills", get_Skills, null),
			new LuaField("PassiveSkills", get_PassiveSkills, null),
			new LuaField("Buffs", get_Buffs, null),
			new LuaField("BuffList", get_BuffList, null),
			new LuaField("ActiveBuffs", get_ActiveBuffs, null),
			new LuaField("PassiveBuffs", get_PassiveBuffs, null),
			new LuaField("ChangedSkillBuffs", get_ChangedSkillBuffs, null),
			new LuaField("CurMainSkillID", get_CurMainSkillID, null),
			new LuaField("CurAssistSkillID", get_CurAssistSkillID, null),
			new LuaField("IsDead", get_IsDead, null),
		};

		// typeof(object) is passed as the base type, and the registration name MSUnitInfo is the
		// global table scripts use.
		LuaScriptMgr.RegisterLib(L, "MSUnitInfo", typeof(MSUnitInfo), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as a native-callable LuaCSFunction, which
	/// ahead-of-time compiled Mono builds need before a managed method can be handed to the native
	/// Lua library; every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSUnitInfo(IntPtr L)
	{
		// Lua-side MSUnitInfo.New always raises this error, so an instance reaches Lua only when
		// C# code pushes one that already exists.
		LuaDLL.luaL_error(L, "MSUnitInfo class does not have a constructor function");
		// The return value only satisfies the LuaCSFunction signature; nothing has been pushed.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself as the single return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Getter for am. The instance is expected at stack index 1; the same guard shape repeats in
	/// every field accessor in this class, differing only in the member name inside the messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_am(IntPtr L)
	{
		// GetLuaObject maps the value at index 1 back to its C# object. The direct cast throws
		// InvalidCastException if that object is some other C# type, while a null result passes
		// through to the guard.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			// The Lua type at index 1 chooses the message: a table means the member name was
			// looked up on a table that is not a bound instance, reported as unknown; any other
			// type is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name am");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index am on a nil value");
			}
		}
		
		// PushObject is the route used for class-typed members such as AttrManager, ResUnit and
		// the collections, while Push handles numbers, strings, booleans and enums.
		LuaScriptMgr.PushObject(L, obj.am);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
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
		
		// Push is chosen by the member's static type; an int ID reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUnit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ResUnit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResUnit on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.ResUnit);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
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
		
		// Name has no setter in the field table, so this getter is the only Lua access to it.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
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
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
			}
		}
		
		// TemplateID is likewise exposed read-only; Lua can observe it but not change it through
		// this binding.
		LuaScriptMgr.Push(L, obj.TemplateID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TeamInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamInfo on a nil value");
			}
		}
		
		// TeamInfo can be read here and replaced through set_TeamInfo or Reinit.
		LuaScriptMgr.PushObject(L, obj.TeamInfo);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResAttr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ResAttr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResAttr on a nil value");
			}
		}
		
		// ResAttr is read-only from Lua and pushed as an object handle.
		LuaScriptMgr.PushObject(L, obj.ResAttr);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name FactionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FactionType on a nil value");
			}
		}
		
		// The cast to Enum routes FactionType to the Push overload that takes System.Enum.
		LuaScriptMgr.Push(L, (Enum)obj.FactionType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name UnitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitType on a nil value");
			}
		}
		
		// Same Enum routing as FactionType, applied to UnitType.
		LuaScriptMgr.Push(L, (Enum)obj.UnitType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name CastingSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkillID on a nil value");
			}
		}
		
		// CastingSkillID is also writable through set_CastingSkillID and passed as an argument to
		// UpdateCastSkill.
		LuaScriptMgr.Push(L, obj.CastingSkillID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Unit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Unit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Unit on a nil value");
			}
		}
		
		// Unit goes through Push, not PushObject; on the write side set_Unit reads it with
		// GetUnityObject because MSUnitObject is a Unity object type.
		LuaScriptMgr.Push(L, obj.Unit);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HpHealed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HpHealed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HpHealed on a nil value");
			}
		}
		
		// HpHealed and HpBeHealed are plain ints, pushed as Lua numbers and written back through
		// their int setters.
		LuaScriptMgr.Push(L, obj.HpHealed);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HpBeHealed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HpBeHealed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HpBeHealed on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.HpBeHealed);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Skills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skills on a nil value");
			}
		}
		
		// Skills, PassiveSkills and the buff collections below have no setter, so Lua cannot swap
		// in a new collection object, though it receives a handle to the current one.
		LuaScriptMgr.PushObject(L, obj.Skills);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PassiveSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name PassiveSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PassiveSkills on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.PassiveSkills);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Buffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Buffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Buffs on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.Buffs);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name BuffList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffList on a nil value");
			}
		}
		
		// BuffList is listed separately from Buffs in the field table, and each has its own
		// getter.
		LuaScriptMgr.PushObject(L, obj.BuffList);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ActiveBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActiveBuffs on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.ActiveBuffs);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PassiveBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name PassiveBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PassiveBuffs on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.PassiveBuffs);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangedSkillBuffs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ChangedSkillBuffs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangedSkillBuffs on a nil value");
			}
		}
		
		// ChangedSkillBuffs is read-only like the other buff collections.
		LuaScriptMgr.PushObject(L, obj.ChangedSkillBuffs);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurMainSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name CurMainSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurMainSkillID on a nil value");
			}
		}
		
		// CurMainSkillID has no Lua setter; the ChangeMainSkill and ResetMainSkill methods are the
		// Lua-visible entry points that take part in main-skill switching.
		LuaScriptMgr.Push(L, obj.CurMainSkillID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurAssistSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name CurAssistSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurAssistSkillID on a nil value");
			}
		}
		
		// CurAssistSkillID mirrors CurMainSkillID, paired with ChangeAssistSkill and
		// ResetAssistSkill.
		LuaScriptMgr.Push(L, obj.CurAssistSkillID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsDead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
			}
		}
		
		// IsDead is pushed as a Lua boolean and has no setter.
		LuaScriptMgr.Push(L, obj.IsDead);
		return 1;
	}
	
	/// <summary>
	/// Setter for am. Every setter reads the new value from stack index 3, after the instance at 1
	/// and the key at 2, and returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_am(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name am");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index am on a nil value");
			}
		}
		
		// GetNetObject is asked for an AttrManager at index 3, and its result is cast and stored
		// in the field.
		obj.am = (AttrManager)LuaScriptMgr.GetNetObject(L, 3, typeof(AttrManager));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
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
		
		// The int cast truncates any fractional part toward zero, so writing 7.9 from Lua stores 7
		// and writing -2.5 stores -2.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResUnit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ResUnit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResUnit on a nil value");
			}
		}
		
		// ResUnit is read as a plain .NET object, unlike Unit, which needs GetUnityObject.
		obj.ResUnit = (ResUnit)LuaScriptMgr.GetNetObject(L, 3, typeof(ResUnit));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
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
		
		// Same truncation as ID, so Level = 12.0 stores 12 and 12.6 also stores 12.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TeamInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name TeamInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamInfo on a nil value");
			}
		}
		
		// Assigns the team object directly; Reinit is the other Lua-visible way to pass in an
		// MSTeamInfo.
		obj.TeamInfo = (MSTeamInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSTeamInfo));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name FactionType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FactionType on a nil value");
			}
		}
		
		// The boxed result is unboxed to int before the enum cast, so GetNetObject must yield a
		// boxed int or a boxed enum whose underlying type is int; a boxed long or double throws
		// InvalidCastException here.
		obj.FactionType = (FactionType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(FactionType));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnitType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name UnitType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitType on a nil value");
			}
		}
		
		// Uses the same int unboxing step as set_FactionType, with the same requirement on the
		// boxed value.
		obj.UnitType = (UnitType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitType));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastingSkillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name CastingSkillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingSkillID on a nil value");
			}
		}
		
		// A fractional skill ID is truncated by the int cast, so 1001.5 stores 1001.
		obj.CastingSkillID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Unit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Unit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Unit on a nil value");
			}
		}
		
		// Unit is a Unity object, so it is fetched with GetUnityObject rather than GetNetObject.
		obj.Unit = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HpHealed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HpHealed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HpHealed on a nil value");
			}
		}
		
		// HpHealed and HpBeHealed use the same number-to-int truncation as the other int setters.
		obj.HpHealed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HpBeHealed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSUnitInfo obj = (MSUnitInfo)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HpBeHealed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HpBeHealed on a nil value");
			}
		}
		
		obj.HpBeHealed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Forwards to MSUnitInfo.Init with arguments in the order ResUnit, UnitType, AttrDefine array,
	/// ResAttrData, int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount counts the instance too, so unit:Init(a, b, c, d, e) supplies the
		// required 6 values; any other count is rejected before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 6);
		// GetNetObjectSelf takes the instance from index 1 and receives the class name for its own
		// checks; every instance method below begins the same way.
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		ResUnit arg0 = (ResUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(ResUnit));
		// The enum is cast directly from the boxed object, without the int step used by
		// set_UnitType.
		UnitType arg1 = (UnitType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitType));
		// Converts the Lua value at index 4 into an AttrDefine array.
		AttrDefine[] arg2 = LuaScriptMgr.GetArrayObject<AttrDefine>(L, 4);
		ResAttrData arg3 = (ResAttrData)LuaScriptMgr.GetNetObject(L, 5, typeof(ResAttrData));
		// The last argument is a number truncated to int, so 3.9 becomes 3.
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.Init(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reinit(IntPtr L)
	{
		// Two values: the instance plus the MSTeamInfo to pass on.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		MSTeamInfo arg0 = (MSTeamInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSTeamInfo));
		obj.Reinit(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshAttr(IntPtr L)
	{
		// RefreshAttr, like the other zero-argument methods, needs exactly one stack value, the
		// instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		obj.RefreshAttr();
		return 0;
	}
	
	/// <summary>
	/// Two C# overloads share this name, so the argument count and CheckTypes choose one. The
	/// string form is tried first and the AttrID form second; a call matching neither raises the
	/// invalid-arguments error. Example: unit:SetAttr(name, 5) with a string name gives count 3 and
	/// a string at index 2, so the first branch runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(string), typeof(double)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// CheckTypes has already matched index 3 against double, so lua_tonumber reads it
			// directly.
			double arg1 = (double)LuaDLL.lua_tonumber(L, 3);
			obj.SetAttr(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(AttrID), typeof(double)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			// The AttrID is taken with GetLuaObject and cast; the cast relies on the CheckTypes
			// match above.
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double arg1 = (double)LuaDLL.lua_tonumber(L, 3);
			obj.SetAttr(arg0, arg1);
			return 0;
		}
		
		// Reached for any count other than 3 or any type mix matching neither branch; the return
		// value satisfies the signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitInfo.SetAttr");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAttr(IntPtr L)
	{
		// Same overload dispatch as SetAttr, forwarding to AddAttr: string key first, AttrID key
		// second, error otherwise.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(string), typeof(double)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			double arg1 = (double)LuaDLL.lua_tonumber(L, 3);
			obj.AddAttr(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(AttrID), typeof(double)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double arg1 = (double)LuaDLL.lua_tonumber(L, 3);
			obj.AddAttr(arg0, arg1);
			return 0;
		}
		
		// Reached when neither three-argument branch matched.
		LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitInfo.AddAttr");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttr(IntPtr L)
	{
		// Both overloads take the instance plus a key, so the count must be 2; each branch pushes
		// the double result and returns 1.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(string)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			double o = obj.GetAttr(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitInfo), typeof(AttrID)))
		{
			MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
			AttrID arg0 = (AttrID)LuaScriptMgr.GetLuaObject(L, 2);
			double o = obj.GetAttr(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		// A call with a wrong count or an unmatched key type ends here with nothing pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: MSUnitInfo.GetAttr");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// An int result reaches Lua as a number; each getter below pushes exactly one value and
		// returns 1.
		int o = obj.GetHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttackPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// Float, double and int results each go through the Push overload chosen by their static
		// type.
		float o = obj.GetAttackPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttackSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetAttackSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int o = obj.GetMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetHate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Class(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// Class and Type are called by those names and return ints to Lua.
		int o = obj.Class();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Type(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int o = obj.Type();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Die(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// Die takes no arguments besides the instance and returns nothing to Lua.
		obj.Die();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// GetAI returns an int, pushed as a Lua number.
		int o = obj.GetAI();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// GetLevel and GetMaxLevel return ints, pushed as Lua numbers.
		int o = obj.GetLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int o = obj.GetMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// The GetBase getters all follow the one-argument pattern: check the count, fetch the
		// instance, call, push one result; only the C# return type (double, float or int) differs
		// among them.
		double o = obj.GetBaseAttack();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAttackSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetBaseAttackSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseArmor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetBaseArmor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMoveSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetBaseMoveSpeed();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseMaxHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		double o = obj.GetBaseMaxHp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// GetBaseExp returns an int, unlike the neighbouring float and double base getters.
		int o = obj.GetBaseExp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseAp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseAm();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCrit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseCrit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseCritPro(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseCritPro();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseAddRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseAddRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBaseReduRation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		float o = obj.GetBaseReduRation();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetJumpHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// GetJumpHeight also returns an int.
		int o = obj.GetJumpHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// InitSkills and UpdateSkills take only the instance and push nothing.
		obj.InitSkills();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSkills(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		obj.UpdateSkills();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkill(IntPtr L)
	{
		// Three values: the instance and two ints passed in stack order to SetSkill; the returned
		// Skill is pushed as an object handle.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		Skill o = obj.SetSkill(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkill(IntPtr L)
	{
		// Takes the instance and one int; the Skill result goes through PushObject like the other
		// Skill returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Skill o = obj.GetSkill(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveSkill(IntPtr L)
	{
		// Takes the instance and one int skill argument and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveSkill(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// LevelUp is called with no arguments besides the instance.
		obj.LevelUp();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateCastSkill(IntPtr L)
	{
		// Both ints are truncated from Lua numbers before being passed in stack order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.UpdateCastSkill(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAttacker(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// The bool result becomes a Lua boolean.
		bool o = obj.IsAttacker();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Static, so there is no self: scripts call MSUnitInfo.Compare(a, b) with dot syntax, and both
	/// units are read with GetNetObject instead of GetNetObjectSelf.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Compare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo arg0 = (MSUnitInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSUnitInfo));
		MSUnitInfo arg1 = (MSUnitInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSUnitInfo));
		bool o = MSUnitInfo.Compare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// GetMainSkill, GetMeleeSkill and GetAssistSkill each push one Skill handle and return 1.
		Skill o = obj.GetMainSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMeleeSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		Skill o = obj.GetMeleeSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		Skill o = obj.GetAssistSkill();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// The new main skill is identified by an int truncated from the Lua number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeMainSkill(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// Same shape as ChangeMainSkill, applied to the assist slot.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeAssistSkill(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMainSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		// ResetMainSkill takes only the instance; ResetAssistSkill below is its assist-slot
		// counterpart.
		obj.ResetMainSkill();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAssistSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSUnitInfo obj = (MSUnitInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSUnitInfo");
		obj.ResetAssistSkill();
		return 0;
	}
}
