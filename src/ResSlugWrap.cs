/*
 * Exposes ResSlug to Lua. Register builds a constructor entry, a type query and a getter/setter
 * pair for each exposed member, then hands them to LuaScriptMgr.RegisterLib under the library name
 * "ResSlug", with ResUnit's type as the last argument. Each callback receives the Lua state
 * pointer, reads its arguments from the Lua stack and returns how many results it pushed. Every
 * getter and setter first resolves stack slot 1 to a ResSlug and raises a Lua error when that
 * fails. Getters then push one member value; setters convert stack slot 3 to the member's C# type
 * and write it. The only static state is the cached type object.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ResSlug to Lua under the global name "ResSlug".
/// </summary>
public class ResSlugWrap
{
	/// <summary>
	/// Shared by every GetClassType call, and the only static state the wrapper holds.
	/// </summary>
	static System.Type classType = typeof(ResSlug);

	/// <summary>
	/// Scripts can reach the callbacks below only after this has run for their Lua state, because
	/// nothing else here hands them to Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method table: New maps to the zero-argument constructor wrapper, and GetClassType
		// returns the cached Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateResSlug),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry ties a Lua field name to its getter and setter. The string is what scripts
		// write, so changing it breaks scripts that use the old name, even if the C# member keeps
		// its name. Names that differ only by a trailing s point to members of different C# types:
		// MeleeSkills and Skills are strings, while MeleeSkill and Skill are int arrays.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("SlugIndex", get_SlugIndex, set_SlugIndex),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("Classify", get_Classify, set_Classify),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("AttrTemplateID", get_AttrTemplateID, set_AttrTemplateID),
			new LuaField("AITreeName", get_AITreeName, set_AITreeName),
			new LuaField("SlugType", get_SlugType, set_SlugType),
			new LuaField("Height", get_Height, set_Height),
			new LuaField("DefaultSkill", get_DefaultSkill, set_DefaultSkill),
			new LuaField("MeleeSkills", get_MeleeSkills, set_MeleeSkills),
			new LuaField("Skills", get_Skills, set_Skills),
			new LuaField("Displayorder", get_Displayorder, set_Displayorder),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("MoveSound", get_MoveSound, set_MoveSound),
			new LuaField("ColliderCenter", get_ColliderCenter, set_ColliderCenter),
			new LuaField("ColliderRadius", get_ColliderRadius, set_ColliderRadius),
			new LuaField("ColliderHeight", get_ColliderHeight, set_ColliderHeight),
			new LuaField("ColliderDirection", get_ColliderDirection, set_ColliderDirection),
			new LuaField("BundleName", get_BundleName, set_BundleName),
			new LuaField("GMName", get_GMName, set_GMName),
			new LuaField("CardUpExId", get_CardUpExId, set_CardUpExId),
			new LuaField("BreakthroughId", get_BreakthroughId, set_BreakthroughId),
			new LuaField("CastingId", get_CastingId, set_CastingId),
			new LuaField("IsUpper", get_IsUpper, set_IsUpper),
			new LuaField("FragmentId", get_FragmentId, set_FragmentId),
			new LuaField("Melee", get_Melee, set_Melee),
			new LuaField("Lucks", get_Lucks, set_Lucks),
			new LuaField("AniScale", get_AniScale, set_AniScale),
			new LuaField("WeaponSkeleton", get_WeaponSkeleton, set_WeaponSkeleton),
			new LuaField("PVPAITreeName", get_PVPAITreeName, set_PVPAITreeName),
			new LuaField("MeleeSkill", get_MeleeSkill, set_MeleeSkill),
			new LuaField("Skill", get_Skill, set_Skill),
		};

		// The regs and fields arrays are passed as built. Adding a member therefore needs both an
		// accessor pair below and an entry in the fields list above; either one alone leaves the
		// member unreachable or the callback unused.
		LuaScriptMgr.RegisterLib(L, "ResSlug", typeof(ResSlug), regs, fields, typeof(ResUnit));
	}

	/// <summary>
	/// Backs ResSlug.New, and only a call with no arguments succeeds. ResSlug.New() leaves 0 values
	/// on the stack and gets a fresh instance. ResSlug:New() passes ResSlug itself as an implicit
	/// first argument, so the count is 1 and the call fails with the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResSlug(IntPtr L)
	{
		// At entry the stack holds only the arguments Lua passed, so lua_gettop gives the argument
		// count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ResSlug obj = new ResSlug();
			// PushObject hands the new instance to Lua, and the return of 1 tells Lua that one
			// result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return to this method, so the caller sees
			// this message instead of a nil result.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResSlug.New");
		}

		// Present because C# requires every path to return a value; the error branch above does
		// not come back to this point.
		return 0;
	}

	/// <summary>
	/// Ignores any arguments and always pushes the Type held in classType, so repeated calls return
	/// the same Type object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern shared by every get_ method below. Slot 1 holds the value being indexed, and
	/// GetLuaObject turns it back into the C# instance. A null result is treated as an error before
	/// any member is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugIndex(IntPtr L)
	{
		// The cast goes straight to ResSlug; the only check that follows is the null test.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		// This stops the getter before obj is dereferenced, because luaL_error below does not
		// return.
		if (obj == null)
		{
			// The Lua type of slot 1 only chooses the wording of the error.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 gets the unknown-member message; nil or any other non-table value
			// gets the nil-value message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugIndex on a nil value");
			}
		}

		// SlugIndex is an int, since set_SlugIndex casts to int, and it reaches Lua as a number.
		// Returning 1 reports that single result.
		LuaScriptMgr.Push(L, obj.SlugIndex);
		return 1;
	}

	/// <summary>
	/// Returns Desc as a Lua string. With a table in slot 1 the script sees "unknown member name
	/// Desc".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Pushes the Icon string, and its error messages name Icon so a script failure shows which
	/// member was accessed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Classify is stored as a string, since set_Classify reads it with GetLuaString. In Lua,
	/// comparing it with the number 1 is false even when the text is "1".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Classify(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Classify");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Classify on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Classify);
		return 1;
	}

	/// <summary>
	/// Reads Name from the instance. With nil in slot 1 the script gets "attempt to index Name on a
	/// nil value" rather than a C# exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// AttrTemplateID is an int member, so the value Lua gets back is a whole number even if a
	/// fraction was assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttrTemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttrTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttrTemplateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AttrTemplateID);
		return 1;
	}

	/// <summary>
	/// Pushes AITreeName, a string member kept separate from PVPAITreeName, which has its own
	/// accessor pair further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// SlugType round-trips through an int: assigning 2.5 from Lua stores 2, and this getter then
	/// returns 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SlugType);
		return 1;
	}

	/// <summary>
	/// Height is an int member, unlike the float ColliderRadius, so a script that sets Height = 1.8
	/// reads back 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}

	/// <summary>
	/// DefaultSkill is a single int, distinct from both the Skill int array and the Skills string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// MeleeSkills is pushed as a string. The int array with the similar name is MeleeSkill, which
	/// goes through PushArray instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MeleeSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MeleeSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MeleeSkills on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MeleeSkills);
		return 1;
	}

	/// <summary>
	/// Skills comes back as a Lua string, not a table; only Skill and MeleeSkill are pushed through
	/// PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Displayorder keeps its lowercase o in the Lua field name as well, so scripts must index it
	/// as Displayorder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Runs the same receiver checks as the other getters, then pushes BasePrefabName as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BasePrefabName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// The failure messages carry the full name SkeletonAnimationPath, which matches the Lua field
	/// key registered above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkeletonAnimationPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Returns MoveSound as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MoveSound);
		return 1;
	}

	/// <summary>
	/// ColliderCenter is a string, not a vector. set_ColliderCenter reads slot 3 with GetLuaString,
	/// so scripts get back whatever text was stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderCenter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// ColliderRadius is a float, so fractional values survive: a stored 0.5 comes back as 0.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// ColliderHeight is an int even though ColliderRadius is a float. Setting both to 0.5 reads
	/// back 0 here and 0.5 for the radius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// ColliderDirection is an int member and reaches Lua as a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// Pushes the BundleName string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BundleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BundleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BundleName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BundleName);
		return 1;
	}

	/// <summary>
	/// Pushes the GMName string. Like every getter here, it reads nothing past slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GMName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GMName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GMName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GMName);
		return 1;
	}

	/// <summary>
	/// CardUpExId, BreakthroughId, CastingId and FragmentId are all int members and follow the same
	/// truncating round trip as SlugType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CardUpExId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CardUpExId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CardUpExId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CardUpExId);
		return 1;
	}

	/// <summary>
	/// Pushes BreakthroughId as a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BreakthroughId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BreakthroughId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BreakthroughId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BreakthroughId);
		return 1;
	}

	/// <summary>
	/// Pushes CastingId; a receiver that does not resolve is reported before the member is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastingId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CastingId);
		return 1;
	}

	/// <summary>
	/// IsUpper is a bool, since set_IsUpper uses GetBoolean, so Lua receives true or false rather
	/// than a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUpper(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUpper");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUpper on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsUpper);
		return 1;
	}

	/// <summary>
	/// Pushes the int FragmentId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FragmentId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FragmentId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FragmentId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FragmentId);
		return 1;
	}

	/// <summary>
	/// Melee is a single int, separate from the MeleeSkill array and the MeleeSkills string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Melee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Melee");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Melee on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Melee);
		return 1;
	}

	/// <summary>
	/// Lucks is a string despite its plural name, so it goes through Push, not PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Lucks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Lucks");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Lucks on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Lucks);
		return 1;
	}

	/// <summary>
	/// AniScale is a float, like ColliderRadius, so fractions are kept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AniScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AniScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AniScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AniScale);
		return 1;
	}

	/// <summary>
	/// Pushes the WeaponSkeleton string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSkeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponSkeleton");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponSkeleton on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponSkeleton);
		return 1;
	}

	/// <summary>
	/// Pushes PVPAITreeName, the string kept apart from AITreeName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVPAITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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
	/// One of the two getters that use PushArray. MeleeSkill is an int array, so it is handed to
	/// Lua as an array rather than through the single-value Push used elsewhere.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MeleeSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		// PushArray matches the member's array type; set_MeleeSkill fills it with
		// GetArrayNumber<int>.
		LuaScriptMgr.PushArray(L, obj.MeleeSkill);
		return 1;
	}

	/// <summary>
	/// Works like get_MeleeSkill, for the Skill int array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.Skill);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by every set_ method below. The receiver comes from slot 1 with the
	/// same null and table checks as the getters, and the new value is read from slot 3; slot 2 is
	/// never read. The method returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SlugIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugIndex on a nil value");
			}
		}

		// The (int) cast truncates toward zero: 7.9 becomes 7 and -7.9 becomes -7.
		obj.SlugIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Desc is written from the string GetLuaString makes of slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Desc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// Writes the Icon string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// Stores slot 3 as text through GetLuaString, so Classify never goes through a numeric
	/// conversion in this setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Classify(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Classify");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Classify on a nil value");
			}
		}

		obj.Classify = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces Name with the string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// AttrTemplateID is truncated to int in the same way as SlugIndex: 12.6 is stored as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttrTemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttrTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttrTemplateID on a nil value");
			}
		}

		obj.AttrTemplateID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the AITreeName string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.AITreeName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncates slot 3 to int before storing SlugType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SlugType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SlugType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SlugType on a nil value");
			}
		}

		obj.SlugType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Height is cast to int, so Height = 1.8 stores 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}

		obj.Height = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores DefaultSkill as an int after truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.DefaultSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// MeleeSkills takes a string from slot 3, unlike set_MeleeSkill, which reads an int array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MeleeSkills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MeleeSkills");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MeleeSkills on a nil value");
			}
		}

		obj.MeleeSkills = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Skills also takes a string; the array setter for the similar name is set_Skill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Skills(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.Skills = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncates slot 3 to int for Displayorder.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Displayorder(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.Displayorder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the BasePrefabName string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BasePrefabName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// Stores the SkeletonAnimationPath string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkeletonAnimationPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// Stores the MoveSound string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoveSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSound on a nil value");
			}
		}

		obj.MoveSound = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// ColliderCenter is written as a plain string from slot 3, with no parsing into components
	/// here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderCenter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.ColliderCenter = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrows the Lua number to float. 0.5 is stored exactly, but 0.1 becomes the nearest float
	/// and reads back in Lua as about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.ColliderRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Casts to int, so fractional heights are dropped: 2.75 is stored as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.ColliderHeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncates slot 3 to int for ColliderDirection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.ColliderDirection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the BundleName string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BundleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BundleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BundleName on a nil value");
			}
		}

		obj.BundleName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the GMName string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GMName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GMName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GMName on a nil value");
			}
		}

		obj.GMName = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores CardUpExId as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardUpExId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CardUpExId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CardUpExId on a nil value");
			}
		}

		obj.CardUpExId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores BreakthroughId as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BreakthroughId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BreakthroughId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BreakthroughId on a nil value");
			}
		}

		obj.BreakthroughId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores CastingId as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CastingId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CastingId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CastingId on a nil value");
			}
		}

		obj.CastingId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// IsUpper is filled from slot 3 with GetBoolean rather than a numeric cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUpper(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUpper");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUpper on a nil value");
			}
		}

		obj.IsUpper = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores FragmentId as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FragmentId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FragmentId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FragmentId on a nil value");
			}
		}

		obj.FragmentId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Melee is truncated to int. Melee-skill arrays go through set_MeleeSkill instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Melee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Melee");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Melee on a nil value");
			}
		}

		obj.Melee = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Lucks is stored as a string from slot 3, not as an array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Lucks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Lucks");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Lucks on a nil value");
			}
		}

		obj.Lucks = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrows slot 3 to float for AniScale, with the same precision loss as ColliderRadius.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AniScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AniScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AniScale on a nil value");
			}
		}

		obj.AniScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the WeaponSkeleton string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeaponSkeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponSkeleton");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponSkeleton on a nil value");
			}
		}

		obj.WeaponSkeleton = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores the PVPAITreeName string from slot 3, leaving AITreeName untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PVPAITreeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

	/// <summary>
	/// Replaces the whole MeleeSkill array with an int array built by GetArrayNumber&lt;int&gt;
	/// from slot 3. The assignment swaps the reference; this method does not change the old array's
	/// contents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MeleeSkill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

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

		obj.MeleeSkill = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	/// <summary>
	/// Works like set_MeleeSkill, replacing the Skill int array with the one built from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Skill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResSlug obj = (ResSlug)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill on a nil value");
			}
		}

		obj.Skill = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}
}
