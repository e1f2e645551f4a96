/*
 * Lets Lua scripts create ResMonster objects, read and write their fields, and call InitAttrData,
 * using the LuaScriptMgr binding layer. Register builds two tables and passes both to RegisterLib
 * under the Lua name ResMonster, with ResUnit as the base type. The first table lists the callable
 * methods; the second pairs each field name with a getter and a setter. Every callback receives
 * the raw Lua state pointer, reads its arguments from stack slots, and returns the number of
 * values it pushed. Every getter and setter runs the same guard: slot 1 must yield a ResMonster,
 * or a Lua error is raised whose wording depends on slot 1's Lua type.
 */
using System;
using LuaInterface;

public class ResMonsterWrap
{
	/// <summary>
	/// Held once and pushed as is by GetClassType, so Lua always receives the same Type object for
	/// ResMonster.
	/// </summary>
	private static Type classType = typeof(ResMonster);
	
	/// <summary>
	/// Takes the native Lua state pointer. Both arrays are built on each call and passed together
	/// to RegisterLib; nothing touches the Lua stack before that call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Methods exposed on the ResMonster table. The Lua name New is bound to _CreateResMonster;
		// the other two entries keep their C# names.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitAttrData", InitAttrData),
			new LuaMethod("New", _CreateResMonster),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each entry binds one Lua-visible name to its get_ and set_ callback below. Lowercase
		// skills and capitalised Skills are separate entries: the first carries an int array, the
		// second a string.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("skills", get_skills, set_skills),
			new LuaField("ID", get_ID, set_ID),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("EnName", get_EnName, set_EnName),
			new LuaField("Desc", get_Desc, set_Desc),
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("MonsterType", get_MonsterType, set_MonsterType),
			new LuaField("Level", get_Level, set_Level),
			new LuaField("AITreeName", get_AITreeName, set_AITreeName),
			new LuaField("HP", get_HP, set_HP),
			new LuaField("AttackPower", get_AttackPower, set_AttackPower),
			new LuaField("DamageResist", get_DamageResist, set_DamageResist),
			new LuaField("Critical", get_Critical, set_Critical),
			new LuaField("MoveSpeed", get_MoveSpeed, set_MoveSpeed),
			new LuaField("SeekRange", get_SeekRange, set_SeekRange),
			new LuaField("JumpHeight", get_JumpHeight, set_JumpHeight),
			new LuaField("StartDirection", get_StartDirection, set_StartDirection),
			new LuaField("StartHeight", get_StartHeight, set_StartHeight),
			new LuaField("BasePrefabName", get_BasePrefabName, set_BasePrefabName),
			new LuaField("SkeletonAnimationPath", get_SkeletonAnimationPath, set_SkeletonAnimationPath),
			new LuaField("ShopThumbnail", get_ShopThumbnail, set_ShopThumbnail),
			new LuaField("ColliderCenter", get_ColliderCenter, set_ColliderCenter),
			new LuaField("ColliderRadius", get_ColliderRadius, set_ColliderRadius),
			new LuaField("ColliderHeight", get_ColliderHeight, set_ColliderHeight),
			new LuaField("ColliderDirection", get_ColliderDirection, set_ColliderDirection),
			new LuaField("IgnoreSectorBlock", get_IgnoreSectorBlock, set_IgnoreSectorBlock),
			new LuaField("Vox", get_Vox, set_Vox),
			new LuaField("TalentID", get_TalentID, set_TalentID),
			new LuaField("Score", get_Score, set_Score),
			new LuaField("DropID", get_DropID, set_DropID),
			new LuaField("DefaultSkill", get_DefaultSkill, set_DefaultSkill),
			new LuaField("Skills", get_Skills, set_Skills),
			new LuaField("IdleName", get_IdleName, set_IdleName),
			new LuaField("DieSkeleton", get_DieSkeleton, set_DieSkeleton),
			new LuaField("DieAni", get_DieAni, set_DieAni),
			new LuaField("DieEffect", get_DieEffect, set_DieEffect),
			new LuaField("InitialMove", get_InitialMove, set_InitialMove),
			new LuaField("InitialJump", get_InitialJump, set_InitialJump),
			new LuaField("ReadyAniName", get_ReadyAniName, set_ReadyAniName),
			new LuaField("AppearSpeed", get_AppearSpeed, set_AppearSpeed),
			new LuaField("IsHidden", get_IsHidden, set_IsHidden),
			new LuaField("BlockBoxTag", get_BlockBoxTag, set_BlockBoxTag),
			new LuaField("BlockBoxSize", get_BlockBoxSize, set_BlockBoxSize),
			new LuaField("TagBitMask", get_TagBitMask, set_TagBitMask),
			new LuaField("ResidualEffect", get_ResidualEffect, set_ResidualEffect),
			new LuaField("HpNum", get_HpNum, set_HpNum),
			new LuaField("IsHuman", get_IsHuman, set_IsHuman),
		};

		// ResUnit is passed as the base-type argument, along with the method table and the field
		// table built above.
		LuaScriptMgr.RegisterLib(L, "ResMonster", typeof(ResMonster), regs, fields, typeof(ResUnit));
	}

	/// <summary>
	/// Backs ResMonster.New. Only a call with no arguments succeeds: ResMonster.New() pushes one
	/// new instance, while ResMonster.New(5) gives a count of 1 and raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResMonster(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which for this callback is the
		// number of arguments passed.
		int count = LuaDLL.lua_gettop(L);

		// Zero is the only accepted count; this class is built with its parameterless constructor
		// and has no overloads to choose between.
		if (count == 0)
		{
			ResMonster obj = new ResMonster();
			// The new instance goes on the stack, and the return value of 1 tells Lua that one
			// result is waiting there.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any nonzero count ends up here. The message names ResMonster.New, so the Lua error
			// points at the constructor call.
			LuaDLL.luaL_error(L, "invalid arguments to method: ResMonster.New");
		}

		// The error path reports zero results.
		return 0;
	}
	
	/// <summary>
	/// Push the type of ResMonster class to Lua environment
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// No argument is read, so arguments passed to GetClassType are ignored; the cached Type is
		// the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for the lowercase skills field. It is the only getter here that uses PushArray, which
	/// matches its setter building the field from a Lua value through GetArrayNumber&lt;int&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skills(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed. GetLuaObject turns it into a managed object, and
		// the null check below covers the case where no object comes back.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast with no type test: null passes through to the check below, but a non-null
		// object of another type would throw InvalidCastException on this line.
		ResMonster obj = (ResMonster)o;

		// With no ResMonster there is no field to read, so a Lua error is raised instead of the
		// push below running on null.
		if (obj == null)
		{
			// The Lua type of slot 1 only decides how the error is worded.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1, such as a script table used in place of a ResMonster, is reported
			// as having no such member. Nil, numbers, strings and every other type get the
			// nil-value message.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skills");
			else
				LuaDLL.luaL_error(L, "attempt to index skills on a nil value");
		}

		// The whole int array goes to Lua as one value, reported by the 1 below.
		LuaScriptMgr.PushArray(L, obj.skills);
		return 1;
	}

	/// <summary>
	/// Pushes ID, which set_ID stores as an int truncated from a Lua number. The slot-1 guard is
	/// the same as in get_skills.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ID");
			else
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// One number is left on the stack for the caller.
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// Returns the Name string that set_Name stored. This getter and every getter below it guard
	/// slot 1 in the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Returns EnName, the string written by set_EnName; a failed guard names EnName in its error
	/// text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnName");
			else
				LuaDLL.luaL_error(L, "attempt to index EnName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnName);
		return 1;
	}

	/// <summary>
	/// Returns the Desc string. As with every getter, exactly one value is pushed on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Desc");
			else
				LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Desc);
		return 1;
	}

	/// <summary>
	/// Returns the Icon string as stored, with no conversion on the way out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Icon");
			else
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Icon);
		return 1;
	}

	/// <summary>
	/// Pushes the MonsterType value, which set_MonsterType takes from slot 3 through GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MonsterType");
			else
				LuaDLL.luaL_error(L, "attempt to index MonsterType on a nil value");
		}

		// Push picks its overload from MonsterType's static type, so the value reaches Lua in the
		// form LuaScriptMgr uses for that type.
		LuaScriptMgr.Push(L, obj.MonsterType);
		return 1;
	}

	/// <summary>
	/// Pushes Level. Because set_Level truncates, a script that assigned 4.8 reads 4 back here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Level");
			else
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	/// <summary>
	/// Returns the AITreeName string unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AITreeName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			else
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AITreeName);
		return 1;
	}

	/// <summary>
	/// Pushes HP, stored as a float. A value assigned from Lua may read back slightly different,
	/// because set_HP narrows the double to float precision.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}

	/// <summary>
	/// Pushes AttackPower, stored as a float by set_AttackPower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackPower(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackPower on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AttackPower);
		return 1;
	}

	/// <summary>
	/// Pushes DamageResist, which also passes through a float when it is set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageResist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index DamageResist on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DamageResist);
		return 1;
	}

	/// <summary>
	/// Pushes Critical, stored as a float; for example an assigned 0.1 reads back as the nearest
	/// float to 0.1, not the exact double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}

	/// <summary>
	/// Pushes MoveSpeed, stored as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}

	/// <summary>
	/// Pushes SeekRange. Unlike the float stats above it, it is kept as an int, so a script that
	/// assigned 7.5 reads 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeekRange(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SeekRange");
			else
				LuaDLL.luaL_error(L, "attempt to index SeekRange on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SeekRange);
		return 1;
	}

	/// <summary>
	/// Pushes JumpHeight, which is also truncated to an int when set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_JumpHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
		}

		LuaScriptMgr.Push(L, obj.JumpHeight);
		return 1;
	}

	/// <summary>
	/// Pushes StartDirection, an MSDirection value that set_StartDirection reads through
	/// GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartDirection");
			else
				LuaDLL.luaL_error(L, "attempt to index StartDirection on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StartDirection);
		return 1;
	}

	/// <summary>
	/// Pushes StartHeight, stored as an int truncated from the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index StartHeight on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StartHeight);
		return 1;
	}

	/// <summary>
	/// Returns the BasePrefabName string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			else
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BasePrefabName);
		return 1;
	}

	/// <summary>
	/// Returns the SkeletonAnimationPath string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			else
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SkeletonAnimationPath);
		return 1;
	}

	/// <summary>
	/// Returns the ShopThumbnail string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShopThumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			else
				LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShopThumbnail);
		return 1;
	}

	/// <summary>
	/// Returns ColliderCenter. Its setter reads it with GetString, so scripts see whatever string
	/// was stored, not a vector.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ColliderCenter);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderRadius, stored as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ColliderRadius);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderHeight, stored as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ColliderHeight);
		return 1;
	}

	/// <summary>
	/// Pushes ColliderDirection, which set_ColliderDirection stores as a truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ColliderDirection);
		return 1;
	}

	/// <summary>
	/// Pushes IgnoreSectorBlock, an IgnoreCameraBlockType value that set_IgnoreSectorBlock fetches
	/// through GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IgnoreSectorBlock(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreSectorBlock");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreSectorBlock on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IgnoreSectorBlock);
		return 1;
	}

	/// <summary>
	/// Returns the Vox string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Vox");
			else
				LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Vox);
		return 1;
	}

	/// <summary>
	/// Pushes TalentID, stored as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TalentID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TalentID");
			else
				LuaDLL.luaL_error(L, "attempt to index TalentID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TalentID);
		return 1;
	}

	/// <summary>
	/// Pushes Score, stored as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Score");
			else
				LuaDLL.luaL_error(L, "attempt to index Score on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Score);
		return 1;
	}

	/// <summary>
	/// Pushes DropID, stored as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DropID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DropID");
			else
				LuaDLL.luaL_error(L, "attempt to index DropID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DropID);
		return 1;
	}

	/// <summary>
	/// Pushes DefaultSkill, stored as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultSkill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DefaultSkill");
			else
				LuaDLL.luaL_error(L, "attempt to index DefaultSkill on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DefaultSkill);
		return 1;
	}

	/// <summary>
	/// Getter for capitalised Skills, a string read back through Push. It is a separate member from
	/// lowercase skills, which get_skills returns as an array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Skills");
			else
				LuaDLL.luaL_error(L, "attempt to index Skills on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Skills);
		return 1;
	}

	/// <summary>
	/// Returns the IdleName string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IdleName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IdleName");
			else
				LuaDLL.luaL_error(L, "attempt to index IdleName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IdleName);
		return 1;
	}

	/// <summary>
	/// Returns the DieSkeleton string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieSkeleton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieSkeleton");
			else
				LuaDLL.luaL_error(L, "attempt to index DieSkeleton on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DieSkeleton);
		return 1;
	}

	/// <summary>
	/// Returns the DieAni string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieAni(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieAni");
			else
				LuaDLL.luaL_error(L, "attempt to index DieAni on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DieAni);
		return 1;
	}

	/// <summary>
	/// Pushes DieEffect. Its setter stores an int, unlike DieAni and DieSkeleton, which are
	/// strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index DieEffect on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DieEffect);
		return 1;
	}

	/// <summary>
	/// Pushes InitialMove, stored as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialMove(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name InitialMove");
			else
				LuaDLL.luaL_error(L, "attempt to index InitialMove on a nil value");
		}

		LuaScriptMgr.Push(L, obj.InitialMove);
		return 1;
	}

	/// <summary>
	/// Pushes InitialJump, a bool that set_InitialJump reads with GetBoolean, so Lua receives a
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitialJump(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name InitialJump");
			else
				LuaDLL.luaL_error(L, "attempt to index InitialJump on a nil value");
		}

		LuaScriptMgr.Push(L, obj.InitialJump);
		return 1;
	}

	/// <summary>
	/// Returns the ReadyAniName string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadyAniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReadyAniName");
			else
				LuaDLL.luaL_error(L, "attempt to index ReadyAniName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ReadyAniName);
		return 1;
	}

	/// <summary>
	/// Pushes AppearSpeed. It is kept as an int, so a speed of 1.5 assigned from Lua reads back as
	/// 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppearSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AppearSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index AppearSpeed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AppearSpeed);
		return 1;
	}

	/// <summary>
	/// Pushes IsHidden as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHidden(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsHidden");
			else
				LuaDLL.luaL_error(L, "attempt to index IsHidden on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsHidden);
		return 1;
	}

	/// <summary>
	/// Pushes BlockBoxTag, a bool despite the tag in its name, because its setter uses GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlockBoxTag(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BlockBoxTag");
			else
				LuaDLL.luaL_error(L, "attempt to index BlockBoxTag on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BlockBoxTag);
		return 1;
	}

	/// <summary>
	/// Returns BlockBoxSize, which its setter stores as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlockBoxSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BlockBoxSize");
			else
				LuaDLL.luaL_error(L, "attempt to index BlockBoxSize on a nil value");
		}

		LuaScriptMgr.Push(L, obj.BlockBoxSize);
		return 1;
	}

	/// <summary>
	/// Returns TagBitMask, which its setter also stores as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TagBitMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TagBitMask");
			else
				LuaDLL.luaL_error(L, "attempt to index TagBitMask on a nil value");
		}

		LuaScriptMgr.Push(L, obj.TagBitMask);
		return 1;
	}

	/// <summary>
	/// Pushes ResidualEffect, stored as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResidualEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResidualEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResidualEffect on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ResidualEffect);
		return 1;
	}

	/// <summary>
	/// Pushes HpNum, stored as an int, separate from the float HP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HpNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HpNum");
			else
				LuaDLL.luaL_error(L, "attempt to index HpNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.HpNum);
		return 1;
	}

	/// <summary>
	/// Pushes IsHuman as a Lua boolean. This is the last getter and ends with the same
	/// single-result return as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHuman(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsHuman");
			else
				LuaDLL.luaL_error(L, "attempt to index IsHuman on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsHuman);
		return 1;
	}

	/// <summary>
	/// Setter for lowercase skills. It replaces the array with one that GetArrayNumber&lt;int&gt;
	/// builds from the value in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skills(System.IntPtr L)
	{
		// Setters read slot 1 as the target object and slot 3 as the new value; slot 2 is never
		// read here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		// The guard and its error messages match the getters, so a failed assignment reports the
		// same text as a failed read.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name skills");
			else
				LuaDLL.luaL_error(L, "attempt to index skills on a nil value");
		}

		// The field is replaced as a whole; no elements are copied into the previous array.
		obj.skills = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		// An assignment gives Lua no result, so zero values are reported.
		return 0;
	}

	/// <summary>
	/// Sets ID from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ID");
			else
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
		}

		// The double from GetNumber is cast to int, which truncates toward zero: 12.9 becomes 12
		// and -3.7 becomes -3.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets Name to the string that GetString reads from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets EnName from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnName");
			else
				LuaDLL.luaL_error(L, "attempt to index EnName on a nil value");
		}

		obj.EnName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets Desc from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Desc");
			else
				LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
		}

		obj.Desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets Icon from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Icon");
			else
				LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
		}

		obj.Icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets MonsterType. This is one of three setters that read slot 3 through GetNetObject with an
	/// explicit target type rather than as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MonsterType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MonsterType");
			else
				LuaDLL.luaL_error(L, "attempt to index MonsterType on a nil value");
		}

		// GetNetObject is told the expected type, and its object result is cast back to
		// MonsterType before the assignment.
		obj.MonsterType = (MonsterType)LuaScriptMgr.GetNetObject(L, 3, typeof(MonsterType));
		return 0;
	}

	/// <summary>
	/// Sets Level, truncating the Lua number to an int as set_ID does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Level");
			else
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
		}

		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets AITreeName from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AITreeName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AITreeName");
			else
				LuaDLL.luaL_error(L, "attempt to index AITreeName on a nil value");
		}

		obj.AITreeName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets HP. The double is narrowed to float, so precision beyond float's roughly seven
	/// significant digits is lost, e.g. 123456789 is stored as 123456792.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HP");
			else
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
		}

		obj.HP = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets AttackPower, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackPower(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackPower");
			else
				LuaDLL.luaL_error(L, "attempt to index AttackPower on a nil value");
		}

		obj.AttackPower = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DamageResist, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageResist(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DamageResist");
			else
				LuaDLL.luaL_error(L, "attempt to index DamageResist on a nil value");
		}

		obj.DamageResist = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets Critical, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}

		obj.Critical = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets MoveSpeed, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
		}

		obj.MoveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets SeekRange as an int: a fractional range such as 5.9 is stored as 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeekRange(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SeekRange");
			else
				LuaDLL.luaL_error(L, "attempt to index SeekRange on a nil value");
		}

		obj.SeekRange = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets JumpHeight, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_JumpHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name JumpHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index JumpHeight on a nil value");
		}

		obj.JumpHeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets StartDirection from slot 3 through GetNetObject with the MSDirection type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartDirection");
			else
				LuaDLL.luaL_error(L, "attempt to index StartDirection on a nil value");
		}

		// The object that GetNetObject returns is cast to MSDirection before it is stored.
		obj.StartDirection = (MSDirection)LuaScriptMgr.GetNetObject(L, 3, typeof(MSDirection));
		return 0;
	}

	/// <summary>
	/// Sets StartHeight, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index StartHeight on a nil value");
		}

		obj.StartHeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets BasePrefabName from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BasePrefabName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BasePrefabName");
			else
				LuaDLL.luaL_error(L, "attempt to index BasePrefabName on a nil value");
		}

		obj.BasePrefabName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets SkeletonAnimationPath from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkeletonAnimationPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkeletonAnimationPath");
			else
				LuaDLL.luaL_error(L, "attempt to index SkeletonAnimationPath on a nil value");
		}

		obj.SkeletonAnimationPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ShopThumbnail from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShopThumbnail(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShopThumbnail");
			else
				LuaDLL.luaL_error(L, "attempt to index ShopThumbnail on a nil value");
		}

		obj.ShopThumbnail = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ColliderCenter. Slot 3 is read as a string, so scripts supply the center in whatever
	/// text form ResMonster expects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderCenter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderCenter");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderCenter on a nil value");
		}

		obj.ColliderCenter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ColliderRadius, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderRadius");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderRadius on a nil value");
		}

		obj.ColliderRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ColliderHeight, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderHeight on a nil value");
		}

		obj.ColliderHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ColliderDirection as an int: 2.0 is stored as 2 and 2.6 also as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ColliderDirection(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColliderDirection");
			else
				LuaDLL.luaL_error(L, "attempt to index ColliderDirection on a nil value");
		}

		obj.ColliderDirection = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets IgnoreSectorBlock, reading slot 3 through GetNetObject with IgnoreCameraBlockType as
	/// the expected type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IgnoreSectorBlock(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IgnoreSectorBlock");
			else
				LuaDLL.luaL_error(L, "attempt to index IgnoreSectorBlock on a nil value");
		}

		// The type given to GetNetObject and the cast both use IgnoreCameraBlockType, the type the
		// field is assigned.
		obj.IgnoreSectorBlock = (IgnoreCameraBlockType)LuaScriptMgr.GetNetObject(L, 3, typeof(IgnoreCameraBlockType));
		return 0;
	}

	/// <summary>
	/// Sets Vox from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Vox(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Vox");
			else
				LuaDLL.luaL_error(L, "attempt to index Vox on a nil value");
		}

		obj.Vox = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets TalentID, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TalentID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TalentID");
			else
				LuaDLL.luaL_error(L, "attempt to index TalentID on a nil value");
		}

		obj.TalentID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets Score, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Score(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Score");
			else
				LuaDLL.luaL_error(L, "attempt to index Score on a nil value");
		}

		obj.Score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DropID, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DropID(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DropID");
			else
				LuaDLL.luaL_error(L, "attempt to index DropID on a nil value");
		}

		obj.DropID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DefaultSkill, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultSkill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DefaultSkill");
			else
				LuaDLL.luaL_error(L, "attempt to index DefaultSkill on a nil value");
		}

		obj.DefaultSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets capitalised Skills from a string. Assigning a table here does not reach lowercase
	/// skills; that goes through set_skills.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Skills");
			else
				LuaDLL.luaL_error(L, "attempt to index Skills on a nil value");
		}

		obj.Skills = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets IdleName from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IdleName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IdleName");
			else
				LuaDLL.luaL_error(L, "attempt to index IdleName on a nil value");
		}

		obj.IdleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DieSkeleton from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieSkeleton(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieSkeleton");
			else
				LuaDLL.luaL_error(L, "attempt to index DieSkeleton on a nil value");
		}

		obj.DieSkeleton = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DieAni from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieAni(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieAni");
			else
				LuaDLL.luaL_error(L, "attempt to index DieAni on a nil value");
		}

		obj.DieAni = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets DieEffect as an int truncated from the Lua number, not as a string like its neighbours.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DieEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index DieEffect on a nil value");
		}

		obj.DieEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets InitialMove, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitialMove(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name InitialMove");
			else
				LuaDLL.luaL_error(L, "attempt to index InitialMove on a nil value");
		}

		obj.InitialMove = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets InitialJump from slot 3 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitialJump(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name InitialJump");
			else
				LuaDLL.luaL_error(L, "attempt to index InitialJump on a nil value");
		}

		obj.InitialJump = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ReadyAniName from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReadyAniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReadyAniName");
			else
				LuaDLL.luaL_error(L, "attempt to index ReadyAniName on a nil value");
		}

		obj.ReadyAniName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets AppearSpeed, truncating toward zero: 0.75 is stored as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AppearSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AppearSpeed");
			else
				LuaDLL.luaL_error(L, "attempt to index AppearSpeed on a nil value");
		}

		obj.AppearSpeed = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets IsHidden from slot 3 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsHidden(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsHidden");
			else
				LuaDLL.luaL_error(L, "attempt to index IsHidden on a nil value");
		}

		obj.IsHidden = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets BlockBoxTag from slot 3 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlockBoxTag(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BlockBoxTag");
			else
				LuaDLL.luaL_error(L, "attempt to index BlockBoxTag on a nil value");
		}

		obj.BlockBoxTag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets BlockBoxSize from slot 3 through GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlockBoxSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BlockBoxSize");
			else
				LuaDLL.luaL_error(L, "attempt to index BlockBoxSize on a nil value");
		}

		obj.BlockBoxSize = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets TagBitMask from slot 3 through GetString, so the mask travels as text and not as a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TagBitMask(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TagBitMask");
			else
				LuaDLL.luaL_error(L, "attempt to index TagBitMask on a nil value");
		}

		obj.TagBitMask = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets ResidualEffect, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResidualEffect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResidualEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index ResidualEffect on a nil value");
		}

		obj.ResidualEffect = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets HpNum, truncating the Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HpNum(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HpNum");
			else
				LuaDLL.luaL_error(L, "attempt to index HpNum on a nil value");
		}

		obj.HpNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets IsHuman from slot 3 through GetBoolean. This is the last setter, and like the rest it
	/// reports zero results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsHuman(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ResMonster obj = (ResMonster)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsHuman");
			else
				LuaDLL.luaL_error(L, "attempt to index IsHuman on a nil value");
		}

		obj.IsHuman = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Lets Lua call InitAttrData on an instance, as in monster:InitAttrData(), where the colon
	/// syntax places the receiver in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAttrData(IntPtr L)
	{
		// Exactly one stack value, the receiver, must be present; CheckArgsCount checks this
		// before any slot is read, so passing an extra argument fails here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the receiver. The name "ResMonster" is passed for its
		// use, unlike the field callbacks, which build their own error messages.
		ResMonster obj = (ResMonster)LuaScriptMgr.GetNetObjectSelf(L, 1, "ResMonster");
		// The work itself happens in ResMonster.InitAttrData; this wrapper only routes the call
		// and adds nothing to the stack.
		obj.InitAttrData();
		// No return values are passed back to Lua.
		return 0;
	}
}
