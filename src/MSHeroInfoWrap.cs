/// <summary>
/// Makes MSHeroInfo objects readable, writable and constructible from Lua scripts. Register builds
/// two callable entries (New and GetClassType) and one getter/setter pair per exposed member, then
/// passes them to LuaScriptMgr.RegisterLib under the Lua name MSHeroInfo with object as the base
/// type. Each getter reads its target from stack slot 1, pushes one value and returns 1. Each
/// setter reads its target from slot 1 and the new value from slot 3, then returns 0. When slot 1
/// yields null, both kinds raise a Lua error whose text depends on whether slot 1 is a table. The
/// only shared state is the cached System.Type in classType, so Lua can reach the callbacks only
/// after Register has run on that state.
/// </summary>
public class MSHeroInfoWrap
{
	/// <summary>
	/// Evaluated once when the wrapper type is first used. GetClassType pushes this same Type
	/// instance on every call, so it never repeats the typeof lookup.
	/// </summary>
	private static System.Type classType = typeof(MSHeroInfo);

	/// <summary>
	/// Must run against a live Lua state before any script touches MSHeroInfo. It allocates the
	/// method and field tables, and RegisterLib wires them into that state. Calling it again on the
	/// same state hands RegisterLib fresh arrays for the same names.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// These names become the functions a script calls on the library, as in MSHeroInfo.New().
		// They are separate from the fields table because they take no instance in slot 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMSHeroInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField joins a Lua-side key string to a getter and a setter in this class. Lua
		// keys are case-sensitive, so scripts must spell them exactly as written here, including
		// "unlockType", "unlockValue", "bombNum" and "bombTime" in lower camel case and
		// "Displayorder" with a lower-case o. Renaming a string changes the script API without
		// touching the C# member. Removing an entry makes that member unreachable from Lua even
		// though its accessors still compile.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ClassIndex", get_ClassIndex, set_ClassIndex),
			new LuaField("Quality", get_Quality, set_Quality),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("HP", get_HP, set_HP),
			new LuaField("Damage", get_Damage, set_Damage),
			new LuaField("Defence", get_Defence, set_Defence),
			new LuaField("Critical", get_Critical, set_Critical),
			new LuaField("EnchantAddHP", get_EnchantAddHP, set_EnchantAddHP),
			new LuaField("EnchantAddDamage", get_EnchantAddDamage, set_EnchantAddDamage),
			new LuaField("EnchantAddDefence", get_EnchantAddDefence, set_EnchantAddDefence),
			new LuaField("EnchantAddCritical", get_EnchantAddCritical, set_EnchantAddCritical),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("JumpSize", get_JumpSize, set_JumpSize),
			new LuaField("KnifeAttackRadius", get_KnifeAttackRadius, set_KnifeAttackRadius),
			new LuaField("IsSell", get_IsSell, set_IsSell),
			new LuaField("IsNew", get_IsNew, set_IsNew),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("EnName", get_EnName, set_EnName),
			new LuaField("Displayorder", get_Displayorder, set_Displayorder),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("ShopThumbnail", get_ShopThumbnail, set_ShopThumbnail),
			new LuaField("KnifeIndex", get_KnifeIndex, set_KnifeIndex),
			new LuaField("Skill1", get_Skill1, set_Skill1),
			new LuaField("ColliderCenter", get_ColliderCenter, set_ColliderCenter),
			new LuaField("ColliderRadius", get_ColliderRadius, set_ColliderRadius),
			new LuaField("ColliderHeight", get_ColliderHeight, set_ColliderHeight),
			new LuaField("ColliderDirection", get_ColliderDirection, set_ColliderDirection),
			new LuaField("Vox", get_Vox, set_Vox),
			new LuaField("WeaponIndex", get_WeaponIndex, set_WeaponIndex),
			new LuaField("MilitaryRank", get_MilitaryRank, set_MilitaryRank),
			new LuaField("NextHeroId", get_NextHeroId, set_NextHeroId),
			new LuaField("HeroType", get_HeroType, set_HeroType),
			new LuaField("unlockType", get_unlockType, set_unlockType),
			new LuaField("unlockValue", get_unlockValue, set_unlockValue),
			new LuaField("bombNum", get_bombNum, set_bombNum),
			new LuaField("bombTime", get_bombTime, set_bombTime),
		};

		// Publishes the library under "MSHeroInfo" for the MSHeroInfo type. The last argument
		// names object as the base type, so no other wrapper's members are chained in.
		LuaScriptMgr.RegisterLib(L, "MSHeroInfo", typeof(MSHeroInfo), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as a native callback of type LuaCSFunction. That lets
	/// the Lua runtime call it through a function pointer, including on ahead-of-time compiled
	/// platforms. Every callback in this class carries it for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMSHeroInfo(System.IntPtr L)
	{
		// lua_gettop counts the values on the stack, which for a freshly called function is the
		// number of arguments the script passed.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the empty argument list is accepted. MSHeroInfo.New() builds an instance, while
		// MSHeroInfo.New(1) or MSHeroInfo.New("x") falls to the error branch.
		if (count == 0)
		{
			// Uses the parameterless constructor, so every member starts at whatever defaults
			// MSHeroInfo itself assigns. Scripts then fill the members one by one through the
			// setters below.
			MSHeroInfo obj = new MSHeroInfo();
			// PushObject places a Lua value referring to the new instance on the stack. Returning
			// 1 tells Lua that exactly one result was left there.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return to this method, so the script sees
			// the message and this call yields no results.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: MSHeroInfo.New");
		}

		// Kept because C# requires every path of a non-void method to return a value. Control does
		// not normally get here after luaL_error.
		return 0;
	}

	/// <summary>
	/// Ignores any arguments and always leaves one value, the cached System.Type, so scripts can
	/// pass the type to APIs that expect a Type object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Shows the pattern every getter in this class follows. It fetches the instance from slot 1,
	/// raises a Lua error if that yields null, and otherwise pushes the member's current value and
	/// returns 1. The setter below stores ClassIndex through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClassIndex(System.IntPtr L)
	{
		// A member read such as hero.ClassIndex reaches this callback with the indexed value in
		// slot 1. GetLuaObject maps that stack value back to the C# object it represents.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		// A null result means slot 1 held nothing that maps to a C# object, so there is no
		// instance to read from.
		if (obj == null)
		{
			// The Lua type of slot 1 is checked only to pick the error message. It plays no part
			// in the successful path.
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// A plain Lua table in slot 1 is reported as an unknown member, because the key was
			// looked up on something that is not a wrapped MSHeroInfo.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ClassIndex");
			}
			else
			{
				// Any other non-mapping value, whether nil, a number, a string or a boolean, gets
				// this message, even though only the first of these is literally nil.
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ClassIndex on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error does not return. Push picks its
		// overload from the static type of the member, so changing that type in MSHeroInfo changes
		// how the value appears in Lua.
		LuaScriptMgr.Push(L, obj.ClassIndex);
		return 1;
	}

	/// <summary>
	/// Same lookup and error handling as get_ClassIndex. It returns one value, the Quality member,
	/// which the matching setter writes through an int cast, so scripts always read back a whole
	/// number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Quality);
		return 1;
	}

	/// <summary>
	/// Pushes the Desc member, which the setter fills with a string taken from slot 3. Whether an
	/// unassigned Desc reaches Lua as nil depends on Push, so scripts should not rely on an empty
	/// string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	/// <summary>
	/// Pushes Icon, another member the setter assigns from a Lua string. The null check on slot 1
	/// works exactly as in get_ClassIndex.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	/// <summary>
	/// Pushes HP. Its setter narrows the script's number to float, so writing 0.1 and reading it
	/// back returns about 0.100000001490116 rather than exactly 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	/// <summary>
	/// Pushes Damage, stored through a float cast by set_Damage. Whole numbers up to 16777216
	/// round-trip exactly, while larger odd integers may come back rounded to a nearby even value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Damage);
		return 1;
	}

	/// <summary>
	/// Pushes Defence. It behaves like get_Damage and returns one value after the shared null check
	/// on slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Defence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Defence);
		return 1;
	}

	/// <summary>
	/// Pushes Critical, written as a float by its setter. A write of 1.25 reads back exactly as
	/// 1.25 because that value is representable in binary.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	/// <summary>
	/// Pushes EnchantAddHP, one of four enchant members that are each stored through a float cast
	/// by their setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantAddHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddHP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnchantAddHP);
		return 1;
	}

	/// <summary>
	/// Pushes EnchantAddDamage, with the same float round-trip behaviour as EnchantAddHP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddDamage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnchantAddDamage);
		return 1;
	}

	/// <summary>
	/// Pushes EnchantAddDefence. Reads and writes go through separate callbacks, so nothing here
	/// checks that the value was ever set.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantAddDefence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddDefence");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddDefence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnchantAddDefence);
		return 1;
	}

	/// <summary>
	/// Pushes EnchantAddCritical, the last of the four enchant members, using the same slot 1
	/// lookup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantAddCritical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddCritical");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddCritical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnchantAddCritical);
		return 1;
	}

	/// <summary>
	/// Pushes MoveSpeed, which set_MoveSpeed writes as a float. Negative or zero values are passed
	/// through unchanged, because no range check happens on either side.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	/// <summary>
	/// Pushes JumpSize, stored as a float by its setter and not range checked.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JumpSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name JumpSize");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index JumpSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.JumpSize);
		return 1;
	}

	/// <summary>
	/// Pushes KnifeAttackRadius, stored through a float cast like the other radius member,
	/// ColliderRadius.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_KnifeAttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KnifeAttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KnifeAttackRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KnifeAttackRadius);
		return 1;
	}

	/// <summary>
	/// Pushes IsSell. Its setter writes it through an int cast rather than as a boolean, so a
	/// script reads a number here, for example 1 or 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsSell(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsSell");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsSell on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSell);
		return 1;
	}

	/// <summary>
	/// Pushes IsNew, which is also written through an int cast despite the Is prefix, so scripts
	/// compare it as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsNew(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNew);
		return 1;
	}

	/// <summary>
	/// Pushes Name, a string member set from slot 3 by set_Name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Pushes EnName. It is kept apart from Name, and this wrapper never derives one from the
	/// other.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnName);
		return 1;
	}

	/// <summary>
	/// Pushes Displayorder, written through an int cast. The key string in Register uses this exact
	/// casing, so hero.DisplayOrder from a script does not reach this callback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Displayorder);
		return 1;
	}

	/// <summary>
	/// Pushes BasePrefabName, stored as a string by its setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BasePrefabName);
		return 1;
	}

	/// <summary>
	/// Pushes SkeletonAnimationPath, also a string member assigned from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkeletonAnimationPath);
		return 1;
	}

	/// <summary>
	/// Pushes ShopThumbnail, a string member assigned from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShopThumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShopThumbnail);
		return 1;
	}

	/// <summary>
	/// Pushes KnifeIndex, written through an int cast, so a script that stored 2.7 reads back 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_KnifeIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KnifeIndex");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KnifeIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KnifeIndex);
		return 1;
	}

	/// <summary>
	/// Pushes Skill1, stored through an int cast like the other index-style members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skill1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Skill1");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Skill1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Skill1);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderCenter. Its setter assigns it from a Lua string rather than from numbers, so
	/// scripts read and write it as text.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderCenter);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderRadius, stored through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderRadius);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderHeight, stored through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderHeight);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderDirection. Unlike the other collider members it is written through an int
	/// cast, so 1.9 is stored as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ColliderDirection);
		return 1;
	}

	/// <summary>
	/// Pushes Vox, which its setter assigns from a Lua string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Vox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Vox");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Vox);
		return 1;
	}

	/// <summary>
	/// Pushes WeaponIndex, written through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponIndex");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WeaponIndex);
		return 1;
	}

	/// <summary>
	/// Pushes MilitaryRank, written through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MilitaryRank(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MilitaryRank");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MilitaryRank on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MilitaryRank);
		return 1;
	}

	/// <summary>
	/// Pushes NextHeroId, stored through an int cast. Nothing here checks that the id refers to an
	/// existing hero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NextHeroId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name NextHeroId");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index NextHeroId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NextHeroId);
		return 1;
	}

	/// <summary>
	/// Pushes HeroType, stored through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HeroType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HeroType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HeroType);
		return 1;
	}

	/// <summary>
	/// Pushes unlockType, stored through an int cast. The lower-case key string in Register must
	/// match what scripts write.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_unlockType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name unlockType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index unlockType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.unlockType);
		return 1;
	}

	/// <summary>
	/// Pushes unlockValue, stored through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_unlockValue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name unlockValue");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index unlockValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.unlockValue);
		return 1;
	}

	/// <summary>
	/// Pushes bombNum, stored through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_bombNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name bombNum");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index bombNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bombNum);
		return 1;
	}

	/// <summary>
	/// Pushes bombTime, the one lower-camel member whose setter uses a float cast rather than an
	/// int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_bombTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name bombTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index bombTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bombTime);
		return 1;
	}

	/// <summary>
	/// Shows the pattern every setter in this class follows. It resolves the instance in slot 1
	/// with the same error messages as the getters, then overwrites one member from slot 3. It
	/// returns 0 because an assignment produces no Lua results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClassIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		// The null check must come before the assignment. luaL_error leaves the method, which
		// stops the null dereference on the line below.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ClassIndex");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ClassIndex on a nil value");
			}
		}

		// An assignment such as hero.ClassIndex = v places the object, the key and v on the stack
		// in that order, and only slot 3 is read here. The double from GetNumber is cast to int,
		// which in C# truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
		obj.ClassIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Quality from slot 3 through an int cast, so writing 4.5 stores 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Quality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// Out-of-range doubles such as 1e12 do not fit in an int. C#'s unchecked cast gives an
		// unspecified value rather than clamping, so scripts should keep values within int range.
		obj.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Desc from slot 3 as a string using GetString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Desc");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
			}
		}

		// GetString converts slot 3 to a C# string. Whatever it returns for a non-string value is
		// stored as is, with no further check here.
		obj.Desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Icon from slot 3 as a string, using the same GetString path as set_Desc.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Icon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		}

		obj.Icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes HP from slot 3, narrowing the double from GetNumber to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}

		// The float cast rounds to the nearest float, so 100.3 is stored as about 100.300003, and
		// get_HP later pushes that rounded value.
		obj.HP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Damage through a float cast. Values beyond float range, such as 1e40, become
	/// infinity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}

		obj.Damage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Defence through a float cast, with the same rounding as set_HP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Defence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Defence");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Defence on a nil value");
			}
		}

		obj.Defence = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Critical through a float cast. 0.5 is stored exactly, while 0.3 is stored as about
	/// 0.300000012.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}

		obj.Critical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes EnchantAddHP through a float cast. The base HP member is left untouched, because this
	/// callback assigns only its own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantAddHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddHP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddHP on a nil value");
			}
		}

		obj.EnchantAddHP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes EnchantAddDamage through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddDamage on a nil value");
			}
		}

		obj.EnchantAddDamage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes EnchantAddDefence through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantAddDefence(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddDefence");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddDefence on a nil value");
			}
		}

		obj.EnchantAddDefence = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes EnchantAddCritical through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantAddCritical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantAddCritical");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantAddCritical on a nil value");
			}
		}

		obj.EnchantAddCritical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes MoveSpeed through a float cast with no bounds check, so negative speeds are stored as
	/// given.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}

		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes JumpSize through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_JumpSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name JumpSize");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index JumpSize on a nil value");
			}
		}

		obj.JumpSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes KnifeAttackRadius through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_KnifeAttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KnifeAttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KnifeAttackRadius on a nil value");
			}
		}

		obj.KnifeAttackRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes IsSell through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsSell(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsSell");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsSell on a nil value");
			}
		}

		// Writing 1 stores 1 and writing 0.9 stores 0, because of truncation toward zero. Scripts
		// that treat this as a flag should therefore pass whole numbers.
		obj.IsSell = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes IsNew through an int cast, so it truncates like IsSell.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsNew(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		obj.IsNew = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Name from slot 3 as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes EnName from slot 3 as a string. Name is not touched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnName on a nil value");
			}
		}

		obj.EnName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Displayorder through an int cast. Any sorting by this value happens outside this
	/// wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Displayorder");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Displayorder on a nil value");
			}
		}

		obj.Displayorder = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes BasePrefabName from slot 3 as a string. Nothing here checks that the name refers to a
	/// real asset.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
			}
		}

		obj.BasePrefabName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes SkeletonAnimationPath from slot 3 as a string without checking the path.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
			}
		}

		obj.SkeletonAnimationPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes ShopThumbnail from slot 3 as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ShopThumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
			}
		}

		obj.ShopThumbnail = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes KnifeIndex through an int cast, so 2.7 is stored as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_KnifeIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KnifeIndex");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KnifeIndex on a nil value");
			}
		}

		obj.KnifeIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Skill1 through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skill1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Skill1");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Skill1 on a nil value");
			}
		}

		obj.Skill1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes ColliderCenter from slot 3 as a string. Any parsing of that text into coordinates
	/// happens outside this wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
			}
		}

		// Because ColliderCenter is read with GetString rather than GetNumber, a script has to
		// assign text here even though the neighbouring collider members take numbers.
		obj.ColliderCenter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes ColliderRadius through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
			}
		}

		obj.ColliderRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes ColliderHeight through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
			}
		}

		obj.ColliderHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes ColliderDirection through an int cast, unlike the float-cast radius and height.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
			}
		}

		obj.ColliderDirection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes Vox from slot 3 as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Vox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Vox");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
			}
		}

		obj.Vox = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes WeaponIndex through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponIndex");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponIndex on a nil value");
			}
		}

		obj.WeaponIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes MilitaryRank through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MilitaryRank(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MilitaryRank");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MilitaryRank on a nil value");
			}
		}

		obj.MilitaryRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes NextHeroId through an int cast. The id is stored without any lookup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_NextHeroId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name NextHeroId");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index NextHeroId on a nil value");
			}
		}

		obj.NextHeroId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes HeroType through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HeroType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HeroType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HeroType on a nil value");
			}
		}

		obj.HeroType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes unlockType through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_unlockType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name unlockType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index unlockType on a nil value");
			}
		}

		obj.unlockType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes unlockValue through an int cast. This callback does not relate it to unlockType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_unlockValue(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name unlockValue");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index unlockValue on a nil value");
			}
		}

		obj.unlockValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes bombNum through an int cast, so 2.5 is stored as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_bombNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name bombNum");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index bombNum on a nil value");
			}
		}

		obj.bombNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes bombTime through a float cast, so fractional values are kept. 1.5 is stored exactly,
	/// while 0.2 is stored as about 0.200000003.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_bombTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSHeroInfo obj = (MSHeroInfo)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name bombTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index bombTime on a nil value");
			}
		}

		obj.bombTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
