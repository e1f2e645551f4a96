/*
 * Exposes the HeroController component to Lua scripts. Register builds one table of method
 * bindings and one of field accessors, then hands both to LuaScriptMgr.RegisterLib under the name
 * "HeroController", with MonoBehaviour as the base type. Most bindings are static callbacks that
 * read their arguments from the Lua stack and convert them to the C# types the controller expects.
 * They then act on the HeroController found in slot 1 and return how many results they pushed
 * back. Field accessors first recover the instance and raise a Lua error naming the member when it
 * is missing, while instance method bindings check the argument count before reading anything. The
 * only state held here is the cached Type that GetClassType returns.
 */
using System;

using LuaInterface;

public class HeroControllerWrap
{
	/// <summary>
	/// Cached once for the class and pushed by GetClassType, so Lua can get the reflected
	/// HeroController type without a new typeof lookup on each call.
	/// </summary>
	private static Type classType = typeof(HeroController);

	/// <summary>
	/// Has to run against the Lua state before any script can reach HeroController. The strings
	/// below, not the C# method names, are the keys Lua code looks up, so a Lua script breaks if a
	/// string changes even when the C# side still compiles.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with the static callback that serves it. "New"
		// points at a callback that only raises an error, and "__eq" is the Lua equality
		// metamethod name, bound here to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PauseController", PauseController),
			new LuaMethod("ResumeController", ResumeController),
			new LuaMethod("OnSemiAuto", OnSemiAuto),
			new LuaMethod("OnMoveLeft", OnMoveLeft),
			new LuaMethod("OnReleaseMoveLeft", OnReleaseMoveLeft),
			new LuaMethod("CheckDown", CheckDown),
			new LuaMethod("CheckUp", CheckUp),
			new LuaMethod("CheckLeft", CheckLeft),
			new LuaMethod("CheckRight", CheckRight),
			new LuaMethod("CheckGObjectLookAtTargetDetail", CheckGObjectLookAtTargetDetail),
			new LuaMethod("OnMoveRight", OnMoveRight),
			new LuaMethod("OnReleaseMoveRight", OnReleaseMoveRight),
			new LuaMethod("OnMoveStop", OnMoveStop),
			new LuaMethod("OnPress_MainWeaponFire", OnPress_MainWeaponFire),
			new LuaMethod("OnRelease_MainWeaponFire", OnRelease_MainWeaponFire),
			new LuaMethod("OnPress_SubWeaponFire", OnPress_SubWeaponFire),
			new LuaMethod("OnPress_SkillFire", OnPress_SkillFire),
			new LuaMethod("OnRelease_SubWeaponFire", OnRelease_SubWeaponFire),
			new LuaMethod("OnFire", OnFire),
			new LuaMethod("OnSitDown", OnSitDown),
			new LuaMethod("OnMoveUp", OnMoveUp),
			new LuaMethod("OnReturnFromSit", OnReturnFromSit),
			new LuaMethod("OnReturnFromUp", OnReturnFromUp),
			new LuaMethod("OnJump", OnJump),
			new LuaMethod("CanHoldJump", CanHoldJump),
			new LuaMethod("OnRelease_Jump", OnRelease_Jump),
			new LuaMethod("IsGround", IsGround),
			new LuaMethod("Stop", Stop),
			new LuaMethod("Jump", Jump),
			new LuaMethod("Boarding", Boarding),
			new LuaMethod("DoAction", DoAction),
			new LuaMethod("DoForceAction", DoForceAction),
			new LuaMethod("UndoAction", UndoAction),
			new LuaMethod("AddState", AddState),
			new LuaMethod("RemoveState", RemoveState),
			new LuaMethod("ReplaceState", ReplaceState),
			new LuaMethod("OnDirectionChange", OnDirectionChange),
			new LuaMethod("UnBoarding", UnBoarding),
			new LuaMethod("DoBoarding", DoBoarding),
			new LuaMethod("New", _CreateHeroController),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field gets a getter and an optional setter. IsPressShootButton,
		// IsPressGrenadeButton, IsStickMove, IsSitting, IsMoving, GrenadeMaxNum and
		// GrenadeIntervalTime are given null setters, so this wrapper offers Lua no way to write
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("moveAccel", get_moveAccel, set_moveAccel),
			new LuaField("OnHeroBoadingEnd", get_OnHeroBoadingEnd, set_OnHeroBoadingEnd),
			new LuaField("Unit", get_Unit, set_Unit),
			new LuaField("IsSemiAutoControl", get_IsSemiAutoControl, set_IsSemiAutoControl),
			new LuaField("IsPressShootButton", get_IsPressShootButton, null),
			new LuaField("IsPressGrenadeButton", get_IsPressGrenadeButton, null),
			new LuaField("LockTrigger", get_LockTrigger, set_LockTrigger),
			new LuaField("DirNow", get_DirNow, set_DirNow),
			new LuaField("IsStickMove", get_IsStickMove, null),
			new LuaField("IsSitting", get_IsSitting, null),
			new LuaField("IsMoving", get_IsMoving, null),
			new LuaField("GrenadeMaxNum", get_GrenadeMaxNum, null),
			new LuaField("GrenadeCurCDPercent", get_GrenadeCurCDPercent, set_GrenadeCurCDPercent),
			new LuaField("GrenadeIntervalTime", get_GrenadeIntervalTime, null),
			new LuaField("GrenadeCurNum", get_GrenadeCurNum, set_GrenadeCurNum),
		};

		// Registers both tables together under the global name HeroController, and the final
		// argument ties the library to UnityEngine.MonoBehaviour as its base type.
		LuaScriptMgr.RegisterLib(L, "HeroController", typeof(HeroController), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to "New". A HeroController cannot be built from Lua, so this raises a Lua error with
	/// the message below and scripts have to work with instances obtained through other bindings.
	/// It pushes nothing, hence 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroController(IntPtr L)
	{
		LuaDLL.luaL_error(L, "HeroController class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType and reports one result to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for moveAccel, and the pattern every getter below follows. Slot 1 holds the value
	/// being indexed, which GetLuaObject maps back to its C# object. The return value is the count
	/// of Lua results pushed, here 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_moveAccel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		// The error text depends on what Lua put in slot 1. When slot 1 is a Lua table the message
		// reports an unknown member name, and for any other type it reports indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name moveAccel");
			else
				LuaDLL.luaL_error(L, "attempt to index moveAccel on a nil value");
		}

		// The Push overload is picked at compile time from the declared type of moveAccel, so
		// changing that field's type changes which overload runs.
		LuaScriptMgr.Push(L, obj.moveAccel);
		return 1;
	}

	/// <summary>
	/// Returns whatever delegate is stored now, which may be the closure that set_OnHeroBoadingEnd
	/// wrapped around a Lua function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnHeroBoadingEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnHeroBoadingEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnHeroBoadingEnd on a nil value");
		}

		LuaScriptMgr.Push(L, obj.OnHeroBoadingEnd);
		return 1;
	}

	/// <summary>
	/// Same lookup as get_moveAccel. Unit is also writable, through set_Unit, which converts the
	/// incoming value to MSUnitObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Unit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Unit");
			else
				LuaDLL.luaL_error(L, "attempt to index Unit on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Unit);
		return 1;
	}

	/// <summary>
	/// Boolean flag that Lua can read here and write through set_IsSemiAutoControl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSemiAutoControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSemiAutoControl");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSemiAutoControl on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsSemiAutoControl);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, since the field table gives IsPressShootButton no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPressShootButton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsPressShootButton");
			else
				LuaDLL.luaL_error(L, "attempt to index IsPressShootButton on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsPressShootButton);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, like IsPressShootButton.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPressGrenadeButton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsPressGrenadeButton");
			else
				LuaDLL.luaL_error(L, "attempt to index IsPressGrenadeButton on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsPressGrenadeButton);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LockTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LockTrigger");
			else
				LuaDLL.luaL_error(L, "attempt to index LockTrigger on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LockTrigger);
		return 1;
	}

	/// <summary>
	/// DirNow is written back by set_DirNow through GetNetObject, not as a plain Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DirNow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DirNow");
			else
				LuaDLL.luaL_error(L, "attempt to index DirNow on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DirNow);
		return 1;
	}

	/// <summary>
	/// IsStickMove, IsSitting and IsMoving are all getter-only entries and share this exact body
	/// apart from the member name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStickMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsStickMove");
			else
				LuaDLL.luaL_error(L, "attempt to index IsStickMove on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsStickMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSitting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSitting");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSitting on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsSitting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMoving(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsMoving");
			else
				LuaDLL.luaL_error(L, "attempt to index IsMoving on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsMoving);
		return 1;
	}

	/// <summary>
	/// GrenadeMaxNum has no setter in the field table, unlike GrenadeCurNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrenadeMaxNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeMaxNum");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeMaxNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GrenadeMaxNum);
		return 1;
	}

	/// <summary>
	/// One of the two grenade values Lua can also write, through set_GrenadeCurCDPercent, which
	/// stores the value as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrenadeCurCDPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeCurCDPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeCurCDPercent on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GrenadeCurCDPercent);
		return 1;
	}

	/// <summary>
	/// Getter-only, like GrenadeMaxNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrenadeIntervalTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeIntervalTime");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeIntervalTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GrenadeIntervalTime);
		return 1;
	}

	/// <summary>
	/// Paired with set_GrenadeCurNum, which truncates the incoming Lua number to an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrenadeCurNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeCurNum");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeCurNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GrenadeCurNum);
		return 1;
	}

	/// <summary>
	/// Setters receive the object in slot 1, the key in slot 2 and the new value in slot 3, the
	/// table, key, value order of a Lua __newindex call, which is why the value is read from slot
	/// 3. They push nothing and return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_moveAccel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name moveAccel");
			else
				LuaDLL.luaL_error(L, "attempt to index moveAccel on a nil value");
		}

		// Lua numbers arrive as double, and the cast to float narrows precision, so a script value
		// of 0.1 is stored as the nearest float.
		obj.moveAccel = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Accepts either a Lua function or a C# OnBoadingEnd delegate as the new value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnHeroBoadingEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnHeroBoadingEnd");
			else
				LuaDLL.luaL_error(L, "attempt to index OnHeroBoadingEnd on a nil value");
		}

		// The Lua type of slot 3 picks the conversion. A Lua function is wrapped in a closure, and
		// any other value goes through GetNetObject as an OnBoadingEnd.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnHeroBoadingEnd = (OnBoadingEnd)LuaScriptMgr.GetNetObject(L, 3, typeof(OnBoadingEnd));
		}
		else
		{	
			// The closure keeps this LuaFunction referenced for as long as the delegate stays
			// stored. Each time the controller invokes OnHeroBoadingEnd, the closure calls the Lua
			// function with no arguments and discards any value it returns.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnHeroBoadingEnd = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Slot 3 is converted through GetUnityObject as an MSUnitObject, the same type get_Unit
	/// pushes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Unit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Unit");
			else
				LuaDLL.luaL_error(L, "attempt to index Unit on a nil value");
		}

		obj.Unit = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSemiAutoControl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsSemiAutoControl");
			else
				LuaDLL.luaL_error(L, "attempt to index IsSemiAutoControl on a nil value");
		}

		// GetBoolean reads slot 3 as a Lua boolean.
		obj.IsSemiAutoControl = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LockTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LockTrigger");
			else
				LuaDLL.luaL_error(L, "attempt to index LockTrigger on a nil value");
		}

		// The conversion asks for a UnityEngine.MonoBehaviour, so any MonoBehaviour component
		// passes here, not only one particular subclass.
		obj.LockTrigger = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DirNow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DirNow");
			else
				LuaDLL.luaL_error(L, "attempt to index DirNow on a nil value");
		}

		// The direction is read through GetNetObject, the same path CheckDown, CheckUp, CheckLeft
		// and CheckRight use for their MSDirection argument.
		obj.DirNow = (MSDirection)LuaScriptMgr.GetNetObject(L, 3, typeof(MSDirection));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GrenadeCurCDPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeCurCDPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeCurCDPercent on a nil value");
		}

		// Narrowed from double to float the same way as moveAccel.
		obj.GrenadeCurCDPercent = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GrenadeCurNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroController obj = (HeroController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GrenadeCurNum");
			else
				LuaDLL.luaL_error(L, "attempt to index GrenadeCurNum on a nil value");
		}

		// The cast truncates toward zero, so a Lua value of 2.9 stores 2 and -1.5 stores -1.
		obj.GrenadeCurNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method bindings follow this shape. CheckArgsCount counts self, so a method with no
	/// parameters expects exactly 1 argument. Self comes from slot 1 through GetUnityObjectSelf,
	/// and 0 is returned because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.PauseController();
		return 0;
	}

	/// <summary>
	/// Counterpart of PauseController, with the same one-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.ResumeController();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSemiAuto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnSemiAuto();
		return 0;
	}

	/// <summary>
	/// Expects 2 arguments: the controller, then a JoyStickParam object in slot 2 that is cast and
	/// passed straight to the controller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveLeft(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no JoyStickParam, unlike OnMoveLeft, so the count is 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReleaseMoveLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnReleaseMoveLeft();
		return 0;
	}

	/// <summary>
	/// Uses six stack slots: self, then a float, three booleans and an MSDirection, read in
	/// parameter order from slots 2 to 6. CheckUp, CheckLeft and CheckRight bind this same
	/// signature, so a script must pass all five values after self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		MSDirection arg4 = (MSDirection)LuaScriptMgr.GetNetObject(L, 6, typeof(MSDirection));
		obj.CheckDown(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Same slot layout as CheckDown.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		MSDirection arg4 = (MSDirection)LuaScriptMgr.GetNetObject(L, 6, typeof(MSDirection));
		obj.CheckUp(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckLeft(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		MSDirection arg4 = (MSDirection)LuaScriptMgr.GetNetObject(L, 6, typeof(MSDirection));
		obj.CheckLeft(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		MSDirection arg4 = (MSDirection)LuaScriptMgr.GetNetObject(L, 6, typeof(MSDirection));
		obj.CheckRight(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	/// <summary>
	/// Pushes the controller's return value and reports 1 result, so a Lua caller receives it as
	/// the value of the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckGObjectLookAtTargetDetail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		var ret = obj.CheckGObjectLookAtTargetDetail();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	/// <summary>
	/// Mirror of OnMoveLeft, with a JoyStickParam in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveRight(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReleaseMoveRight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnReleaseMoveRight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnMoveStop();
		return 0;
	}

	/// <summary>
	/// Press and release are separate bindings, and this wrapper keeps no record between a press
	/// call and the matching OnRelease_MainWeaponFire call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress_MainWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnPress_MainWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_MainWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnRelease_MainWeaponFire();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress_SubWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnPress_SubWeaponFire();
		return 0;
	}

	/// <summary>
	/// The skill argument is a Lua number truncated to int, so 3.0 and 3.7 both pass 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPress_SkillFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnPress_SkillFire(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_SubWeaponFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnRelease_SubWeaponFire();
		return 0;
	}

	/// <summary>
	/// The Skill object in slot 2 is fetched with GetNetObject and cast, so it has to be a C# Skill
	/// value held on the Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFire(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		Skill arg0 = (Skill)LuaScriptMgr.GetNetObject(L, 2, typeof(Skill));
		obj.OnFire(arg0);
		return 0;
	}

	/// <summary>
	/// Same JoyStickParam layout as OnMoveLeft. OnMoveUp below reads its argument the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSitDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnSitDown(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnMoveUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		JoyStickParam arg0 = (JoyStickParam)LuaScriptMgr.GetNetObject(L, 2, typeof(JoyStickParam));
		obj.OnMoveUp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReturnFromSit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnReturnFromSit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReturnFromUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnReturnFromUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnJump();
		return 0;
	}

	/// <summary>
	/// One of the few instance bindings that returns a value. It pushes the controller's answer and
	/// reports 1 result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanHoldJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		var ret = obj.CanHoldJump();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRelease_Jump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnRelease_Jump();
		return 0;
	}

	/// <summary>
	/// Pushes the controller's result as one Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGround(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		var ret = obj.IsGround();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.Stop();
		return 0;
	}

	/// <summary>
	/// Checks for 3 slots: self and two numbers, each narrowed from double to float and passed in
	/// the order they appear on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Jump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Jump(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Boarding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.Boarding();
		return 0;
	}

	/// <summary>
	/// Reads a StateID from slot 2 through GetNetObject. DoForceAction, UndoAction, AddState and
	/// RemoveState read their single argument the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		obj.DoAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoForceAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		obj.DoForceAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UndoAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		obj.UndoAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		obj.AddState(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		obj.RemoveState(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 becomes the first StateID and slot 3 the second, so swapping them in the Lua call
	/// swaps them here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		StateID arg0 = (StateID)LuaScriptMgr.GetNetObject(L, 2, typeof(StateID));
		StateID arg1 = (StateID)LuaScriptMgr.GetNetObject(L, 3, typeof(StateID));
		obj.ReplaceState(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDirectionChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.OnDirectionChange();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnBoarding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		obj.UnBoarding();
		return 0;
	}

	/// <summary>
	/// Unlike Boarding, which returns nothing to Lua, this pushes the value DoBoarding returns as
	/// one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoBoarding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroController obj = (HeroController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "HeroController");
		var o = obj.DoBoarding();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are converted with as, so any value that is not a UnityEngine.Object becomes
	/// null, and two such values compare equal. The == used is UnityEngine.Object's operator, which
	/// also treats a destroyed object as equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
