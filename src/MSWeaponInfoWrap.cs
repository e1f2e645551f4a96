/// <summary>
/// Exposes MSWeaponInfo objects to Lua script. Register builds a table of three callable methods
/// and 52 fields that Lua can read and write, binds each one to a static callback, and hands them
/// with the shared classType to LuaScriptMgr.RegisterLib under the name MSWeaponInfo. Each callback
/// follows the Lua C function convention: it reads its arguments from the stack L, pushes its
/// results and returns how many it pushed. Getters take the object from stack slot 1 and push one
/// property value; setters take the object from slot 1 and the new value from slot 3, converting it
/// with an int cast, a float cast or GetString. Register must run against a state before Lua code
/// can reach any of these private callbacks.
/// </summary>
public class MSWeaponInfoWrap
{
	/// <summary>
	/// Instances carry no state: every other member is static, so Register and the callbacks are
	/// used without constructing this class.
	/// </summary>
	public MSWeaponInfoWrap() {}
	/// <summary>
	/// Computed once when the class is first used, then shared by Register, which passes it to
	/// RegisterLib, and by GetClassType, which pushes it to Lua on request.
	/// </summary>
	static System.Type classType = typeof(MSWeaponInfo);

	/// <summary>
	/// Installs the bindings into the Lua state L. The callbacks below are private, so this call is
	/// the only route by which Lua code reaches them, and it has to come before any script touches
	/// MSWeaponInfo.
	/// </summary>
	public static void Register (System.IntPtr L)
	{
		// Callable entries. Lua code invokes them by these names on the registered library, as the
		// text "MSWeaponInfo.New" in _CreateMSWeaponInfo's error message shows.
		LuaMethod[]	regs = new LuaMethod[]
		{
			new LuaMethod("ShallowCopy", new LuaInterface.LuaCSFunction(ShallowCopy)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateMSWeaponInfo)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		// Property entries, 52 in all, each pairing a getter with a setter. The string in each
		// entry is the name Lua code uses, and it matches the C# member exactly, including the
		// lower-case isPremium and reloadTime and the spelling Displayorder. Renaming a C# member
		// therefore means changing its entry, its two callbacks and their error strings together.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isPremium", new LuaInterface.LuaCSFunction(get_isPremium), new LuaInterface.LuaCSFunction(set_isPremium)),
			new LuaField("IsCollected", new LuaInterface.LuaCSFunction(get_IsCollected), new LuaInterface.LuaCSFunction(set_IsCollected)),
			new LuaField("WeaponIndex", new LuaInterface.LuaCSFunction(get_WeaponIndex), new LuaInterface.LuaCSFunction(set_WeaponIndex)),
			new LuaField("Remark", new LuaInterface.LuaCSFunction(get_Remark), new LuaInterface.LuaCSFunction(set_Remark)),
			new LuaField("Grade", new LuaInterface.LuaCSFunction(get_Grade), new LuaInterface.LuaCSFunction(set_Grade)),
			new LuaField("SellPrice", new LuaInterface.LuaCSFunction(get_SellPrice), new LuaInterface.LuaCSFunction(set_SellPrice)),
			new LuaField("MaxLevel", new LuaInterface.LuaCSFunction(get_MaxLevel), new LuaInterface.LuaCSFunction(set_MaxLevel)),
			new LuaField("MaterialExp", new LuaInterface.LuaCSFunction(get_MaterialExp), new LuaInterface.LuaCSFunction(set_MaterialExp)),
			new LuaField("Name", new LuaInterface.LuaCSFunction(get_Name), new LuaInterface.LuaCSFunction(set_Name)),
			new LuaField("GMToolName", new LuaInterface.LuaCSFunction(get_GMToolName), new LuaInterface.LuaCSFunction(set_GMToolName)),
			new LuaField("AttackType", new LuaInterface.LuaCSFunction(get_AttackType), new LuaInterface.LuaCSFunction(set_AttackType)),
			new LuaField("WeaponIcon", new LuaInterface.LuaCSFunction(get_WeaponIcon), new LuaInterface.LuaCSFunction(set_WeaponIcon)),
			new LuaField("FireEffectName", new LuaInterface.LuaCSFunction(get_FireEffectName), new LuaInterface.LuaCSFunction(set_FireEffectName)),
			new LuaField("HitEffectName", new LuaInterface.LuaCSFunction(get_HitEffectName), new LuaInterface.LuaCSFunction(set_HitEffectName)),
			new LuaField("BulletName", new LuaInterface.LuaCSFunction(get_BulletName), new LuaInterface.LuaCSFunction(set_BulletName)),
			new LuaField("PrefabName", new LuaInterface.LuaCSFunction(get_PrefabName), new LuaInterface.LuaCSFunction(set_PrefabName)),
			new LuaField("WeaponType", new LuaInterface.LuaCSFunction(get_WeaponType), new LuaInterface.LuaCSFunction(set_WeaponType)),
			new LuaField("Damage", new LuaInterface.LuaCSFunction(get_Damage), new LuaInterface.LuaCSFunction(set_Damage)),
			new LuaField("DamageCorrect", new LuaInterface.LuaCSFunction(get_DamageCorrect), new LuaInterface.LuaCSFunction(set_DamageCorrect)),
			new LuaField("EnchantAddDamage", new LuaInterface.LuaCSFunction(get_EnchantAddDamage), new LuaInterface.LuaCSFunction(set_EnchantAddDamage)),
			new LuaField("EnchantStepAddDamage", new LuaInterface.LuaCSFunction(get_EnchantStepAddDamage), new LuaInterface.LuaCSFunction(set_EnchantStepAddDamage)),
			new LuaField("DamageRadius", new LuaInterface.LuaCSFunction(get_DamageRadius), new LuaInterface.LuaCSFunction(set_DamageRadius)),
			new LuaField("AttackRadius", new LuaInterface.LuaCSFunction(get_AttackRadius), new LuaInterface.LuaCSFunction(set_AttackRadius)),
			new LuaField("BulletSpeed", new LuaInterface.LuaCSFunction(get_BulletSpeed), new LuaInterface.LuaCSFunction(set_BulletSpeed)),
			new LuaField("reloadTime", new LuaInterface.LuaCSFunction(get_reloadTime), new LuaInterface.LuaCSFunction(set_reloadTime)),
			new LuaField("Magazine", new LuaInterface.LuaCSFunction(get_Magazine), new LuaInterface.LuaCSFunction(set_Magazine)),
			new LuaField("Accuracy", new LuaInterface.LuaCSFunction(get_Accuracy), new LuaInterface.LuaCSFunction(set_Accuracy)),
			new LuaField("MinDamage", new LuaInterface.LuaCSFunction(get_MinDamage), new LuaInterface.LuaCSFunction(set_MinDamage)),
			new LuaField("MaxDamage", new LuaInterface.LuaCSFunction(get_MaxDamage), new LuaInterface.LuaCSFunction(set_MaxDamage)),
			new LuaField("CriticalDamage", new LuaInterface.LuaCSFunction(get_CriticalDamage), new LuaInterface.LuaCSFunction(set_CriticalDamage)),
			new LuaField("AnimType", new LuaInterface.LuaCSFunction(get_AnimType), new LuaInterface.LuaCSFunction(set_AnimType)),
			new LuaField("WeaponDieSkeleton", new LuaInterface.LuaCSFunction(get_WeaponDieSkeleton), new LuaInterface.LuaCSFunction(set_WeaponDieSkeleton)),
			new LuaField("WeaponDieAni", new LuaInterface.LuaCSFunction(get_WeaponDieAni), new LuaInterface.LuaCSFunction(set_WeaponDieAni)),
			new LuaField("WeaponDieEffect", new LuaInterface.LuaCSFunction(get_WeaponDieEffect), new LuaInterface.LuaCSFunction(set_WeaponDieEffect)),
			new LuaField("SoundName", new LuaInterface.LuaCSFunction(get_SoundName), new LuaInterface.LuaCSFunction(set_SoundName)),
			new LuaField("Displayorder", new LuaInterface.LuaCSFunction(get_Displayorder), new LuaInterface.LuaCSFunction(set_Displayorder)),
			new LuaField("BurstSpeed", new LuaInterface.LuaCSFunction(get_BurstSpeed), new LuaInterface.LuaCSFunction(set_BurstSpeed)),
			new LuaField("WeaponComment", new LuaInterface.LuaCSFunction(get_WeaponComment), new LuaInterface.LuaCSFunction(set_WeaponComment)),
			new LuaField("FireRate", new LuaInterface.LuaCSFunction(get_FireRate), new LuaInterface.LuaCSFunction(set_FireRate)),
			new LuaField("Thumbnail", new LuaInterface.LuaCSFunction(get_Thumbnail), new LuaInterface.LuaCSFunction(set_Thumbnail)),
			new LuaField("ExceptionWeapon", new LuaInterface.LuaCSFunction(get_ExceptionWeapon), new LuaInterface.LuaCSFunction(set_ExceptionWeapon)),
			new LuaField("FireAngle", new LuaInterface.LuaCSFunction(get_FireAngle), new LuaInterface.LuaCSFunction(set_FireAngle)),
			new LuaField("FirePointName", new LuaInterface.LuaCSFunction(get_FirePointName), new LuaInterface.LuaCSFunction(set_FirePointName)),
			new LuaField("DebuffPercent", new LuaInterface.LuaCSFunction(get_DebuffPercent), new LuaInterface.LuaCSFunction(set_DebuffPercent)),
			new LuaField("KeepAttackTime", new LuaInterface.LuaCSFunction(get_KeepAttackTime), new LuaInterface.LuaCSFunction(set_KeepAttackTime)),
			new LuaField("DefaultAngle", new LuaInterface.LuaCSFunction(get_DefaultAngle), new LuaInterface.LuaCSFunction(set_DefaultAngle)),
			new LuaField("MinAttackRadius", new LuaInterface.LuaCSFunction(get_MinAttackRadius), new LuaInterface.LuaCSFunction(set_MinAttackRadius)),
			new LuaField("DebuffStatus", new LuaInterface.LuaCSFunction(get_DebuffStatus), new LuaInterface.LuaCSFunction(set_DebuffStatus)),
			new LuaField("DamageType", new LuaInterface.LuaCSFunction(get_DamageType), new LuaInterface.LuaCSFunction(set_DamageType)),
			new LuaField("MoneyType", new LuaInterface.LuaCSFunction(get_MoneyType), new LuaInterface.LuaCSFunction(set_MoneyType)),
			new LuaField("ShieldHP", new LuaInterface.LuaCSFunction(get_ShieldHP), new LuaInterface.LuaCSFunction(set_ShieldHP)),
			new LuaField("ArmorFactor", new LuaInterface.LuaCSFunction(get_ArmorFactor), new LuaInterface.LuaCSFunction(set_ArmorFactor)),
		};

		// Passes the name, the shared type, both tables and typeof(object) to LuaScriptMgr. An
		// entry that names a missing static method, or one without the LuaCSFunction shape, fails
		// to compile, which keeps the tables and the callbacks in step.
		LuaScriptMgr.RegisterLib(L, "MSWeaponInfo", classType, regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets a static method act as a native callback under ahead-of-time compiled
	/// runtimes. Every callback here carries it because each one reaches native Lua through a
	/// LuaCSFunction delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMSWeaponInfo(System.IntPtr L)
	{
		// lua_gettop gives the number of values on this call's stack, which here equals the number
		// of arguments Lua passed.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. MSWeaponInfo.New() has count 0 and builds an
		// object. MSWeaponInfo.New(5), or the colon form MSWeaponInfo:New() that passes the
		// library as a hidden first argument, has count 1 and goes to the error below.
		if (count == 0)
		{
			MSWeaponInfo obj = new MSWeaponInfo();
			// Puts the new object on the Lua stack, so the single result announced below is this
			// object.
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one value, the object just pushed, is the result
			// of New.
			return 1;
		}
		// Raises a Lua error that names the method, so a call with arguments surfaces as an error
		// in the calling script.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: MSWeaponInfo.New");
		return 0;
	}

	/// <summary>
	/// Lets Lua code obtain the System.Type of MSWeaponInfo, the same object RegisterLib received.
	/// It ignores any arguments and pushes one value every time.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for isPremium. Like every getter in this class it reads only stack slot 1, the object
	/// being indexed, and returns one value. The other 51 getters below differ only in the member
	/// they read and the name in their messages.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isPremium(System.IntPtr L)
	{
		// Slot 1 holds the receiver of the field access, for example w in the Lua expression
		// w.isPremium.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a hard cast: null stays null and reaches the check below, while a non-null
		// object of another type throws InvalidCastException here, before any Lua error is raised.
		MSWeaponInfo obj = (MSWeaponInfo)o;
		// No MSWeaponInfo came from slot 1, so the raw Lua type of that slot decides which message
		// the script sees.
		if(obj == null)
		{
			// lua_type reports the Lua type of slot 1 directly from the stack, whatever
			// GetLuaObject made of it.
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			// A plain Lua table in slot 1 is reported as an unknown member, because the script
			// indexed a table that yielded no bound object.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isPremium");
			}
			else
			{
				// Any other type, nil included, gets the same wording Lua uses for indexing a nil
				// value, so script authors see a familiar error.
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isPremium on a nil value");
			}
		}
		// The property is read at call time, so Lua sees the current C# value rather than one
		// captured when the object was first pushed.
		LuaScriptMgr.Push(L, obj.isPremium);
		// One value was pushed, so one result goes back to the Lua expression.
		return 1;
	}

	/// <summary>
	/// Getter for IsCollected. Its setter stores the value through an int cast, so a Lua write of
	/// 1.8 reads back here as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsCollected(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsCollected");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsCollected on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsCollected);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponIndex, read fresh from the object on every access. Writes go through
	/// set_WeaponIndex, whose int cast drops any fraction, so 7.5 becomes 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Getter for Remark, one of the string members. It pushes whatever the object currently holds,
	/// which after a Lua write is the value set_Remark took from GetString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Remark(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Remark");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Remark on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Remark);
		return 1;
	}

