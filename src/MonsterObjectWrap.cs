/*
 * Exposes MonsterObject to Lua scripts through LuaInterface. Register builds a table of
 * Lua-callable method wrappers and a table of property accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the name MonsterObject, with MSUnitObject given as the base type.
 * Each wrapper is a static callback that receives the Lua state and reads its arguments from the
 * Lua stack. It calls the matching member on the MonsterObject found at stack slot 1, then returns
 * how many results it pushed back. Property getters and setters share one guard that raises a Lua
 * error when slot 1 does not resolve to a MonsterObject, and New always raises an error, so
 * instances come from the C# side.
 */
using System;
using LuaInterface;

public class MonsterObjectWrap
{
	/// <summary>
	/// Empty instance constructor; everything Lua reaches here is static.
	/// </summary>
	public MonsterObjectWrap()
	{
	}
    
	/// <summary>
	/// Cached type object, pushed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(MonsterObject);

	public static void Register(IntPtr L)
	{
        // Each entry maps a Lua-side name to a static callback. "New" maps to the erroring
        // constructor stub, and "__eq" carries Lua's equality metamethod name, routed to Lua_Eq.
        LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("BaseStart", BaseStart),
			new LuaMethod("BaseInit", BaseInit),
			new LuaMethod("BaseInitAI", BaseInitAI),
			new LuaMethod("Init", Init),
			new LuaMethod("SetBeatTags", SetBeatTags),
			new LuaMethod("ChangeSkeletonAnimation", ChangeSkeletonAnimation),
			new LuaMethod("ChangeDieModel", ChangeDieModel),
			new LuaMethod("ChangeSkillDieModel", ChangeSkillDieModel),
			new LuaMethod("ChangeMainModel", ChangeMainModel),
			new LuaMethod("InitAI", InitAI),
			new LuaMethod("GetSkeletonAniPath", GetSkeletonAniPath),
			new LuaMethod("Shake", Shake),
			new LuaMethod("GetColliderCenter", GetColliderCenter),
			new LuaMethod("GetColliderRadius", GetColliderRadius),
			new LuaMethod("GetColliderHeight", GetColliderHeight),
			new LuaMethod("GetColliderDirection", GetColliderDirection),
			new LuaMethod("LoadShootSkeletonAnim", LoadShootSkeletonAnim),
			new LuaMethod("GetNearestAngle", GetNearestAngle),
			new LuaMethod("SkillTrigger", SkillTrigger),
			new LuaMethod("New", _CreateMonsterObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. DieSkeleton, MonsterInfo and Res pass null as
		// the setter, so only the other six fields accept assignment from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DieSkeleton", get_DieSkeleton, null),
			new LuaField("MonsterInfo", get_MonsterInfo, null),
			new LuaField("Res", get_Res, null),
			new LuaField("DieModel", get_DieModel, set_DieModel),
			new LuaField("NormalModel", get_NormalModel, set_NormalModel),
			new LuaField("SkillDieModel", get_SkillDieModel, set_SkillDieModel),
			new LuaField("TemplateIDForEditor", get_TemplateIDForEditor, set_TemplateIDForEditor),
			new LuaField("WaveID", get_WaveID, set_WaveID),
			new LuaField("SectorID", get_SectorID, set_SectorID),
		};

		// A MonsterObject member is reachable from Lua only if it has an entry in one of the two
		// arrays above; both arrays and the base type go to RegisterLib in this single call.
		LuaScriptMgr.RegisterLib(L, "MonsterObject", typeof(MonsterObject), methods, fields, typeof(MSUnitObject));
	}

	/// <summary>
	/// Bound to "New". In the Lua C API, luaL_error raises an error and does not return normally,
	/// so the following return 0 only satisfies C#'s need for a return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonsterObject(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MonsterObject class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    #region get

