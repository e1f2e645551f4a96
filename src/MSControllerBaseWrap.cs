/*
 * Lets Lua work with MSControllerBase components: seven instance methods, Owner and Locomotion as
 * read-write members, and SearchTargetProvider as a read-only member, with
 * UnityEngine.MonoBehaviour as the base type. Methods fetch their receiver from slot 1 with
 * GetUnityObjectSelf and their other arguments from later slots, call the component, and push a
 * bool where one is returned. Member accessors use GetLuaObject at slot 1 and the same two error
 * messages as the other component wrappers. New always raises an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds MSControllerBase to Lua under the global name "MSControllerBase".
/// </summary>
public class MSControllerBaseWrap
{
	static System.Type classType = typeof(MSControllerBase);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("PauseController", PauseController),
			new LuaMethod("ResumeController", ResumeController),
			new LuaMethod("UserSkill", UserSkill),
			new LuaMethod("isUserSkill", isUserSkill),
			new LuaMethod("isReleaseSkill", isReleaseSkill),
			new LuaMethod("isJumping", isJumping),
			new LuaMethod("New", _CreateMSControllerBase),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// SearchTargetProvider has a null setter, so this table gives Lua no way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Owner", get_Owner, set_Owner),
			new LuaField("Locomotion", get_Locomotion, set_Locomotion),
			new LuaField("SearchTargetProvider", get_SearchTargetProvider, null),
		};

		LuaScriptMgr.RegisterLib(L, "MSControllerBase", typeof(MSControllerBase), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSControllerBase(IntPtr L)
	{
		// Calling New from Lua always ends in this error.
		LuaDLL.luaL_error(L, "MSControllerBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSControllerBase obj = (MSControllerBase)o;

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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Locomotion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSControllerBase obj = (MSControllerBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Locomotion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Locomotion on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Locomotion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SearchTargetProvider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSControllerBase obj = (MSControllerBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SearchTargetProvider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchTargetProvider on a nil value");
			}
		}

		// This getter pushes with PushObject, while the other getters here call Push.
		LuaScriptMgr.PushObject(L, obj.SearchTargetProvider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Owner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSControllerBase obj = (MSControllerBase)o;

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

		// The new owner comes from slot 3 through GetUnityObject with MSGameObject as the expected
		// type, and is cast before it is stored.
		obj.Owner = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSGameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Locomotion(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSControllerBase obj = (MSControllerBase)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Locomotion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Locomotion on a nil value");
			}
		}

		obj.Locomotion = (Locomotion)LuaScriptMgr.GetUnityObject(L, 3, typeof(Locomotion));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		// The count includes the receiver, so ctrl:Initialize() gives 1. Calling with a dot and no
		// argument, as in ctrl.Initialize(), gives 0 and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		obj.Initialize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		obj.PauseController();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		obj.ResumeController();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UserSkill(IntPtr L)
	{
		// Two values are required: the receiver at slot 1 and the MSSkill at slot 2. So
		// ctrl:UserSkill(skill) passes the check and ctrl:UserSkill() does not.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSSkill));
		obj.UserSkill(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isUserSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSSkill));
		// isUserSkill has the same argument layout as UserSkill; it differs only in pushing the
		// bool result and returning 1.
		bool o = obj.isUserSkill(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isReleaseSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		// isReleaseSkill and isJumping take no argument beyond the receiver, and each returns one
		// bool to Lua.
		bool o = obj.isReleaseSkill();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isJumping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase obj = (MSControllerBase)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSControllerBase");
		bool o = obj.isJumping();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Same comparison as the other __eq handlers: operands that are not UnityEngine.Object
		// become null and UnityEngine.Object's == decides. So a destroyed controller compares
		// equal to an operand that is not a UnityEngine.Object.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
