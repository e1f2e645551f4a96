/*
 * Exposes the Locomotion component to Lua by registering a method table and a field table with
 * LuaScriptMgr under the library name "Locomotion". Register must run on a Lua state before
 * scripts can use the library. After that, each member callback reads its inputs from the Lua
 * stack, with slot 1 holding the instance. It calls the matching Locomotion member, pushes any
 * result and returns how many values it pushed. Field accessors share one null-instance pattern
 * that raises a Lua error. Method callbacks fetch the instance with GetUnityObjectSelf, and all
 * but Move enforce an exact argument count first.
 */
using System;
using LuaInterface;

public class LocomotionWrap
{
	/// <summary>
	/// Cached once per type load and handed back unchanged by GetClassType, so Lua always receives
	/// the same Type object.
	/// </summary>
	private static Type classType = typeof(Locomotion);

	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua scripts call. "New" is routed to a callback
		// that only raises an error, so Lua cannot construct instances. "__eq" makes Lua's == on
		// two wrapped values go through Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("EnableGravity", EnableGravity),
			new LuaMethod("GetDirection", GetDirection),
			new LuaMethod("Turn", Turn),
			new LuaMethod("Move", Move),
			new LuaMethod("MoveNoDirection", MoveNoDirection),
			new LuaMethod("IsMoving", IsMoving),
			new LuaMethod("Jump", Jump),
			new LuaMethod("NoGroundedJump", NoGroundedJump),
			new LuaMethod("FrontJump", FrontJump),
			new LuaMethod("Stop", Stop),
			new LuaMethod("GetDir", GetDir),
			new LuaMethod("New", _CreateLocomotion),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null getter makes the field write-only from Lua (IsStage). A null setter makes it
		// read-only (IsGrounded, CharacterRadius, CharacterHeight, Velocity, IsGravityEnabled).
		// Every other field gets both directions.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("freeze", get_freeze, set_freeze),
			new LuaField("gravity", get_gravity, set_gravity),
			new LuaField("moveSpeed", get_moveSpeed, set_moveSpeed),
			new LuaField("jumpHeight", get_jumpHeight, set_jumpHeight),
			new LuaField("moveDirection", get_moveDirection, set_moveDirection),
			new LuaField("debuffSlow", get_debuffSlow, set_debuffSlow),
			new LuaField("AddVX", get_AddVX, set_AddVX),
			new LuaField("AddVY", get_AddVY, set_AddVY),
			new LuaField("IsGrounded", get_IsGrounded, null),
			new LuaField("CharacterRadius", get_CharacterRadius, null),
			new LuaField("CharacterHeight", get_CharacterHeight, null),
			new LuaField("Velocity", get_Velocity, null),
			new LuaField("IsStage", null, set_IsStage),
			new LuaField("IsGravityEnabled", get_IsGravityEnabled, null),
			new LuaField("LockTrigger", get_LockTrigger, set_LockTrigger),
			new LuaField("IsInCar", get_IsInCar, set_IsInCar),
			new LuaField("TriggerBlock", get_TriggerBlock, set_TriggerBlock),
		};

		// Both tables are registered together, with MSComponent passed as the base type of the
		// Locomotion library.
		LuaScriptMgr.RegisterLib(L, "Locomotion", typeof(Locomotion), regs, fields, typeof(MSComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLocomotion(IntPtr L)
	{
		// luaL_error raises a Lua error instead of returning normally, so a Lua call such as
		// Locomotion.New() fails with this message and the return below is not normally reached.
		LuaDLL.luaL_error(L, "Locomotion class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type as a single result, which is why 1 is returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_freeze(IntPtr L)
	{
		// For a Lua field read like loco.freeze, slot 1 is the object being indexed. GetLuaObject
		// yields null when slot 1 maps to no live object, and casting null to Locomotion does not
		// throw, so the null check below is what catches bad receivers.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means a plain Lua table was indexed with this name, so the error
			// reports an unknown member. Any other null case, such as nil, reports indexing a nil
			// value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeze");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeze on a nil value");
			}
		}

		// Reached only with a non-null obj, because both error branches raise a Lua error rather
		// than fall through.
		LuaScriptMgr.Push(L, obj.freeze);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gravity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gravity on a nil value");
			}
		}

		// Pushes the float as a Lua number; one value is left on the stack, matching the return of
		// 1.
		LuaScriptMgr.Push(L, obj.gravity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.moveSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_jumpHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name jumpHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index jumpHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.jumpHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveDirection on a nil value");
			}
		}

		// moveDirection is pushed through the Push overload for its type, so Lua gets a converted
		// vector rather than the raw managed value.
		LuaScriptMgr.Push(L, obj.moveDirection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debuffSlow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debuffSlow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debuffSlow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.debuffSlow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddVX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AddVX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AddVX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AddVX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddVY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AddVY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AddVY on a nil value");
			}
		}

		// Same pattern as AddVX; the two fields are read and written independently of each other.
		LuaScriptMgr.Push(L, obj.AddVY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsGrounded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGrounded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGrounded on a nil value");
			}
		}

		// Read-only from Lua: Register gives this field no setter, so only this getter path
		// exists.
		LuaScriptMgr.Push(L, obj.IsGrounded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CharacterRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CharacterRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CharacterRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CharacterRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CharacterHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CharacterHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CharacterHeight on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CharacterHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Velocity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Velocity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Velocity on a nil value");
			}
		}

		// Velocity is exposed without a setter, so Lua can only read it.
		LuaScriptMgr.Push(L, obj.Velocity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsGravityEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGravityEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGravityEnabled on a nil value");
			}
		}

		// Lets scripts query gravity state; changing it goes through the EnableGravity method,
		// since this field has no setter.
		LuaScriptMgr.Push(L, obj.IsGravityEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LockTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockTrigger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockTrigger on a nil value");
			}
		}

		// Pushes the stored MonoBehaviour reference, or whatever Push does for a null reference if
		// none is set.
		LuaScriptMgr.Push(L, obj.LockTrigger);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInCar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInCar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInCar on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInCar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerBlock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBlock on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerBlock);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_freeze(IntPtr L)
	{
		// For a Lua assignment like loco.freeze = true, the stack holds object, key and value in
		// slots 1 to 3. That is why the instance comes from slot 1 and the new value from slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeze");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeze on a nil value");
			}
		}

		// Slot 3 is read as a boolean; slot 2, the field name, is never read because each setter
		// is bound to one field.
		obj.freeze = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gravity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gravity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gravity on a nil value");
			}
		}

		// GetNumber returns a double, narrowed here to float. For example, 9.81 from Lua is stored
		// as 9.81f, with any precision beyond float lost.
		obj.gravity = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveSpeed on a nil value");
			}
		}

		// Same double-to-float narrowing as gravity; no range check is made, so zero or negative
		// speeds are stored as given.
		obj.moveSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_jumpHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name jumpHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index jumpHeight on a nil value");
			}
		}

		obj.jumpHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveDirection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name moveDirection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index moveDirection on a nil value");
			}
		}

		// Slot 3 must be convertible by GetVector3; the result replaces moveDirection wholesale.
		obj.moveDirection = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debuffSlow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debuffSlow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debuffSlow on a nil value");
			}
		}

		// Stored as given, with no clamping; whatever range Locomotion expects is not checked
		// here.
		obj.debuffSlow = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AddVX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AddVX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AddVX on a nil value");
			}
		}

		// Each assignment overwrites AddVX; it does not add to the current value.
		obj.AddVX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AddVY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AddVY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AddVY on a nil value");
			}
		}

		obj.AddVY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsStage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsStage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsStage on a nil value");
			}
		}

		// IsStage can be set but never read back from Lua, because Register gives it no getter.
		obj.IsStage = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LockTrigger(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockTrigger");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockTrigger on a nil value");
			}
		}

		// Slot 3 is fetched as a UnityEngine.MonoBehaviour, so a Lua value of another component
		// type is not accepted as this field.
		obj.LockTrigger = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsInCar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInCar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInCar on a nil value");
			}
		}

		// Boolean assignment from slot 3, following the same object-key-value layout as the other
		// setters.
		obj.IsInCar = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerBlock(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Locomotion obj = (Locomotion)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerBlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerBlock on a nil value");
			}
		}

		// Same boolean setter pattern as IsInCar; the getter above reads the value back.
		obj.TriggerBlock = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnableGravity(IntPtr L)
	{
		// Two slots: the instance from a colon call such as loco:EnableGravity(false), then the
		// boolean in slot 2. CheckArgsCount rejects any other count before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf resolves slot 1 to the Locomotion instance, passing "Locomotion" as
		// the expected type name. This differs from the field accessors, which use GetLuaObject
		// plus their own null check.
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnableGravity(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		// The MSDirection result is pushed as one value, so the callback returns 1.
		MSDirection o = obj.GetDirection();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Turn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		// The direction comes through GetNetObject as a general .NET object cast to MSDirection,
		// while the MonoBehaviour in slot 3 goes through the Unity-specific fetch.
		MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
		UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		obj.Turn(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Move(IntPtr L)
	{
		// Move has two overloads, and the choice rests only on the stack size, self included;
		// argument types are not inspected.
		int count = LuaDLL.lua_gettop(L);

		// Four slots: self, direction, MonoBehaviour, number. For example, loco:Move(dir, owner,
		// 2.5) gives count 4 and calls Move(dir, owner, 2.5f).
		if (count == 4)
		{
			Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
			MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
			UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.Move(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
			MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.MonoBehaviour arg2 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.MonoBehaviour));
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			obj.Move(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Any other count, such as a call with only self and a direction (count 2), raises
			// this Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: Locomotion.Move");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveNoDirection(IntPtr L)
	{
		// Same argument layout as the 4-slot Move form: self, direction, MonoBehaviour, number.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		MSDirection arg0 = (MSDirection)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
		UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.MoveNoDirection(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsMoving(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		// The boolean result is pushed so Lua receives true or false directly.
		System.Boolean o = obj.IsMoving();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Jump(IntPtr L)
	{
		// Three slots: self, a number narrowed to float, and a MonoBehaviour.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		// The bool returned by Jump is passed back to Lua, so scripts can tell whether the call
		// succeeded.
		System.Boolean o = obj.Jump(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NoGroundedJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
		// Same argument layout and boolean result as Jump, delegating to NoGroundedJump instead.
		System.Boolean o = obj.NoGroundedJump(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FrontJump(IntPtr L)
	{
		// Takes only the instance; any extra Lua argument makes CheckArgsCount fail.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		obj.FrontJump();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Stop(IntPtr L)
	{
		// Two slots: the instance and one MonoBehaviour passed to Stop.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Stop(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Locomotion obj = (Locomotion)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Locomotion");
		// The float result is pushed as a Lua number.
		System.Single o = obj.GetDir();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		// Called for Lua's == on wrapped values, with the two operands in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns any value that is not a UnityEngine.Object into null rather than
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, which treats a destroyed object as equal to
		// null. So a destroyed component compares equal to nil, and two values that both convert
		// to null compare as true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
