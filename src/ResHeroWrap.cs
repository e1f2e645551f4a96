/*
 * Exposes the ResHero class to Lua scripts as a library named "ResHero", with ResUnit passed as
 * its parent type. Register hands LuaScriptMgr.RegisterLib three callable functions (a check, a
 * constructor and a type query) plus one getter and one setter for each exposed member. Every
 * accessor reads its target from Lua stack slot 1 and raises a Lua error when that slot yields no
 * object. Getters push one value and return 1. Setters read the new value from slot 3, convert it
 * to the member's C# type and return 0. The only stored state is the cached Type, so once Register
 * has run for a state the callbacks can be called in any order.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ResHero to Lua under the global name "ResHero".
/// </summary>
public class ResHeroWrap
{
	/// <summary>
	/// Read only by GetClassType. typeof yields the runtime's single Type object for ResHero, so
	/// every call hands Lua that same instance.
	/// </summary>
	static System.Type classType = typeof(ResHero);

	/// <summary>
	/// Must run on the Lua state L before any script touches the ResHero global. It only builds the
	/// two tables and passes them on, so a second call passes identical tables again.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Functions called on the library rather than on an instance. The Lua name "New" maps to
		// _CreateResHero, so scripts never see the C# method name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Check", Check),
			new LuaMethod("New", _CreateResHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with its read and write callbacks, and the name must
		// match the member named in that pair's error messages. Lua keys are case-sensitive, so
		// "Skills" (a string member) and "skills" (an int array) are separate entries.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("NameEn", get_NameEn, set_NameEn),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("AttrDataID", get_AttrDataID, set_AttrDataID),
			new LuaField("AITreeName", get_AITreeName, set_AITreeName),
			new LuaField("IsSell", get_IsSell, set_IsSell),
			new LuaField("IsNew", get_IsNew, set_IsNew),
			new LuaField("Displayorder", get_Displayorder, set_Displayorder),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("SkeletonAnimationUpperPath", get_SkeletonAnimationUpperPath, set_SkeletonAnimationUpperPath),
			new LuaField("ShopThumbnail", get_ShopThumbnail, set_ShopThumbnail),
			new LuaField("ColliderCenter", get_ColliderCenter, set_ColliderCenter),
			new LuaField("ColliderRadius", get_ColliderRadius, set_ColliderRadius),
			new LuaField("ColliderHeight", get_ColliderHeight, set_ColliderHeight),
			new LuaField("ColliderDirection", get_ColliderDirection, set_ColliderDirection),
			new LuaField("Vox", get_Vox, set_Vox),
			new LuaField("MilitaryRank", get_MilitaryRank, set_MilitaryRank),
			new LuaField("HeroType", get_HeroType, set_HeroType),
			new LuaField("UnlockType", get_UnlockType, set_UnlockType),
			new LuaField("UnlockValue", get_UnlockValue, set_UnlockValue),
			new LuaField("DefaultSkill", get_DefaultSkill, set_DefaultSkill),
			new LuaField("MeleeSkill", get_MeleeSkill, set_MeleeSkill),
			new LuaField("AssistSkill", get_AssistSkill, set_AssistSkill),
			new LuaField("Skills", get_Skills, set_Skills),
			new LuaField("PVPAITreeName", get_PVPAITreeName, set_PVPAITreeName),
			new LuaField("meleeSkills", get_meleeSkills, set_meleeSkills),
			new LuaField("skills", get_skills, set_skills),
		};

		// Both tables and the ResHero Type go to LuaScriptMgr in one call, with typeof(ResUnit) as
		// the parent type. The global name used here is the same string that Check passes as its
		// type name.
		LuaScriptMgr.RegisterLib(L, "ResHero", typeof(ResHero), regs, fields, typeof(ResUnit));
	}

	/// <summary>
	/// Lua constructor for ResHero.New. It accepts only a call with no arguments and builds the
	/// object with ResHero's parameterless constructor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResHero(IntPtr L)
	{
		// For a C function, lua_gettop counts the arguments on this call's stack. ResHero.New()
		// gives 0, while ResHero.New(5) or ResHero.New(nil) gives 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ResHero obj = new ResHero();
			// Pushes the new object as a Lua value. The return of 1 tells Lua that one result is
			// waiting on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all, nil included, lands here. luaL_error raises a Lua error and
			// does not return, so no object is created.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResHero.New");
		}

		// Returning 0 means no result values were pushed.
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type for ResHero. It never reads the stack, so any arguments passed are
	/// ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for ID, called with the ResHero in stack slot 1. The lookup and error handling here
	/// repeat unchanged in every accessor below, with only the member name changing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// GetLuaObject turns slot 1 into its C# object. The direct cast throws
		// InvalidCastException if that object is some other C# type, while a null result goes to
		// the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			// lua_type separates the two null cases by slot 1's Lua type. A table gets the
			// unknown-member message; any other type, such as nil or a number, gets the nil-index
			// message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return, so the push below is reached
				// only with a non-null obj.
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// Push picks its overload from the static type of ID, so the Lua value type follows the C#
		// member. set_ID writes the member as an int.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// Getter for Name, using the slot-1 lookup and error split of get_ID. set_Name writes this
	/// member from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

	/// <summary>
	/// Getter for NameEn. This member is handled exactly like Name, and its setter also reads a
	/// string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NameEn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameEn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameEn on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NameEn);
		return 1;
	}

	/// <summary>
	/// Getter for Desc. Its setter reads the value with GetLuaString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	/// <summary>
	/// Getter for Icon. Its setter stores a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

	/// <summary>
	/// Getter for AttrDataID. set_AttrDataID truncates the assigned number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttrDataID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttrDataID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttrDataID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AttrDataID);
		return 1;
	}

	/// <summary>
	/// Getter for AITreeName, which is separate from PVPAITreeName further down; each has its own
	/// string setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AITreeName);
		return 1;
	}

	/// <summary>
	/// Getter for IsSell. Its setter stores an int, not a bool, so the value pushed here follows
	/// that member's numeric type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSell");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSell on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSell);
		return 1;
	}

	/// <summary>
	/// Getter for IsNew. Like IsSell, it is written as an int by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNew);
		return 1;
	}

	/// <summary>
	/// Getter for Displayorder, written as an int by set_Displayorder. The Lua name keeps the
	/// lowercase "o".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Displayorder);
		return 1;
	}

	/// <summary>
	/// Getter for BasePrefabName, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BasePrefabName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BasePrefabName);
		return 1;
	}

	/// <summary>
	/// Getter for SkeletonAnimationPath. Its setter reads a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkeletonAnimationPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkeletonAnimationPath);
		return 1;
	}

	/// <summary>
	/// Getter for SkeletonAnimationUpperPath, a separate string member with its own setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkeletonAnimationUpperPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationUpperPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationUpperPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkeletonAnimationUpperPath);
		return 1;
	}

	/// <summary>
	/// Getter for ShopThumbnail, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShopThumbnail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShopThumbnail);
		return 1;
	}

	/// <summary>
	/// Getter for ColliderCenter. Its setter reads a string, unlike the other three collider
	/// members, which are numeric.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderCenter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderCenter);
		return 1;
	}

	/// <summary>
	/// Getter for ColliderRadius. set_ColliderRadius narrows the assigned number to float, so the
	/// value read back can differ slightly from the one assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderRadius);
		return 1;
	}

	/// <summary>
	/// Getter for ColliderHeight, which is handled like ColliderRadius and stored as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderHeight);
		return 1;
	}

	/// <summary>
	/// Getter for ColliderDirection, stored as an int by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderDirection);
		return 1;
	}

	/// <summary>
	/// Getter for Vox, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Vox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Vox);
		return 1;
	}

	/// <summary>
	/// Getter for MilitaryRank, written from a Lua string rather than a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MilitaryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MilitaryRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MilitaryRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MilitaryRank);
		return 1;
	}

	/// <summary>
	/// Getter for HeroType, written as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HeroType);
		return 1;
	}

	/// <summary>
	/// Getter for UnlockType, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnlockType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnlockType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UnlockType);
		return 1;
	}

	/// <summary>
	/// Getter for UnlockValue. Its setter also reads a string, not a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnlockValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnlockValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UnlockValue);
		return 1;
	}

	/// <summary>
	/// Getter for DefaultSkill, written as an int. MeleeSkill is a string while AssistSkill is an
	/// int, so scripts must pass different value types to these three skill members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DefaultSkill);
		return 1;
	}

	/// <summary>
	/// Getter for MeleeSkill, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MeleeSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MeleeSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MeleeSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MeleeSkill);
		return 1;
	}

	/// <summary>
	/// Getter for AssistSkill, written as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssistSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssistSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssistSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AssistSkill);
		return 1;
	}

	/// <summary>
	/// Getter for Skills with a capital S, a string member distinct from the int array exposed as
	/// "skills".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

		LuaScriptMgr.Push(L, obj.Skills);
		return 1;
	}

	/// <summary>
	/// Getter for PVPAITreeName, written from a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVPAITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPAITreeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPAITreeName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PVPAITreeName);
		return 1;
	}

	/// <summary>
	/// Getter for meleeSkills, an array member rather than a scalar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meleeSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meleeSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meleeSkills on a nil value");
			}
		}

		// PushArray is used here instead of Push because the member is an array. set_meleeSkills
		// reads it back with GetArrayNumber<int>.
		LuaScriptMgr.PushArray(L, obj.meleeSkills);
		return 1;
	}

	/// <summary>
	/// Getter for skills, the int array that is distinct from the string member Skills.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skills on a nil value");
			}
		}

		// Pushed through PushArray, the same way as meleeSkills.
		LuaScriptMgr.PushArray(L, obj.skills);
		return 1;
	}

	/// <summary>
	/// Setter for ID. The object is in slot 1 and the assigned value in slot 3, and the return of 0
	/// means the assignment yields no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

		// GetNumber yields a double, and the cast truncates toward zero: 7.9 is stored as 7 and
		// -7.9 as -7. In an unchecked context, a value outside the int range gives an unspecified
		// result.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

		// The string read from slot 3 is assigned as is, with no trimming or length check in this
		// wrapper.
		obj.Name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NameEn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NameEn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NameEn on a nil value");
			}
		}

		obj.NameEn = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		obj.Desc = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

		obj.Icon = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttrDataID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttrDataID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttrDataID on a nil value");
			}
		}

		// Uses the same truncating int conversion as set_ID, so 12.5 is stored as 12.
		obj.AttrDataID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
			}
		}

		// Stores the slot-3 string directly.
		obj.AITreeName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSell");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSell on a nil value");
			}
		}

		// IsSell is stored as an int, so assigning 1.9 stores 1 and assigning 0.4 stores 0.
		obj.IsSell = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		// Uses the same int truncation as IsSell.
		obj.IsNew = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		// Displayorder is truncated to int, so -3.2 becomes -3.
		obj.Displayorder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BasePrefabName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
			}
		}

		obj.BasePrefabName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkeletonAnimationPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
			}
		}

		obj.SkeletonAnimationPath = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkeletonAnimationUpperPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationUpperPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationUpperPath on a nil value");
			}
		}

		obj.SkeletonAnimationUpperPath = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShopThumbnail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
			}
		}

		obj.ShopThumbnail = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderCenter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
			}
		}

		// ColliderCenter is read with GetLuaString, like the name fields, rather than with
		// GetNumber as the other collider members are.
		obj.ColliderCenter = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
			}
		}

		// The cast narrows a double to float. For example, 0.1 becomes the nearest float,
		// 0.100000001490116, so reading it back gives a slightly different number.
		obj.ColliderRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
			}
		}

		// Uses the same double-to-float narrowing as ColliderRadius.
		obj.ColliderHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
			}
		}

		// Truncated to int, so 2.9 is stored as 2.
		obj.ColliderDirection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Vox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Vox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
			}
		}

		obj.Vox = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MilitaryRank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MilitaryRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MilitaryRank on a nil value");
			}
		}

		// MilitaryRank is stored from a string, so this setter does no numeric conversion.
		obj.MilitaryRank = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroType on a nil value");
			}
		}

		// HeroType is truncated to int, like the other integer members.
		obj.HeroType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnlockType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnlockType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnlockType on a nil value");
			}
		}

		obj.UnlockType = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnlockValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnlockValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnlockValue on a nil value");
			}
		}

		// UnlockValue is read as a string even though UnlockType and UnlockValue sit beside
		// integer members.
		obj.UnlockValue = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultSkill on a nil value");
			}
		}

		// DefaultSkill is stored as a truncated int.
		obj.DefaultSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MeleeSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MeleeSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MeleeSkill on a nil value");
			}
		}

		// MeleeSkill is the one skill member of the three single skills that is written from a
		// string.
		obj.MeleeSkill = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AssistSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssistSkill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssistSkill on a nil value");
			}
		}

		// AssistSkill is stored as a truncated int, so 4.99 becomes 4.
		obj.AssistSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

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

		// Skills is a string, unlike skills, which set_skills fills from an int array.
		obj.Skills = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVPAITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPAITreeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPAITreeName on a nil value");
			}
		}

		obj.PVPAITreeName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meleeSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name meleeSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index meleeSkills on a nil value");
			}
		}

		// GetArrayNumber<int> converts the slot-3 value into an int array, and that array becomes
		// the member's value as a whole.
		obj.meleeSkills = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResHero obj = (ResHero)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skills on a nil value");
			}
		}

		// Same array conversion as set_meleeSkills, applied to the skills member.
		obj.skills = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Exposed as ResHero.Check. It checks that exactly one argument was passed, reads that
	/// argument as the ResHero and returns the bool from its Check method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Check(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name passed here is the same string Register uses as the library name.
		ResHero obj = (ResHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResHero");
		bool o = obj.Check();
		// Pushes the result as a Lua boolean. The return of 1 tells Lua that one result is on the
		// stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
