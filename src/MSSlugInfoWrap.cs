/*
 * Binds the MSSlugInfo class to Lua scripts. Register gives the Lua state three callable functions
 * and a table of named fields, each field tied to a static getter and setter below. Every callback
 * gets only the raw Lua state pointer, reads its arguments from the Lua stack, and returns how
 * many results it pushed. Getters and setters find the target object in stack slot 1; if none is
 * found they raise a Lua error naming the member, worded one way when slot 1 is a plain table and
 * another way otherwise. Setters cast the Lua value in slot 3 to the member's C# type, so numbers
 * can be truncated or narrowed on the way in.
 */
using LuaInterface;

/// <summary>
/// Static glue between the Lua stack and MSSlugInfo instances. No member keeps per-call state, so
/// callbacks depend only on what is on the Lua stack when they run.
/// </summary>
public class MSSlugInfoWrap
{
	/// <summary>
	/// Has no instance state. Every binding below is static and never creates or uses an instance
	/// of this wrapper.
	/// </summary>
	public MSSlugInfoWrap()
	{
	}

	/// <summary>
	/// Cached once when the class is first used and handed back unchanged by GetClassType, so Lua
	/// always receives the same Type object rather than a fresh typeof each call.
	/// </summary>
	static System.Type classType = typeof(MSSlugInfo);