	/// <summary>
	/// Getter for Grade. Lua sees the member under the same name as the C# property, so w.Grade in
	/// script reads obj.Grade here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Grade(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Grade");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Grade on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Grade);
		return 1;
	}

	/// <summary>
	/// Getter for SellPrice. Writes reach it through set_SellPrice's int cast, which truncates
	/// toward zero, so a Lua value of -3.9 is stored and read back as -3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SellPrice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SellPrice");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SellPrice on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.SellPrice);
		return 1;
	}

	/// <summary>
	/// Getter for MaxLevel. The error strings below name the member, so a failed w.MaxLevel read
	/// points the script author at this field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MaxLevel);
		return 1;
	}

	/// <summary>
	/// Getter for MaterialExp. Its setter takes an int cast of slot 3 with no range check in this
	/// class, so any number Lua sends is stored after that cast alone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaterialExp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaterialExp");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaterialExp on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MaterialExp);
		return 1;
	}

	/// <summary>
	/// Getter for Name, a string member. set_Name stores GetString of slot 3 without any trimming
	/// or validation in this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Getter for GMToolName, another string member, pushed to Lua exactly as the object holds it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GMToolName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GMToolName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GMToolName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.GMToolName);
		return 1;
	}

	/// <summary>
	/// Getter for AttackType. Its pair set_AttackType stores an int cast of slot 3, so 2.99 written
	/// from Lua reads back as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttackType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AttackType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.AttackType);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponIcon. Its setter writes a string, unlike Thumbnail, whose setter writes
	/// through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponIcon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponIcon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponIcon on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponIcon);
		return 1;
	}

	/// <summary>
	/// Getter for FireEffectName, a member that set_FireEffectName writes from Lua as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FireEffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireEffectName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireEffectName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.FireEffectName);
		return 1;
	}

	/// <summary>
	/// Getter for HitEffectName. When slot 1 is a plain table rather than a bound object, the
	/// message below reports an unknown member instead of a nil index.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HitEffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HitEffectName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HitEffectName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.HitEffectName);
		return 1;
	}

	/// <summary>
	/// Getter for BulletName, a string member whose setter reads slot 3 with GetString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BulletName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.BulletName);
		return 1;
	}

	/// <summary>
	/// Getter for PrefabName. The property is read on each call, so a change made from C# between
	/// two Lua reads shows up on the second read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name PrefabName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PrefabName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.PrefabName);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponType, which set_WeaponType writes from Lua through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponType);
		return 1;
	}

	/// <summary>
	/// Getter for Damage. set_Damage stores an int cast of slot 3, so w.Damage = 12.7 followed by a
	/// read of w.Damage yields 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Getter for DamageCorrect, an int-cast member like Damage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageCorrect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageCorrect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageCorrect on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DamageCorrect);
		return 1;
	}

	/// <summary>
	/// Getter for EnchantAddDamage. Its setter truncates, so a Lua write of 0.5 stores 0 and reads
	/// back as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Getter for EnchantStepAddDamage, read straight from the bound object with no computation in
	/// this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnchantStepAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantStepAddDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantStepAddDamage on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.EnchantStepAddDamage);
		return 1;
	}

	/// <summary>
	/// Getter for DamageRadius. Its setter uses an int cast, while AttackRadius and MinAttackRadius
	/// use float casts, so 1.5 written here reads back as 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageRadius on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DamageRadius);
		return 1;
	}

	/// <summary>
	/// Getter for AttackRadius, which is written through a float cast. A Lua value of 0.1 therefore
	/// comes back as the nearest float, about 0.10000000149, rather than exactly 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AttackRadius on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.AttackRadius);
		return 1;
	}

	/// <summary>
	/// Getter for BulletSpeed, a float-cast member. Whole values such as 20 and halves such as 2.5
	/// survive the round trip exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BulletSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BulletSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BulletSpeed on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.BulletSpeed);
		return 1;
	}

	/// <summary>
	/// Getter for reloadTime, exposed to Lua under its lower-case name, spelled exactly as the C#
	/// member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reloadTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name reloadTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index reloadTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.reloadTime);
		return 1;
	}

	/// <summary>
	/// Getter for Magazine, which Lua writes through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Magazine(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Magazine");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Magazine on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Magazine);
		return 1;
	}

	/// <summary>
	/// Getter for Accuracy. Its setter casts to int, so a fractional value sent from Lua loses its
	/// fraction: 0.95 is stored as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Accuracy(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Accuracy");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Accuracy);
		return 1;
	}

	/// <summary>
	/// Getter for MinDamage. Nothing in this class relates it to MaxDamage, so a script can set
	/// MinDamage above MaxDamage without any error from here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MinDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MinDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MinDamage on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MinDamage);
		return 1;
	}

	/// <summary>
	/// Getter for MaxDamage, the int-cast counterpart of MinDamage.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxDamage on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MaxDamage);
		return 1;
	}

	/// <summary>
	/// Getter for CriticalDamage. Unlike Damage, MinDamage and MaxDamage, it is written through a
	/// float cast, so 1.5 survives as 1.5.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CriticalDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.CriticalDamage);
		return 1;
	}

	/// <summary>
	/// Getter for AnimType. It shares the Type suffix with AttackType and WeaponType, but its
	/// setter stores a string, not an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AnimType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AnimType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AnimType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.AnimType);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponDieSkeleton, a string member set through GetString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponDieSkeleton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponDieSkeleton);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponDieAni, a string member listed next to WeaponDieSkeleton and
	/// WeaponDieEffect in the field table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponDieAni(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponDieAni);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponDieEffect, which pushes the current string value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponDieEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponDieEffect);
		return 1;
	}

	/// <summary>
	/// Getter for SoundName. A read needs only slot 1, so the key and any further values on the
	/// stack are ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SoundName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.SoundName);
		return 1;
	}

	/// <summary>
	/// Getter for Displayorder, exposed under that exact spelling with a lower-case o. Lua keys are
	/// case-sensitive, so DisplayOrder does not match this entry.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Getter for BurstSpeed. Its setter writes through an int cast, unlike BulletSpeed, whose
	/// setter uses a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BurstSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BurstSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BurstSpeed on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.BurstSpeed);
		return 1;
	}

	/// <summary>
	/// Getter for WeaponComment, a string member written by set_WeaponComment.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WeaponComment(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponComment");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponComment on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.WeaponComment);
		return 1;
	}

	/// <summary>
	/// Getter for FireRate, a float-cast member. Fractional rates such as 0.25 are held exactly,
	/// because 0.25 is representable in a float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FireRate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireRate");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.FireRate);
		return 1;
	}

	/// <summary>
	/// Getter for Thumbnail, which its setter writes as a number through an int cast rather than as
	/// a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Thumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Thumbnail");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Thumbnail on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Thumbnail);
		return 1;
	}

	/// <summary>
	/// Getter for ExceptionWeapon, which Lua sets through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExceptionWeapon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ExceptionWeapon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ExceptionWeapon on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.ExceptionWeapon);
		return 1;
	}

	/// <summary>
	/// Getter for FireAngle. Its setter truncates to int, so 45.9 written from Lua reads back as
	/// 45.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FireAngle(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireAngle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireAngle on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.FireAngle);
		return 1;
	}

	/// <summary>
	/// Getter for FirePointName, a string member read back exactly as stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FirePointName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FirePointName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FirePointName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.FirePointName);
		return 1;
	}

	/// <summary>
	/// Getter for DebuffPercent. Its int cast means a fractional percentage such as 12.5 is stored
	/// and read back as 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DebuffPercent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DebuffPercent");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DebuffPercent on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DebuffPercent);
		return 1;
	}

	/// <summary>
	/// Getter for KeepAttackTime, a float-cast member that keeps fractional values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeepAttackTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KeepAttackTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KeepAttackTime on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.KeepAttackTime);
		return 1;
	}

	/// <summary>
	/// Getter for DefaultAngle, an int-cast member like FireAngle.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DefaultAngle(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DefaultAngle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DefaultAngle on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DefaultAngle);
		return 1;
	}

	/// <summary>
	/// Getter for MinAttackRadius. As with MinDamage, nothing in this class compares it with
	/// AttackRadius when either is written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MinAttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MinAttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MinAttackRadius on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MinAttackRadius);
		return 1;
	}

	/// <summary>
	/// Getter for DebuffStatus, which Lua sets through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DebuffStatus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DebuffStatus");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DebuffStatus on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DebuffStatus);
		return 1;
	}

	/// <summary>
	/// Getter for DamageType, which Lua sets through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.DamageType);
		return 1;
	}

	/// <summary>
	/// Getter for MoneyType, which Lua sets through an int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoneyType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MoneyType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MoneyType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MoneyType);
		return 1;
	}

	/// <summary>
	/// Getter for ShieldHP. Its setter accepts negative numbers and truncates them toward zero, so
	/// -0.5 is stored and read back as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShieldHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShieldHP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShieldHP on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.ShieldHP);
		return 1;
	}

	/// <summary>
	/// Getter for ArmorFactor, the last entry in the field table and one of the eight members
	/// written through a float cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ArmorFactor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ArmorFactor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ArmorFactor on a nil value");
			}
		}
		// As in every getter, the property is read now, after the slot-1 checks, and pushed as the
		// single result.
		LuaScriptMgr.Push(L, obj.ArmorFactor);
		return 1;
	}

	/// <summary>
	/// Setter for isPremium. Each setter reads the object from slot 1 and the new value from slot
	/// 3; slot 2 is never read. It returns 0 because an assignment yields no Lua value. The null
	/// handling before the write follows the getters exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isPremium(System.IntPtr L)
	{
		// The same slot-1 lookup the getters use; for w.isPremium = 1 this is w.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isPremium");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isPremium on a nil value");
			}
		}
		// The number in slot 3 is cast to int, which drops any fraction toward zero: 1 stores 1
		// and 0.9 stores 0.
		obj.isPremium = (int)LuaScriptMgr.GetNumber(L, 3);
		// Nothing is pushed, so the Lua assignment receives no results.
		return 0;
	}

	/// <summary>
	/// Setter for IsCollected. Slot 3 is cast to int, so 1.5 stores 1 and -1.5 stores -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsCollected(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsCollected");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsCollected on a nil value");
			}
		}
		obj.IsCollected = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponIndex. The new index is truncated to int, and this method applies no bounds
	/// check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Setter for Remark. The new value is read from slot 3 as a string by GetString rather than
	/// cast from a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Remark(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Remark");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Remark on a nil value");
			}
		}
		// The string GetString returns replaces the old Remark in one assignment.
		obj.Remark = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Grade, an int cast of slot 3. The cast's result is stored as it is, with no range
	/// check here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Grade(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Grade");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Grade on a nil value");
			}
		}
		obj.Grade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for SellPrice. A Lua value of 99.99 stores 99, because the int cast discards the
	/// fraction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SellPrice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SellPrice");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SellPrice on a nil value");
			}
		}
		obj.SellPrice = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MaxLevel, which stores the truncated int value of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxLevel");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
			}
		}
		obj.MaxLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MaterialExp, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaterialExp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaterialExp");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaterialExp on a nil value");
			}
		}
		obj.MaterialExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Name. GetString reads slot 3, so whatever that helper returns for a non-string
	/// value is what gets stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Setter for GMToolName, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GMToolName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name GMToolName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index GMToolName on a nil value");
			}
		}
		obj.GMToolName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for AttackType. A Lua value of 3.7 stores 3 through the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AttackType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AttackType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
			}
		}
		obj.AttackType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponIcon, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponIcon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponIcon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponIcon on a nil value");
			}
		}
		obj.WeaponIcon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for FireEffectName, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_FireEffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireEffectName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireEffectName on a nil value");
			}
		}
		obj.FireEffectName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for HitEffectName. Like every string setter here, it reads slot 3 through GetString
	/// instead of a numeric cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_HitEffectName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name HitEffectName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index HitEffectName on a nil value");
			}
		}
		obj.HitEffectName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for BulletName, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BulletName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BulletName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BulletName on a nil value");
			}
		}
		obj.BulletName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PrefabName. The string from slot 3 is stored without any lookup of the named
	/// asset in this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_PrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name PrefabName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PrefabName on a nil value");
			}
		}
		obj.PrefabName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponType, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponType on a nil value");
			}
		}
		obj.WeaponType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Damage. w.Damage = 12.7 runs this callback with 12.7 in slot 3 and stores 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
		obj.Damage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DamageCorrect, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DamageCorrect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageCorrect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageCorrect on a nil value");
			}
		}
		obj.DamageCorrect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for EnchantAddDamage. Fractions are dropped by the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
		obj.EnchantAddDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for EnchantStepAddDamage, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnchantStepAddDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name EnchantStepAddDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index EnchantStepAddDamage on a nil value");
			}
		}
		obj.EnchantStepAddDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DamageRadius. Unlike the float-cast AttackRadius, it stores 2.5 as 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DamageRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageRadius on a nil value");
			}
		}
		obj.DamageRadius = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for AttackRadius. The float cast keeps fractions but rounds to float precision, so
	/// 0.1 is stored as about 0.10000000149.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AttackRadius on a nil value");
			}
		}
		// A float cast, not int, which is what separates this member from DamageRadius.
		obj.AttackRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for BulletSpeed, a float cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BulletSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BulletSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BulletSpeed on a nil value");
			}
		}
		obj.BulletSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for reloadTime, a float cast of slot 3, so 1.25 is stored exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reloadTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name reloadTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index reloadTime on a nil value");
			}
		}
		obj.reloadTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Magazine, an int cast; 30.6 stores 30.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Magazine(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Magazine");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Magazine on a nil value");
			}
		}
		obj.Magazine = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Accuracy. Because it is an int cast, any value whose magnitude is below 1, such
	/// as 0.95, is stored as 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Accuracy(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Accuracy");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Accuracy on a nil value");
			}
		}
		obj.Accuracy = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MinDamage. It writes only this member and leaves MaxDamage untouched, even when
	/// the new minimum exceeds it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MinDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MinDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MinDamage on a nil value");
			}
		}
		obj.MinDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MaxDamage, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxDamage on a nil value");
			}
		}
		obj.MaxDamage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for CriticalDamage. It uses a float cast, so 1.5 is stored as 1.5 rather than 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_CriticalDamage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
			}
		}
		obj.CriticalDamage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for AnimType. It stores a string from slot 3, so a value passed from Lua goes through
	/// GetString rather than a numeric cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AnimType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name AnimType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index AnimType on a nil value");
			}
		}
		obj.AnimType = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponDieSkeleton, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponDieSkeleton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
			}
		}
		obj.WeaponDieSkeleton = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponDieAni, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponDieAni(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
			}
		}
		obj.WeaponDieAni = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponDieEffect, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponDieEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
			}
		}
		obj.WeaponDieEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for SoundName, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SoundName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SoundName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
			}
		}
		obj.SoundName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Displayorder, an int cast. Both 2 and 2.5 store 2, so two entries set to those
	/// values end up with the same stored order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Displayorder(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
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
	/// Setter for BurstSpeed, an int cast, unlike the float cast BulletSpeed uses.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BurstSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BurstSpeed");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BurstSpeed on a nil value");
			}
		}
		obj.BurstSpeed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for WeaponComment, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_WeaponComment(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name WeaponComment");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index WeaponComment on a nil value");
			}
		}
		obj.WeaponComment = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for FireRate, a float cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_FireRate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireRate");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
			}
		}
		obj.FireRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for Thumbnail. The value is read as a number and cast to int, whereas WeaponIcon is
	/// read as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Thumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Thumbnail");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Thumbnail on a nil value");
			}
		}
		obj.Thumbnail = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ExceptionWeapon, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ExceptionWeapon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ExceptionWeapon");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ExceptionWeapon on a nil value");
			}
		}
		obj.ExceptionWeapon = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for FireAngle. A Lua value of 45.9 stores 45 through the int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_FireAngle(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FireAngle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FireAngle on a nil value");
			}
		}
		obj.FireAngle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for FirePointName, a string read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_FirePointName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name FirePointName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index FirePointName on a nil value");
			}
		}
		obj.FirePointName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DebuffPercent. A Lua value of 12.5 stores 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DebuffPercent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DebuffPercent");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DebuffPercent on a nil value");
			}
		}
		obj.DebuffPercent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for KeepAttackTime, a float cast, so 0.75 is stored exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeepAttackTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name KeepAttackTime");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index KeepAttackTime on a nil value");
			}
		}
		obj.KeepAttackTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DefaultAngle, an int cast; 90.5 stores 90.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DefaultAngle(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DefaultAngle");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DefaultAngle on a nil value");
			}
		}
		obj.DefaultAngle = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MinAttackRadius. It uses a float cast and writes without comparing against
	/// AttackRadius.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MinAttackRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MinAttackRadius");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MinAttackRadius on a nil value");
			}
		}
		obj.MinAttackRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DebuffStatus, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DebuffStatus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DebuffStatus");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DebuffStatus on a nil value");
			}
		}
		obj.DebuffStatus = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for DamageType, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DamageType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DamageType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DamageType on a nil value");
			}
		}
		obj.DamageType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for MoneyType, an int cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MoneyType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MoneyType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MoneyType on a nil value");
			}
		}
		obj.MoneyType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ShieldHP. A Lua value of -0.5 stores 0, since the int cast truncates toward zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ShieldHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ShieldHP");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ShieldHP on a nil value");
			}
		}
		obj.ShieldHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ArmorFactor, a float cast of slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ArmorFactor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSWeaponInfo obj = (MSWeaponInfo)o;
		if(obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ArmorFactor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ArmorFactor on a nil value");
			}
		}
		// Slot 3 is the assigned value, as in every setter; slot 2 is left unread.
		obj.ArmorFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Copies an existing MSWeaponInfo for Lua. The copy comes from MSWeaponInfo.ShallowCopy, and
	/// its result is pushed as the single return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShallowCopy(System.IntPtr L)
	{
		// Exactly one argument is expected: the object to copy. The colon form w:ShallowCopy()
		// supplies w as that argument, while w.ShallowCopy() supplies none.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the getters and setters, which use GetLuaObject and their own null checks, this
		// method fetches slot 1 through GetNetObjectSelf and passes it the type name.
		MSWeaponInfo obj = (MSWeaponInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MSWeaponInfo");
		// The copy is held as object, so the push below does not depend on the static type that
		// ShallowCopy returns.
		object o = obj.ShallowCopy();
		// This uses PushVarObject, not PushObject as New does. The copy is the one value returned
		// to Lua.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}
}