	/// <summary>
	/// Getter pattern: slot 1 holds the value being indexed. If it does not resolve to a
	/// MonsterObject, the Lua type of slot 1 picks the message. A table gives "unknown member
	/// name", and anything else gives "attempt to index ... on a nil value". Every getter and
	/// setter below repeats this guard with its own member name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieSkeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast, so a non-null object of another type throws InvalidCastException here
		// instead of reaching the null branch.
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DieSkeleton");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DieSkeleton on a nil value");
			}
		}

		// One value pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, obj.DieSkeleton);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MonsterInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MonsterInfo on a nil value");
			}
		}

		// MonsterInfo is pushed with PushObject rather than Push; Res below does the same.
		LuaScriptMgr.PushObject(L, obj.MonsterInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Res(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Res");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Res on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Res);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DieModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DieModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DieModel on a nil value");
			}
		}

		// DieModel, NormalModel and SkillDieModel are all pushed with Push and each has a matching
		// setter further down.
		LuaScriptMgr.Push(L, obj.DieModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NormalModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NormalModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NormalModel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NormalModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillDieModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillDieModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillDieModel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillDieModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		// Integer fields such as this one reach Lua as numbers.
		LuaScriptMgr.Push(L, obj.TemplateIDForEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WaveID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WaveID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WaveID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WaveID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SectorID);
		return 1;
	}
	#endregion

	#region set

	/// <summary>
	/// Setter pattern: the object comes from slot 1 and the new value from slot 3; slot 2 is not
	/// read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DieModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DieModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DieModel on a nil value");
			}
		}

		// GetUnityObject is given SkeletonAnimation as the expected type, and the result is cast
		// to it before assignment.
		obj.DieModel = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NormalModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NormalModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NormalModel on a nil value");
			}
		}

		obj.NormalModel = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SkillDieModel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillDieModel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillDieModel on a nil value");
			}
		}

		obj.SkillDieModel = (SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 3, typeof(SkeletonAnimation));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TemplateIDForEditor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateIDForEditor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateIDForEditor on a nil value");
			}
		}

		// If Lua passes a fractional number, the int cast truncates toward zero, so 7.8 stores 7
		// and -7.8 stores -7.
		obj.TemplateIDForEditor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WaveID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WaveID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WaveID on a nil value");
			}
		}

		// Same truncation as TemplateIDForEditor: 3.5 from Lua stores 3.
		obj.WaveID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MonsterObject obj = (MonsterObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SectorID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SectorID on a nil value");
			}
		}

		// Same truncation rule as the other integer setters.
		obj.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	#endregion

    #region method

	/// <summary>
	/// Method pattern: CheckArgsCount counts the receiver too, so 1 means a call like
	/// obj:BaseStart() with no further arguments. GetUnityObjectSelf reads that receiver from slot
	/// 1, with the class name passed as a label.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BaseStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.BaseStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BaseInit(IntPtr L)
	{
		// Two slots: the receiver plus a MonsterInfo from slot 2. MonsterInfo is read through
		// GetNetObject, unlike SkillTrigger's GameObject, which goes through GetUnityObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		MonsterInfo arg0 = (MonsterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MonsterInfo));
		obj.BaseInit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BaseInitAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.BaseInitAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// Init takes the same arguments as BaseInit and forwards them the same way.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		MonsterInfo arg0 = (MonsterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MonsterInfo));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBeatTags(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// Slot 2 is read as a string with GetLuaString and passed through unchanged.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetBeatTags(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSkeletonAnimation(IntPtr L)
	{
		// Overload selection: lua_gettop gives the slot count including the receiver. The branches
		// are tested in order, SkeletonDataAsset first and then string. For example,
		// obj:ChangeSkeletonAnimation("x") gives a count of 2, fails the first type check, passes
		// the second and calls the string overload. obj:ChangeSkeletonAnimation() gives a count of
		// 1 and falls to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject), typeof(SkeletonDataAsset)))
		{
			MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
			// Slot 2 already passed the SkeletonDataAsset type check, so it is fetched with
			// GetLuaObject and cast directly.
			SkeletonDataAsset arg0 = (SkeletonDataAsset)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.ChangeSkeletonAnimation(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject), typeof(string)))
		{
			MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
			// This branch reads the argument with GetString, while SetBeatTags and GetNearestAngle
			// use GetLuaString.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool o = obj.ChangeSkeletonAnimation(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Covers a wrong count, or a slot 2 value that matches neither overload.
			LuaDLL.luaL_error(L, "invalid arguments to method: MonsterObject.ChangeSkeletonAnimation");
		}

		// Only follows the luaL_error branch; both successful branches return 1 earlier.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeDieModel(IntPtr L)
	{
		// ChangeDieModel, ChangeSkillDieModel and ChangeMainModel each take only the receiver and
		// push nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.ChangeDieModel();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSkillDieModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.ChangeSkillDieModel();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMainModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.ChangeMainModel();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAI(IntPtr L)
	{
		// InitAI and BaseInitAI are separate bindings with the same receiver-only signature.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.InitAI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkeletonAniPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// The string result is pushed and the count 1 tells Lua one value came back.
		string o = obj.GetSkeletonAniPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Shake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		obj.Shake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// GetColliderCenter returns a string, so Lua receives a string here, not a vector.
		string o = obj.GetColliderCenter();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderRadius(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// Radius and height come back as float and reach Lua as numbers.
		float o = obj.GetColliderRadius();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		float o = obj.GetColliderHeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColliderDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// The int result reaches Lua as a number.
		int o = obj.GetColliderDirection();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadShootSkeletonAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// The bool result reaches Lua as a boolean.
		bool o = obj.LoadShootSkeletonAnim();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNearestAngle(IntPtr L)
	{
		// Four slots: the receiver, an int from slot 2 (truncated like the integer setters), and
		// strings from slots 3 and 4. They are passed in that same order, and the string result is
		// pushed back.
		LuaScriptMgr.CheckArgsCount(L, 4);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string o = obj.GetNearestAngle(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillTrigger(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MonsterObject obj = (MonsterObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonsterObject");
		// Slot 2 must resolve to a UnityEngine.GameObject through GetUnityObject before
		// SkillTrigger runs.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SkillTrigger(arg0);
		return 0;
	}
    #endregion

    /// <summary>
    /// Both operands are converted with `as`, so any value that is not a UnityEngine.Object becomes
    /// null before the comparison. The comparison then uses UnityEngine.Object's overloaded ==
    /// operator, and one boolean is pushed back.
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