	/// <summary>
	/// Must run against a Lua state before any script touches MSSlugInfo. Until it has run, the
	/// global name, the New/Init/GetClassType functions and every field accessor are absent from
	/// that state.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Lua-callable functions, keyed by the name scripts use. "New" maps to _CreateMSSlugInfo,
		// so scripts never see the underscore name. Lua keys are case-sensitive, so renaming a
		// string here breaks every script that calls the old name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("New", _CreateMSSlugInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible member name with the getter that pushes its value and the
		// setter that stores a new one. The strings are exposed exactly as spelled, including the
		// lowercase isPremium and randomStatus and the spelling Displayorder, so scripts must
		// match them. Adding a member to MSSlugInfo does not expose it to Lua until an entry with
		// both callbacks is added here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsCollected", get_IsCollected, set_IsCollected),
			new LuaField("IsMaxLevel", get_IsMaxLevel, set_IsMaxLevel),
			new LuaField("Skills", get_Skills, set_Skills),
			new LuaField("isPremium", get_isPremium, set_isPremium),
			new LuaField("randomStatus", get_randomStatus, set_randomStatus),
			new LuaField("SlugIndex", get_SlugIndex, set_SlugIndex),
			new LuaField("Quality", get_Quality, set_Quality),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("MaxLevel", get_MaxLevel, set_MaxLevel),
			new LuaField("MaterialExp", get_MaterialExp, set_MaterialExp),
			new LuaField("MoneyType", get_MoneyType, set_MoneyType),
			new LuaField("SellPrice", get_SellPrice, set_SellPrice),
			new LuaField("GoldenSlug", get_GoldenSlug, set_GoldenSlug),
			new LuaField("HP", get_HP, set_HP),
			new LuaField("Damage", get_Damage, set_Damage),
			new LuaField("Defence", get_Defence, set_Defence),
			new LuaField("Critical", get_Critical, set_Critical),
			new LuaField("LevelUpAddHP", get_LevelUpAddHP, set_LevelUpAddHP),
			new LuaField("LevelUpAddDamage", get_LevelUpAddDamage, set_LevelUpAddDamage),
			new LuaField("LevelUpAddDefence", get_LevelUpAddDefence, set_LevelUpAddDefence),
			new LuaField("LevelUpAddCritical", get_LevelUpAddCritical, set_LevelUpAddCritical),
			new LuaField("GoldLink", get_GoldLink, set_GoldLink),
			new LuaField("Class", get_Class, set_Class),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("SlugType", get_SlugType, set_SlugType),
			new LuaField("Height", get_Height, set_Height),
			new LuaField("MinRadius", get_MinRadius, set_MinRadius),
			new LuaField("WeaponIndex1", get_WeaponIndex1, set_WeaponIndex1),
			new LuaField("WeaponIndex2", get_WeaponIndex2, set_WeaponIndex2),
			new LuaField("WeaponIndex3", get_WeaponIndex3, set_WeaponIndex3),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("JumpHeight", get_JumpHeight, set_JumpHeight),
			new LuaField("AttackMoveSpeed", get_AttackMoveSpeed, set_AttackMoveSpeed),
			new LuaField("SearchRadius", get_SearchRadius, set_SearchRadius),
			new LuaField("Skill1", get_Skill1, set_Skill1),
			new LuaField("Skill2", get_Skill2, set_Skill2),
			new LuaField("Skill3", get_Skill3, set_Skill3),
			new LuaField("Skill4", get_Skill4, set_Skill4),
			new LuaField("Displayorder", get_Displayorder, set_Displayorder),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("MoveSound", get_MoveSound, set_MoveSound),
			new LuaField("StartSound", get_StartSound, set_StartSound),
			new LuaField("ColliderCenter", get_ColliderCenter, set_ColliderCenter),
			new LuaField("ColliderRadius", get_ColliderRadius, set_ColliderRadius),
			new LuaField("ColliderHeight", get_ColliderHeight, set_ColliderHeight),
			new LuaField("ColliderDirection", get_ColliderDirection, set_ColliderDirection),
			new LuaField("BundleName", get_BundleName, set_BundleName),
			new LuaField("SetType", get_SetType, set_SetType),
			new LuaField("ClassIndex", get_ClassIndex, set_ClassIndex),
			new LuaField("BuffType", get_BuffType, set_BuffType),
			new LuaField("BuffAmount", get_BuffAmount, set_BuffAmount),
			new LuaField("SetComment", get_SetComment, set_SetComment),
			new LuaField("OriSlugIndex", get_OriSlugIndex, set_OriSlugIndex),
			new LuaField("FloodAttackBoardAnim", get_FloodAttackBoardAnim, set_FloodAttackBoardAnim),
			new LuaField("FloodAttackDrawingPassenger", get_FloodAttackDrawingPassenger, set_FloodAttackDrawingPassenger),
			new LuaField("GMName", get_GMName, set_GMName),
			new LuaField("ExceptionSlug", get_ExceptionSlug, set_ExceptionSlug),
			new LuaField("CardUpExId", get_CardUpExId, set_CardUpExId),
			new LuaField("BreakthroughId", get_BreakthroughId, set_BreakthroughId),
			new LuaField("TalentId", get_TalentId, set_TalentId),
			new LuaField("IsUpper", get_IsUpper, set_IsUpper),
			new LuaField("FragmentId", get_FragmentId, set_FragmentId),
			new LuaField("Melee", get_Melee, set_Melee),
			new LuaField("AniScale", get_AniScale, set_AniScale),
		};

		// Publishes everything under the global name "MSSlugInfo" and passes typeof(object) as the
		// base type. Lua lookups that miss these functions and fields therefore have only object
		// to fall back on.
		LuaScriptMgr.RegisterLib(L, "MSSlugInfo", typeof(MSSlugInfo), regs, fields, typeof(object));
	}

	/// <summary>
	/// Constructor behind the Lua function New. It accepts only a call with no arguments and pushes
	/// one new managed MSSlugInfo.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMSSlugInfo(System.IntPtr L)
	{
		// lua_gettop returns the number of values on this call's stack, which equals the argument
		// count because nothing has been pushed yet.
		int count = LuaDLL.lua_gettop(L);

		// Exactly zero arguments selects the parameterless constructor. Any argument at all, even
		// a nil, raises an error instead of being ignored.
		if (count == 0)
		{
			MSSlugInfo obj = new MSSlugInfo();
			LuaScriptMgr.PushObject(L, obj);
			// One return value tells Lua that one result, the new object, is on the stack.
			return 1;
		}
		else
		{
			// Raises a Lua error whose message names the method, so a script calling New(x) sees
			// MSSlugInfo.New in the error text.
			LuaDLL.luaL_error(L, "invalid arguments to method: MSSlugInfo.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the cached System.Type so Lua code can pass it back into C# APIs that take a Type.
	/// Arguments are not checked, so any stack contents are accepted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for IsCollected. Slot 1 holds the object being indexed. The value goes back as one
	/// Lua result. Because set_IsCollected stores an int cast, a value written from Lua always
	/// reads back as a whole number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsCollected(System.IntPtr L)
	{
		// Looks up the managed object behind the Lua value in slot 1. The getters and setters
		// below all start with this same lookup.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: a null lookup stays null and falls into the error branch. An object of
		// another managed type throws InvalidCastException instead of reaching that branch.
		MSSlugInfo obj = (MSSlugInfo)o;

		// A null object means slot 1 did not resolve to a live MSSlugInfo, so no member can be
		// read.
		if (obj == null)
		{
			// The Lua type of slot 1 picks the wording of the error, so a script author can tell
			// the two failure cases apart.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 has no managed object behind it, so the message reports
			// an unknown member rather than a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCollected");
			}
			else
			{
				// Any other value in slot 1, typically nil, gets the message Lua uses for indexing
				// nil, with the member name put in.
				LuaDLL.luaL_error(L, "attempt to index IsCollected on a nil value");
			}
		}

		// Reached with a non-null object. The push overload chosen for the member's C# type
		// decides the Lua type the script sees.
		LuaScriptMgr.Push(L, obj.IsCollected);
		// Tells Lua that exactly one value was left on the stack as the field's value.
		return 1;
	}

	/// <summary>
	/// Getter for IsMaxLevel. It is read the same way as IsCollected; writes from Lua go through an
	/// int cast, so a stored 1.9 reads back as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsMaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMaxLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMaxLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsMaxLevel);
		return 1;
	}

	/// <summary>
	/// Getter for Skills. It uses PushArray rather than Push, so Lua receives the whole int array
	/// that set_Skills builds from a Lua table, not a single number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		LuaScriptMgr.PushArray(L, obj.Skills);
		return 1;
	}

	/// <summary>
	/// Getter for isPremium, registered under the lowercase name. A Lua write of 0.99 is truncated
	/// to 0 by the setter and reads back as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isPremium(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPremium");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPremium on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isPremium);
		return 1;
	}

	/// <summary>
	/// Getter for randomStatus. Like Skills, it pushes an array with PushArray, so the stored int
	/// array is handed to Lua as a whole.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_randomStatus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name randomStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index randomStatus on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.randomStatus);
		return 1;
	}

	/// <summary>
	/// Getter for SlugIndex. It returns whatever whole number was stored; a Lua write of 42.7 reads
	/// back as 42.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SlugIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		LuaScriptMgr.Push(L, obj.SlugIndex);
		return 1;
	}

	/// <summary>
	/// Getter for Quality. The setter truncates toward zero, so writing -1.5 from Lua reads back as
	/// -1, not -2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	/// <summary>
	/// Getter for Desc. It pushes the stored string unchanged; set_Desc takes it from slot 3 with
	/// GetString, so no number conversion is involved.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Icon. This is a string member read and written through GetString and Push with no
	/// conversion step.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for MaxLevel. Whole numbers only when written from Lua: the setter turns 60.0 into 60
	/// and 59.9 into 59.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	/// <summary>
	/// Getter for MaterialExp. Stored through an int cast, so a Lua write of 1500.5 reads back as
	/// 1500.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaterialExp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaterialExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaterialExp on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MaterialExp);
		return 1;
	}

	/// <summary>
	/// Getter for MoneyType. The value is an int written by truncation, so scripts comparing it to
	/// a constant should write whole numbers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoneyType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoneyType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoneyType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MoneyType);
		return 1;
	}

	/// <summary>
	/// Getter for SellPrice. A Lua write of 99.99 is stored as 99 by the setter, and that is the
	/// value this getter pushes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SellPrice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SellPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SellPrice on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SellPrice);
		return 1;
	}

	/// <summary>
	/// Getter for GoldenSlug. It is written through an int cast like the other integer flags, so
	/// 0.5 becomes 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GoldenSlug(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldenSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldenSlug on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GoldenSlug);
		return 1;
	}

	/// <summary>
	/// Getter for HP. Writes from Lua are narrowed to float, so 0.1 written from Lua reads back as
	/// about 0.100000001, the nearest float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Damage. Its setter narrows to float, so a written 16777217 reads back as
	/// 16777216, because float cannot hold every integer above 2^24.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Defence. It holds a float-cast value, so fractional inputs survive, unlike the
	/// int members, though with float precision.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Defence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Critical. Written through a float cast, so 0.15 from Lua reads back as roughly
	/// 0.150000006.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for LevelUpAddHP. It pairs with a setter that narrows to float, so values read back
	/// may differ from the written double in the last digits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LevelUpAddHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LevelUpAddHP);
		return 1;
	}

	/// <summary>
	/// Getter for LevelUpAddDamage. This float-cast member keeps fractions: writing 2.5 reads back
	/// as exactly 2.5, since 2.5 is representable in float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LevelUpAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddDamage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LevelUpAddDamage);
		return 1;
	}

	/// <summary>
	/// Getter for LevelUpAddDefence. It follows the same float narrowing as the other LevelUpAdd
	/// members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LevelUpAddDefence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddDefence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddDefence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LevelUpAddDefence);
		return 1;
	}

	/// <summary>
	/// Getter for LevelUpAddCritical. A value written as 1e39 would be stored as positive infinity
	/// by the float cast, and that is what this getter pushes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LevelUpAddCritical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddCritical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddCritical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LevelUpAddCritical);
		return 1;
	}

	/// <summary>
	/// Getter for GoldLink. Although it sits among the float stats, its setter uses an int cast, so
	/// a write of 3.5 reads back as 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GoldLink(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldLink");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldLink on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GoldLink);
		return 1;
	}

	/// <summary>
	/// Getter for Class. It pushes a string; the member is text here, separate from the integer
	/// ClassIndex.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Class(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Class");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Class on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Class);
		return 1;
	}

	/// <summary>
	/// Getter for Name. This is a plain string pass-through with no conversion in either direction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for SlugType. It is stored as a truncated int, so a write of 2.9 reads back as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SlugType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Height. Its setter uses an int cast, unlike the float JumpHeight and
	/// ColliderHeight, so a write of 1.8 reads back as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Height(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for MinRadius. It is written through a float cast, so fractional radii such as 0.75
	/// survive exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MinRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MinRadius);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponIndex1. It is an int written by truncation; the three WeaponIndex members
	/// are separate fields, not an array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIndex1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponIndex1);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponIndex2. It has the same truncation rule as WeaponIndex1, so 7.99 reads back
	/// as 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIndex2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponIndex2);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponIndex3. It is independent of the other two indices; writing one leaves the
	/// others untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIndex3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponIndex3);
		return 1;
	}

	/// <summary>
	/// Getter for MoveSpeed. It is float-narrowed on write, so 3.3 reads back as about 3.29999995.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for JumpHeight. It keeps fractions through a float cast, unlike the int-cast Height.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JumpHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.JumpHeight);
		return 1;
	}

	/// <summary>
	/// Getter for AttackMoveSpeed. It is float-narrowed on write, like MoveSpeed; the two are
	/// separate members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttackMoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttackMoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttackMoveSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AttackMoveSpeed);
		return 1;
	}

	/// <summary>
	/// Getter for SearchRadius. It is float on write, so a radius of 12.25 survives exactly because
	/// it is representable in binary.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SearchRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SearchRadius);
		return 1;
	}

	/// <summary>
	/// Getter for Skill1. It is a single int truncated on write. This member is separate from the
	/// Skills array, and writing one does not change the other.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skill1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Skill1);
		return 1;
	}

	/// <summary>
	/// Getter for Skill2. It is int-truncated on write; -2.5 becomes -2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skill2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Skill2);
		return 1;
	}

	/// <summary>
	/// Getter for Skill3. It follows the same int rule as Skill1 and Skill2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skill3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Skill3);
		return 1;
	}

	/// <summary>
	/// Getter for Skill4. It is the last of the four separate skill slots, each written
	/// independently of the Skills array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skill4(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill4 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Skill4);
		return 1;
	}

	/// <summary>
	/// Getter for Displayorder. Its setter reads a string, so Lua code gets text here even though
	/// the name suggests a number, and it compares by string rules.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for BasePrefabName. It is a string pushed as stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for SkeletonAnimationPath. It is a string pushed as stored, with no path handling
	/// here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for MoveSound. A string member; whatever text set_MoveSound took from slot 3 comes
	/// back unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoveSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for StartSound. It is a string pass-through, read the same way as MoveSound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_StartSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartSound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartSound);
		return 1;
	}

	/// <summary>
	/// Getter for ColliderCenter. The setter stores a string from slot 3, so Lua receives text, not
	/// a vector, and must parse it itself if it needs coordinates.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for ColliderRadius. It is float-narrowed on write, like the other collider sizes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for ColliderHeight. It is a float member, unlike Height, which is int-cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for ColliderDirection. The setter truncates to int, so 1.6 is stored and read back as
	/// 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for BundleName. It is a string pushed as stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BundleName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for SetType. It is an int written by truncation; this is a member, not a setter
	/// method, despite the name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SetType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SetType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SetType);
		return 1;
	}

	/// <summary>
	/// Getter for ClassIndex. It is the integer member stored beside the string Class; writes
	/// truncate, so 4.4 becomes 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClassIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClassIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClassIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ClassIndex);
		return 1;
	}

	/// <summary>
	/// Getter for BuffType. It is int-truncated on write, and it pairs with the float BuffAmount.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuffType);
		return 1;
	}

	/// <summary>
	/// Getter for BuffAmount. It is float-narrowed on write, so 0.05 reads back as about
	/// 0.0500000007.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffAmount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffAmount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffAmount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuffAmount);
		return 1;
	}

	/// <summary>
	/// Getter for SetComment. A string member; despite the name it is a field read, not a method
	/// call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SetComment(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SetComment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SetComment on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SetComment);
		return 1;
	}

	/// <summary>
	/// Getter for OriSlugIndex. It is a truncated int, separate from SlugIndex; writing one does
	/// not change the other.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OriSlugIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OriSlugIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OriSlugIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OriSlugIndex);
		return 1;
	}

	/// <summary>
	/// Getter for FloodAttackBoardAnim. It is a string pushed as stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FloodAttackBoardAnim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttackBoardAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttackBoardAnim on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FloodAttackBoardAnim);
		return 1;
	}

	/// <summary>
	/// Getter for FloodAttackDrawingPassenger. It is the one enum-typed member; Push receives the
	/// enum value, and the setter accepts it back only as a managed object that unboxes to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FloodAttackDrawingPassenger(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttackDrawingPassenger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttackDrawingPassenger on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FloodAttackDrawingPassenger);
		return 1;
	}

	/// <summary>
	/// Getter for GMName. It is a string pushed as stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GMName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for ExceptionSlug. Its setter reads a string, so Lua gets text here rather than a
	/// slug object or an index.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExceptionSlug(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExceptionSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExceptionSlug on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExceptionSlug);
		return 1;
	}

	/// <summary>
	/// Getter for CardUpExId. It is an int identifier truncated on write, so 10.9 becomes 10.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardUpExId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for BreakthroughId. It is an int identifier with the same truncation as CardUpExId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BreakthroughId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for TalentId. It is an int identifier written by truncation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TalentId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TalentId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TalentId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TalentId);
		return 1;
	}

	/// <summary>
	/// Getter for IsUpper. It is the only member written with GetBoolean, so Lua gets a real
	/// boolean here rather than the 0/1 ints of IsCollected and the like.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsUpper(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for FragmentId. It is an int identifier written by truncation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FragmentId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for Melee. It is an int flag or id written by truncation; Lua gets a number, not a
	/// boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Melee(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Getter for AniScale. It is float-narrowed on write, so a scale of 1.1 reads back as about
	/// 1.10000002.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AniScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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
	/// Setter for IsCollected. Like every setter here, it finds the target in slot 1 with the same
	/// lookup and error wording as the getters, then converts slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsCollected(System.IntPtr L)
	{
		// Same object lookup as the getters. The reported member name must stay in step with the
		// one registered in Register, or error texts will mislead.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCollected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCollected on a nil value");
			}
		}

		// Slot 3 holds the new value, while slot 1 is the target and slot 2 is left unread.
		// GetNumber yields a double, and the int cast truncates toward zero: 2.9 becomes 2 and
		// -2.9 becomes -2.
		obj.IsCollected = (int)LuaScriptMgr.GetNumber(L, 3);
		// Zero results: an assignment pushes nothing back to Lua.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsMaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsMaxLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsMaxLevel on a nil value");
			}
		}

		// Truncates the Lua number into IsMaxLevel; writing 1.0 and 1.99 both store 1.
		obj.IsMaxLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Builds a fresh int array from the Lua value in slot 3 and replaces the whole Skills
		// array. This setter never changes single elements of the old array.
		obj.Skills = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isPremium(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPremium");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPremium on a nil value");
			}
		}

		// Truncates into isPremium, so 0.7 stores 0.
		obj.isPremium = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_randomStatus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name randomStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index randomStatus on a nil value");
			}
		}

		// Like Skills, it replaces randomStatus with a new int array built from slot 3 rather than
		// updating elements in place.
		obj.randomStatus = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SlugIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into SlugIndex; a computed 41.9999 from Lua arithmetic would store 41, so
		// scripts should round before assigning.
		obj.SlugIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// Truncates into Quality; 3.5 stores 3.
		obj.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into Desc with no length or format check.
		obj.Desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into Icon as given.
		obj.Icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}

		// Truncates into MaxLevel; 80.6 stores 80.
		obj.MaxLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaterialExp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaterialExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaterialExp on a nil value");
			}
		}

		// Truncates into MaterialExp; 250.75 stores 250.
		obj.MaterialExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoneyType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoneyType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoneyType on a nil value");
			}
		}

		// Truncates into MoneyType; 2.0 stores 2.
		obj.MoneyType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SellPrice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SellPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SellPrice on a nil value");
			}
		}

		// Truncates into SellPrice; 1999.99 stores 1999, so fractional prices are dropped, not
		// rounded.
		obj.SellPrice = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GoldenSlug(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldenSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldenSlug on a nil value");
			}
		}

		// Truncates into GoldenSlug; 1.2 stores 1.
		obj.GoldenSlug = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows the double to float for HP; 1234.5678 stores about 1234.5677, since float keeps
		// roughly seven significant digits.
		obj.HP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for Damage; 100.25 is representable and stores exactly.
		obj.Damage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Defence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for Defence; 0.3 stores about 0.300000012.
		obj.Defence = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for Critical; values beyond the float range become infinity rather than
		// raising an error.
		obj.Critical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LevelUpAddHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddHP on a nil value");
			}
		}

		// Narrows to float for LevelUpAddHP; 12.5 stores exactly.
		obj.LevelUpAddHP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LevelUpAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddDamage on a nil value");
			}
		}

		// Narrows to float for LevelUpAddDamage; 0.2 stores about 0.200000003.
		obj.LevelUpAddDamage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LevelUpAddDefence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddDefence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddDefence on a nil value");
			}
		}

		// Narrows to float for LevelUpAddDefence, following the same rule as the other LevelUpAdd
		// members.
		obj.LevelUpAddDefence = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LevelUpAddCritical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevelUpAddCritical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevelUpAddCritical on a nil value");
			}
		}

		// Narrows to float for LevelUpAddCritical; 0.01 stores about 0.00999999978.
		obj.LevelUpAddCritical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GoldLink(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldLink");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldLink on a nil value");
			}
		}

		// Truncates into GoldLink with an int cast, not float; 4.8 stores 4.
		obj.GoldLink = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Class(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Class");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Class on a nil value");
			}
		}

		// Stores the string from slot 3 into Class. ClassIndex is not touched, so the two can
		// disagree if only one is written.
		obj.Class = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into Name as given.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SlugType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into SlugType; 5.5 stores 5.
		obj.SlugType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Height(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into Height with an int cast; 2.4 stores 2, unlike JumpHeight and
		// ColliderHeight, which keep fractions.
		obj.Height = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MinRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MinRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MinRadius on a nil value");
			}
		}

		// Narrows to float for MinRadius; 0.5 stores exactly.
		obj.MinRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIndex1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex1 on a nil value");
			}
		}

		// Truncates into WeaponIndex1; 3.9 stores 3.
		obj.WeaponIndex1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIndex2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex2 on a nil value");
			}
		}

		// Truncates into WeaponIndex2; each weapon slot has its own setter and field.
		obj.WeaponIndex2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIndex3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WeaponIndex3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WeaponIndex3 on a nil value");
			}
		}

		// Truncates into WeaponIndex3; -0.5 stores 0, since truncation goes toward zero.
		obj.WeaponIndex3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for MoveSpeed; 5.0 stores exactly.
		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_JumpHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
			}
		}

		// Narrows to float for JumpHeight; 1.25 stores exactly.
		obj.JumpHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AttackMoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AttackMoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AttackMoveSpeed on a nil value");
			}
		}

		// Narrows to float for AttackMoveSpeed; 2.7 stores about 2.70000005.
		obj.AttackMoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SearchRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchRadius on a nil value");
			}
		}

		// Narrows to float for SearchRadius; 8.0 stores exactly.
		obj.SearchRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skill1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill1 on a nil value");
			}
		}

		// Truncates into Skill1. The Skills array is separate and is not updated to match.
		obj.Skill1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skill2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill2 on a nil value");
			}
		}

		// Truncates into Skill2; 20.9 stores 20.
		obj.Skill2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skill3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill3 on a nil value");
			}
		}

		// Truncates into Skill3 using the same int rule.
		obj.Skill3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skill4(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Skill4");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Skill4 on a nil value");
			}
		}

		// Truncates into Skill4. The four Skill members are written one at a time, each by its own
		// setter.
		obj.Skill4 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores a string into Displayorder. A Lua number in slot 3 is taken through GetString,
		// not a numeric cast.
		obj.Displayorder = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into BasePrefabName as given.
		obj.BasePrefabName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into SkeletonAnimationPath with no path normalisation.
		obj.SkeletonAnimationPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoveSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into MoveSound.
		obj.MoveSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_StartSound(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartSound on a nil value");
			}
		}

		// Stores the string from slot 3 into StartSound.
		obj.StartSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores ColliderCenter as a string taken from slot 3. Scripts pass text, not separate
		// coordinates.
		obj.ColliderCenter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for ColliderRadius; 0.45 stores about 0.449999988.
		obj.ColliderRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for ColliderHeight; 1.5 stores exactly.
		obj.ColliderHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into ColliderDirection; 2.0 stores 2 and 2.99 also stores 2.
		obj.ColliderDirection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BundleName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into BundleName as given.
		obj.BundleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SetType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SetType on a nil value");
			}
		}

		// Truncates into SetType; 1.5 stores 1.
		obj.SetType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClassIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClassIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClassIndex on a nil value");
			}
		}

		// Truncates into ClassIndex. Class, the string member, is not changed.
		obj.ClassIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffType on a nil value");
			}
		}

		// Truncates into BuffType; 6.6 stores 6.
		obj.BuffType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffAmount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffAmount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffAmount on a nil value");
			}
		}

		// Narrows to float for BuffAmount; 0.25 stores exactly.
		obj.BuffAmount = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SetComment(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SetComment");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SetComment on a nil value");
			}
		}

		// Stores the string from slot 3 into SetComment.
		obj.SetComment = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OriSlugIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OriSlugIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OriSlugIndex on a nil value");
			}
		}

		// Truncates into OriSlugIndex; SlugIndex keeps its own value.
		obj.OriSlugIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FloodAttackBoardAnim(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttackBoardAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttackBoardAnim on a nil value");
			}
		}

		// Stores the string from slot 3 into FloodAttackBoardAnim.
		obj.FloodAttackBoardAnim = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FloodAttackDrawingPassenger(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FloodAttackDrawingPassenger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FloodAttackDrawingPassenger on a nil value");
			}
		}

		// Fetches slot 3 as a managed object of the enum type, unboxes it to int and converts that
		// to the enum. A boxed value of another numeric type, such as a double, fails the unbox
		// and throws rather than converting.
		obj.FloodAttackDrawingPassenger = (FloodAttackDrawingPassenger)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(FloodAttackDrawingPassenger));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GMName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Stores the string from slot 3 into GMName.
		obj.GMName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ExceptionSlug(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExceptionSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExceptionSlug on a nil value");
			}
		}

		// Stores the string from slot 3 into ExceptionSlug.
		obj.ExceptionSlug = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CardUpExId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into CardUpExId; 7.7 stores 7.
		obj.CardUpExId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BreakthroughId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into BreakthroughId; 12.0 stores 12.
		obj.BreakthroughId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TalentId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TalentId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TalentId on a nil value");
			}
		}

		// Truncates into TalentId with the same int rule as the other ids.
		obj.TalentId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsUpper(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// The only setter that reads a boolean, so scripts assign true or false here instead of 0
		// or 1.
		obj.IsUpper = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FragmentId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into FragmentId; 99.5 stores 99.
		obj.FragmentId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Melee(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Truncates into Melee with an int cast, so scripts assign a number rather than a boolean;
		// 1.0 stores 1.
		obj.Melee = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AniScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSSlugInfo obj = (MSSlugInfo)o;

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

		// Narrows to float for AniScale; 0.8 stores about 0.800000012.
		obj.AniScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Exposed to Lua as Init and meant to be called with colon syntax, obj:Init(). It takes
	/// exactly the object and pushes no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// Exactly one argument is required, the object itself. obj.Init() with a dot and no self,
		// or extra arguments, fails this count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Resolves slot 1 as the method's self and passes the class name along with it. Unlike the
		// field accessors, this path does not use the table-versus-nil error wording.
		MSSlugInfo obj = (MSSlugInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSSlugInfo");
		// Hands control to the object's own Init. Any exception it throws surfaces inside this Lua
		// call.
		obj.Init();
		return 0;
	}
}
