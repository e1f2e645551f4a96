/*
 * Exposes the static TempUtil API to Lua scripts through the LuaInterface binding layer. Register
 * builds a table that pairs Lua-visible names with the static callbacks below and passes it to
 * LuaScriptMgr.RegisterLib under the global name "TempUtil", with no fields and object as the base
 * type. Each callback follows the same path: it reads its arguments from the Lua stack starting at
 * index 1, converts them to C# types, calls the matching TempUtil static method, pushes any
 * result, and returns the number of values pushed. Callbacks that forward to overloaded TempUtil
 * methods choose the overload by argument count and runtime type checks, trying the branches in a
 * fixed order. Apart from the cached class type, the wrapper keeps no state of its own.
 */
using System;
using LuaInterface;

public class TempUtilWrap
{
	/// <summary>
	/// The instance constructor does nothing. Register and every callback are static, so
	/// registration never needs an instance of this class.
	/// </summary>
	public TempUtilWrap()
	{
	}

	/// <summary>
	/// Evaluated once when the class is initialised, so GetClassType can push this Type without any
	/// further lookup.
	/// </summary>
	static Type classType = typeof(TempUtil);

	/// <summary>
	/// Must run against a live Lua state before any script calls TempUtil functions, because this
	/// is the only place the callbacks are bound. The Lua name in each entry need not match the C#
	/// callback name; for example, "New" is bound to _CreateTempUtil.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua code calls, such as TempUtil.GetSlugList(). Renaming an
		// entry breaks every script that uses the old name, even if the C# method keeps its name.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SettingDataReset", SettingDataReset),
			new LuaMethod("SettingsDataHandler_SetBgm", SettingsDataHandler_SetBgm),
			new LuaMethod("SettingsDataHandler_SetEffect", SettingsDataHandler_SetEffect),
			new LuaMethod("SettingsDataHandler_SetPush", SettingsDataHandler_SetPush),
			new LuaMethod("SettingsDataHandler_GetBGMState", SettingsDataHandler_GetBGMState),
			new LuaMethod("SettingsDataHandler_GetEffectState", SettingsDataHandler_GetEffectState),
			new LuaMethod("SettingsDataHandler_GetPushState", SettingsDataHandler_GetPushState),
			new LuaMethod("ResetFightTeamInfo", ResetFightTeamInfo),
			new LuaMethod("LoadBattleTeamData", LoadBattleTeamData),
			new LuaMethod("GetCharacterList", GetCharacterList),
			new LuaMethod("GetSlugList", GetSlugList),
			new LuaMethod("ClearSlugList", ClearSlugList),
			new LuaMethod("AddSlug", AddSlug),
			new LuaMethod("FindSlugByConfig", FindSlugByConfig),
			new LuaMethod("FindSlugByConfigNew", FindSlugByConfigNew),
			new LuaMethod("SetGameStatusProgress", SetGameStatusProgress),
			new LuaMethod("GetGameStatusProgress", GetGameStatusProgress),
			new LuaMethod("SetGameStartState", SetGameStartState),
			new LuaMethod("EnableUICamera", EnableUICamera),
			new LuaMethod("EnableLocomotion", EnableLocomotion),
			new LuaMethod("EnableLocomotionCommon", EnableLocomotionCommon),
			new LuaMethod("EnableSkeletonAnimation", EnableSkeletonAnimation),
			new LuaMethod("EnableSkeletonAnimationNew", EnableSkeletonAnimationNew),
			new LuaMethod("getBattleTeamId", getBattleTeamId),
			new LuaMethod("CopyDataFrom", CopyDataFrom),
			new LuaMethod("CopyFieldDataFrom", CopyFieldDataFrom),
			new LuaMethod("EnableAllSlugsTeleport", EnableAllSlugsTeleport),
			new LuaMethod("EnableController", EnableController),
			new LuaMethod("DisableController", DisableController),
			new LuaMethod("MoveToPoint", MoveToPoint),
			new LuaMethod("MoveToPointUnit", MoveToPointUnit),
			new LuaMethod("IsParachuting", IsParachuting),
			new LuaMethod("IsReachTargetPosition", IsReachTargetPosition),
			new LuaMethod("Stop", Stop),
			new LuaMethod("IsOnGroundCollision", IsOnGroundCollision),
			new LuaMethod("IsUpResistCollision", IsUpResistCollision),
			new LuaMethod("SetRenderQueue", SetRenderQueue),
			new LuaMethod("FindHero", FindHero),
			new LuaMethod("FindHeroById", FindHeroById),
			new LuaMethod("FindActiveSlug", FindActiveSlug),
			new LuaMethod("CreateUIStoryTellingDialogue", CreateUIStoryTellingDialogue),
			new LuaMethod("SetGameStatus", SetGameStatus),
			new LuaMethod("SetModelDirection", SetModelDirection),
			new LuaMethod("UpdateModelDirection", UpdateModelDirection),
			new LuaMethod("ApplyUpdateUpComponentByAttackType", ApplyUpdateUpComponentByAttackType),
			new LuaMethod("LoadUpperSkeletonAnimation", LoadUpperSkeletonAnimation),
			new LuaMethod("SetUpperAnimPos", SetUpperAnimPos),
			new LuaMethod("SetObjectTag", SetObjectTag),
			new LuaMethod("SetupLift", SetupLift),
			new LuaMethod("InitTrigger", InitTrigger),
			new LuaMethod("InitSpanwer", InitSpanwer),
			new LuaMethod("InitSpanwerCar", InitSpanwerCar),
			new LuaMethod("SetEnmeyAttackType", SetEnmeyAttackType),
			new LuaMethod("SetEnmeyZombiesAppearType", SetEnmeyZombiesAppearType),
			new LuaMethod("SetEnmeyAIType", SetEnmeyAIType),
			new LuaMethod("SetNPCAIType", SetNPCAIType),
			new LuaMethod("SetEnmeyStartDir", SetEnmeyStartDir),
			new LuaMethod("SetNPCStartDir", SetNPCStartDir),
			new LuaMethod("SetNPCFreeType", SetNPCFreeType),
			new LuaMethod("SetItemTriggerType", SetItemTriggerType),
			new LuaMethod("SetItemValidObject", SetItemValidObject),
			new LuaMethod("SetMonsterDir", SetMonsterDir),
			new LuaMethod("SetLiftIn", SetLiftIn),
			new LuaMethod("SetLiftOut", SetLiftOut),
			new LuaMethod("InitMapManager", InitMapManager),
			new LuaMethod("AddMapManagerBg", AddMapManagerBg),
			new LuaMethod("AddCloundManager", AddCloundManager),
			new LuaMethod("SetMissionClearTargets", SetMissionClearTargets),
			new LuaMethod("DoForceAction", DoForceAction),
			new LuaMethod("GetMissionData", GetMissionData),
			new LuaMethod("SetSlugData", SetSlugData),
			new LuaMethod("SetTimeController", SetTimeController),
			new LuaMethod("SetMSObjectModelList", SetMSObjectModelList),
			new LuaMethod("StartCamController", StartCamController),
			new LuaMethod("PreloadSound", PreloadSound),
			new LuaMethod("New", _CreateTempUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so this registration exposes no TempUtil fields or properties for Lua to
		// read or write.
		LuaField[] fields = new LuaField[]
		{
		};

		// Binds the method table under the global "TempUtil". Passing typeof(object) as the base
		// type means no other wrapped class is chained in as a parent.
		LuaScriptMgr.RegisterLib(L, "TempUtil", typeof(TempUtil), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTempUtil(IntPtr L)
	{
		// Counts the values on the Lua stack, which are the arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless form is supported. TempUtil.New() yields one new instance, while
		// TempUtil.New(x) with any argument raises a Lua error.
		if (count == 0)
		{
			TempUtil obj = new TempUtil();
			// Pushes the new object to Lua; returning 1 tells Lua that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message; the return after it exists only
			// to satisfy the int signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.New");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached CLR Type of TempUtil as the single result. No arguments are read, so
		// any that are passed are ignored.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingDataReset(IntPtr L)
    {
        // CheckArgsCount requires exactly one argument, so a call such as SettingDataReset("a", 1)
        // fails before TempUtil is reached.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Index 1 is the first Lua argument, because Lua stack indices start at 1, not 0.
        string name = LuaScriptMgr.GetLuaString(L, 1);
        TempUtil.SettingDataReset(name);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_SetBgm(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);

        // Reads the single boolean and forwards it. Nothing is pushed back, so the callback
        // returns 0 results.
        bool flag = LuaScriptMgr.GetBoolean(L, 1);
        TempUtil.SettingsDataHandler_SetBgm(flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_SetEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Same pattern as SetBgm: one boolean in, no values out.
        bool flag = LuaScriptMgr.GetBoolean(L, 1);
        TempUtil.SettingsDataHandler_SetEffect(flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_SetPush(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // One boolean in and no result, matching the other two setters.
        bool flag = LuaScriptMgr.GetBoolean(L, 1);
        TempUtil.SettingsDataHandler_SetPush(flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_GetBGMState(IntPtr L)
    {
        // Takes no arguments; the getter result is pushed as a Lua boolean, so the caller receives
        // exactly one return value.
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = TempUtil.SettingsDataHandler_GetBGMState();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_GetEffectState(IntPtr L)
    {
        // Zero arguments and one boolean result, the counterpart to SettingsDataHandler_SetEffect.
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = TempUtil.SettingsDataHandler_GetEffectState();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SettingsDataHandler_GetPushState(IntPtr L)
    {
        // Zero arguments and one boolean result, the counterpart to SettingsDataHandler_SetPush.
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = TempUtil.SettingsDataHandler_GetPushState();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ResetFightTeamInfo(IntPtr L)
    {
        // A zero-argument action that pushes nothing back.
        LuaScriptMgr.CheckArgsCount(L, 0);
        TempUtil.ResetFightTeamInfo();
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadBattleTeamData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The only argument must be a Lua table. It is handed over as a LuaTable reference, and
        // TempUtil.LoadBattleTeamData decides how to read its contents.
        LuaTable luaTable = LuaScriptMgr.GetLuaTable(L, 1);
        TempUtil.LoadBattleTeamData(luaTable);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetCharacterList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // TempUtil supplies the table; pushing it gives the Lua caller one table value.
        LuaTable  o = TempUtil.GetCharacterList();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSlugList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Same shape as GetCharacterList: no arguments, and one table is returned to Lua.
        LuaTable o = TempUtil.GetSlugList();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearSlugList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments and returns nothing to Lua.
        TempUtil.ClearSlugList();
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddSlug(IntPtr L)
    {
        // TempUtil.AddSlug has two overloads, so this callback inspects the count and the runtime
        // type itself instead of calling CheckArgsCount.
        int count = LuaDLL.lua_gettop(L);

        // This test runs first. A value that passes the GameObject test goes to the GameObject
        // overload even if it would also pass the MSGameObject test below.
        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
        {
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
            TempUtil.AddSlug(arg0);
            return 0;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject)))
        {
            // Reached only when the single argument was not accepted as a GameObject but is
            // accepted as an MSGameObject.
            MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            TempUtil.AddSlug(arg0);
            return 0;
        }
        else
        {
            // Any other call, such as one with no arguments or a number argument, raises a Lua
            // error that names TempUtil.AddSlug.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.AddSlug");
            return 0;
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindSlugByConfig(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Lua numbers are doubles, and the cast truncates toward zero, so 12.9 becomes 12 and -1.5
        // becomes -1 before the lookup.
        int num = (int)LuaScriptMgr.GetNumber(L, 1);
        MSGameObject o = TempUtil.FindSlugByConfig(num);
        // Pushes the object TempUtil returns as the single result.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindSlugByConfigNew(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Uses the same conversion as FindSlugByConfig, but the result is typed as MSUnitObject
        // instead of MSGameObject.
        int num = (int)LuaScriptMgr.GetNumber(L, 1);
        MSUnitObject o = TempUtil.FindSlugByConfigNew(num);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetGameStatusProgress(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The progress value is truncated to int; a script passing 3.7 sets progress 3.
        int num = (int)LuaScriptMgr.GetNumber(L, 1);
        TempUtil.SetGameStatusProgress(num);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetGameStatusProgress(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Pushes the current progress as a Lua number, the only value returned.
        int o = TempUtil.GetGameStatusProgress();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetGameStartState(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // One boolean argument is forwarded, and nothing is returned.
        bool flag = LuaScriptMgr.GetBoolean(L, 1);
        TempUtil.SetGameStartState(flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableUICamera(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // One boolean argument is forwarded, and nothing is returned.
        bool flag = LuaScriptMgr.GetBoolean(L, 1);
        TempUtil.EnableUICamera(flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableLocomotion(IntPtr L)
    {
        // TempUtil.EnableLocomotion has overloads for five object types, and each branch requires
        // exactly two arguments with a boolean second.
        int count = LuaDLL.lua_gettop(L);

        // Branch order matters. The checks run from MonsterObject down to HeroObject, and the
        // first one that passes wins, so a value accepted by several types reaches the earliest
        // overload listed.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject), typeof(bool)))
        {
            MonsterObject arg0 = (MonsterObject)LuaScriptMgr.GetLuaObject(L, 1);
            // CheckTypes has already confirmed that index 2 is a boolean, so lua_toboolean reads
            // it directly.
            bool arg1 = LuaDLL.lua_toboolean(L, 2);
            TempUtil.EnableLocomotion(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemObject), typeof(bool)))
        {
            ItemObject arg0 = (ItemObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool arg1 = LuaDLL.lua_toboolean(L, 2);
            TempUtil.EnableLocomotion(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SlugObject), typeof(bool)))
        {
            SlugObject arg0 = (SlugObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool arg1 = LuaDLL.lua_toboolean(L, 2);
            TempUtil.EnableLocomotion(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject), typeof(bool)))
        {
            MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool arg1 = LuaDLL.lua_toboolean(L, 2);
            TempUtil.EnableLocomotion(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroObject), typeof(bool)))
        {
            HeroObject arg0 = (HeroObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool arg1 = LuaDLL.lua_toboolean(L, 2);
            TempUtil.EnableLocomotion(arg0, arg1);
            return 0;
        }
        else
        {
            // Raised for any count other than 2, or when the first argument matches none of the
            // five types.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.EnableLocomotion");
            return 0;
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableLocomotionCommon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Unlike EnableLocomotion, this callback has one fixed shape: an MSUnitObject and a flag,
        // both read by typed getters after the count check.
        MSUnitObject unitObj = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
        bool flag = LuaScriptMgr.GetBoolean(L, 2);
        TempUtil.EnableLocomotionCommon(unitObj, flag);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableSkeletonAnimation(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Takes an MSGameObject, whereas EnableSkeletonAnimationNew below takes an MSUnitObject.
        // The argument layout is otherwise identical.
        MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        bool flag = LuaScriptMgr.GetBoolean(L, 2);
        TempUtil.EnableSkeletonAnimation(obj, flag);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableSkeletonAnimationNew(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The first argument is read as MSUnitObject, which is the only difference from
        // EnableSkeletonAnimation.
        MSUnitObject obj = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
        bool flag = LuaScriptMgr.GetBoolean(L, 2);
        TempUtil.EnableSkeletonAnimationNew(obj, flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int getBattleTeamId(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Pushes the team id as a Lua number, the single result.
        int num = TempUtil.getBattleTeamId();
        LuaScriptMgr.Push(L, num);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CopyDataFrom(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // GetVarObject accepts a value of any type, so both arguments reach TempUtil as plain
        // objects. Argument 1 is the destination and argument 2 the source, matching
        // CopyDataFrom(to, from).
        object to = LuaScriptMgr.GetVarObject(L, 1);
        object from = LuaScriptMgr.GetVarObject(L, 2);
        TempUtil.CopyDataFrom(to, from);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CopyFieldDataFrom(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Uses the same order as CopyDataFrom, destination first and source second. Swapping them
        // in a script copies the data in the opposite direction.
        object to = LuaScriptMgr.GetVarObject(L, 1);
        object from = LuaScriptMgr.GetVarObject(L, 2);
        TempUtil.CopyFieldDataFrom(to, from);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableAllSlugsTeleport(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // A zero-argument action with no result.
        TempUtil.EnableAllSlugsTeleport();
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableController(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Argument 1 is the unit and argument 2 any MonoBehaviour component; each is read as a
        // Unity object of that type.
        MSGameObject slug = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        UnityEngine.MonoBehaviour controller = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
        TempUtil.EnableController(slug, controller);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DisableController(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Mirrors EnableController with the same argument layout, but forwards to
        // DisableController.
        MSGameObject slug = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        UnityEngine.MonoBehaviour controller = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
        TempUtil.DisableController(slug, controller);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveToPoint(IntPtr L)
    {
        // Accepts two-argument calls for three typed overloads, plus a three-argument call that
        // adds a controller.
        int count = LuaDLL.lua_gettop(L);

        // SlugObject is tested first, then MonsterObject, then HeroObject. A value matching more
        // than one of these goes to the first one tested.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SlugObject), typeof(float)))
        {
            SlugObject arg0 = (SlugObject)LuaScriptMgr.GetLuaObject(L, 1);
            // CheckTypes has confirmed that index 2 is a number, and here it narrows from double
            // to float.
            float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
            TempUtil.MoveToPoint(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject), typeof(float)))
        {
            MonsterObject arg0 = (MonsterObject)LuaScriptMgr.GetLuaObject(L, 1);
            float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
            TempUtil.MoveToPoint(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroObject), typeof(float)))
        {
            HeroObject arg0 = (HeroObject)LuaScriptMgr.GetLuaObject(L, 1);
            float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
            TempUtil.MoveToPoint(arg0, arg1);
            return 0;
        }
        else if (count == 3)
        {
            MSGameObject gameObj = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
            float moveSpeed = (float)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.MonoBehaviour controller = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
            TempUtil.MoveToPoint(gameObj, moveSpeed, controller);
            return 0;
        }
        else
        {
            // Reached for a count other than 2 or 3, or for a two-argument call whose first value
            // matches none of the three types.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.MoveToPoint");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveToPointUnit(IntPtr L)
    {
        // Takes two fixed arguments, the unit and its move speed, and narrows the speed from a Lua
        // number to float.
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSUnitObject unitObject = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
        float moveSpeed = (float)LuaScriptMgr.GetNumber(L, 2);
        TempUtil.MoveToPointUnit(unitObject, moveSpeed);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsParachuting(IntPtr L)
    {
        // Four one-argument overloads. Each successful branch pushes the boolean from TempUtil and
        // returns 1.
        int count = LuaDLL.lua_gettop(L);

        // The checks run in order SlugObject, MonsterObject, MSGameObject, HeroObject, and the
        // first that passes is used.
        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(SlugObject)))
        {
            SlugObject arg0 = (SlugObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool bIsP = TempUtil.IsParachuting(arg0);
            LuaScriptMgr.Push(L, bIsP);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject)))
        {
            MonsterObject arg0 = (MonsterObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool bIsP = TempUtil.IsParachuting(arg0);
            LuaScriptMgr.Push(L, bIsP);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject)))
        {
            MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool bIsP = TempUtil.IsParachuting(arg0);
            LuaScriptMgr.Push(L, bIsP);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroObject)))
        {
            HeroObject arg0 = (HeroObject)LuaScriptMgr.GetLuaObject(L, 1);
            bool bIsP = TempUtil.IsParachuting(arg0);
            LuaScriptMgr.Push(L, bIsP);
            return 1;
        }
        else
        {
            // On a type mismatch the caller gets a Lua error, never a false result.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.IsParachuting");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsReachTargetPosition(IntPtr L)
    {
        // MSUnitObject is tested before MSGameObject, so a value accepted by both goes to the unit
        // overload.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(float)))
        {
            MSUnitObject unitObject = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 1);
            // The radius is the second argument, narrowed to float.
            float radius = (float)LuaDLL.lua_tonumber(L, 2);
            bool isReach = TempUtil.IsReachTargetPosition(unitObject, radius);
            LuaScriptMgr.Push(L, isReach);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject), typeof(float)))
        {
            MSGameObject slugObj = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            float radius = (float)LuaDLL.lua_tonumber(L, 2);
            bool isReach = TempUtil.IsReachTargetPosition(slugObj, radius);
            LuaScriptMgr.Push(L, isReach);
            return 1;
        }
        else
        {
            // Raised when the count is not 2 or the first value fits neither type.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.IsReachTargetPosition");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Stop(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // As in IsReachTargetPosition, the unit type is tried before MSGameObject.
        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject)))
        {
            MSUnitObject unitObject = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 1);
            TempUtil.Stop(unitObject);
            return 0;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject)))
        {
            MSGameObject slugObj = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            TempUtil.Stop(slugObj);
            return 0;
        }
        else
        {
            // Raised for any count other than 1, or an argument of neither type.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.Stop");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsOnGroundCollision(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Argument 1 must convert to a Vector3 through GetVector3, and argument 2 is the radius
        // narrowed to float.
        UnityEngine.Vector3 currectPosition = LuaScriptMgr.GetVector3(L, 1);
        float radius = (float)LuaScriptMgr.GetNumber(L, 2);
        bool isOn = TempUtil.IsOnGroundCollision(currectPosition, radius);
        LuaScriptMgr.Push(L, isOn);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsUpResistCollision(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Takes the same inputs as IsOnGroundCollision and forwards them to the upward check,
        // returning its boolean.
        UnityEngine.Vector3 currectPosition = LuaScriptMgr.GetVector3(L, 1);
        float radius = (float)LuaScriptMgr.GetNumber(L, 2);
        bool isUp = TempUtil.IsUpResistCollision(currectPosition, radius);
        LuaScriptMgr.Push(L, isUp);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetRenderQueue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The queue number is truncated to int, so 3000.5 becomes 3000.
        int queueNumber = (int)LuaScriptMgr.GetNumber(L, 2);
        TempUtil.SetRenderQueue(obj, queueNumber);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindHero(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments and pushes the hero object that TempUtil returns.
        MSGameObject o = TempUtil.FindHero();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindHeroById(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The id is truncated to int before the lookup, so 7.9 searches for 7.
        int num = (int)LuaScriptMgr.GetNumber(L, 1);
        MSGameObject o = TempUtil.FindHeroById(num);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindActiveSlug(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments and returns one object.
        MSGameObject o = TempUtil.FindActiveSlug();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateUIStoryTellingDialogue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Pushes the dialogue object created by TempUtil so the script can keep working with it.
        UIStoryTellingDialogue o = TempUtil.CreateUIStoryTellingDialogue();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetGameStatus(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The status is truncated to int, so both 2.0 and 2.9 set status 2.
        int num = (int)LuaScriptMgr.GetNumber(L, 1);
        TempUtil.SetGameStatus(num);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetModelDirection(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSGameObject gameObject = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        // Argument 2 is a direction name string; TempUtil.SetModelDirection decides which values
        // it accepts.
        string dirName = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetModelDirection(gameObject, dirName);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateModelDirection(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSGameObject gameObject = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        // Uses the same argument layout as SetModelDirection, but forwards to
        // UpdateModelDirection.
        string dirName = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.UpdateModelDirection(gameObject, dirName);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ApplyUpdateUpComponentByAttackType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The single argument is read as MSEnemyData through GetUnityObject.
        MSEnemyData gameObject = (MSEnemyData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSEnemyData));
        TempUtil.ApplyUpdateUpComponentByAttackType(gameObject);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadUpperSkeletonAnimation(IntPtr L)
    {
        // Takes three arguments: slug data, then two strings passed in order as jsonName and
        // midName. The boolean result from TempUtil is pushed back.
        LuaScriptMgr.CheckArgsCount(L, 3);
        MSSlugData slugData = (MSSlugData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSSlugData));
        string jsonName = LuaScriptMgr.GetLuaString(L, 2);
        string midName = LuaScriptMgr.GetLuaString(L, 3);
        bool result = TempUtil.LoadUpperSkeletonAnimation(slugData, jsonName, midName);
        LuaScriptMgr.Push(L, result);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetUpperAnimPos(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSlugObject slugObj = (MSSlugObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSSlugObject));
        // The slug comes through GetUnityObject, while MSSlugInfo is fetched with GetNetObject,
        // the getter this file uses for the Info data types.
        MSSlugInfo slugInfo = (MSSlugInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSSlugInfo));
        TempUtil.SetUpperAnimPos(slugObj, slugInfo);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetObjectTag(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        // The tag string is passed through unchanged.
        string tag = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetObjectTag(obj, tag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetupLift(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSGameObject gameObj = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        MSLiftData liftData = (MSLiftData)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSLiftData));
        // Pushes the boolean that TempUtil.SetupLift returns, so Lua gets exactly one value.
        bool result = TempUtil.SetupLift(gameObj, liftData);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitTrigger(IntPtr L)
    {
        // Takes exactly ten positional arguments: object, id, trigger type, log string, action
        // type, visibility, x, y, z and flag. Adding or removing one shifts every later index.
        LuaScriptMgr.CheckArgsCount(L, 10);
        UnityEngine.GameObject triggerObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The id and the type are both truncated to int.
        int triggerID = (int)LuaScriptMgr.GetNumber(L, 2);
        int triggerType = (int)LuaScriptMgr.GetNumber(L, 3);
        string triggerLog = LuaScriptMgr.GetLuaString(L, 4);
        int actionType = (int)LuaScriptMgr.GetNumber(L, 5);
        bool isVisible = LuaScriptMgr.GetBoolean(L, 6);
        // The three coordinates arrive as separate numbers rather than a Vector3, and each is
        // narrowed to float.
        float posX = (float)LuaScriptMgr.GetNumber(L, 7);
        float posY = (float)LuaScriptMgr.GetNumber(L, 8);
        float posZ = (float)LuaScriptMgr.GetNumber(L, 9);
        int flag = (int)LuaScriptMgr.GetNumber(L, 10);
        TriggerType type = TempUtil.InitTrigger(triggerObject, triggerID, triggerType, triggerLog, actionType, isVisible, posX, posY, posZ, flag);
        // Pushes the TriggerType value returned by TempUtil as the single result.
        LuaScriptMgr.Push(L, type);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitSpanwer(IntPtr L)
    {
        // Takes sixteen positional arguments. Positions 7 and 8 form a two-coordinate pair,
        // positions 11 to 13 are a separate three-coordinate set, and positions 14 to 16 are
        // integers.
        LuaScriptMgr.CheckArgsCount(L, 16);
        UnityEngine.GameObject triggerObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        int triggerID = (int)LuaScriptMgr.GetNumber(L, 2);
        int triggerType = (int)LuaScriptMgr.GetNumber(L, 3);
        string triggerLog = LuaScriptMgr.GetLuaString(L, 4);
        string spawnLog = LuaScriptMgr.GetLuaString(L, 5);
        string triggerFlag = LuaScriptMgr.GetLuaString(L, 6);
        float posX = (float)LuaScriptMgr.GetNumber(L, 7);
        float posY = (float)LuaScriptMgr.GetNumber(L, 8);
        // Position 9 is a string and position 10 a boolean, sitting between the two coordinate
        // groups.
        string boxName = LuaScriptMgr.GetLuaString(L, 9);
        bool isVisible = LuaScriptMgr.GetBoolean(L, 10);
        float posX_e = (float)LuaScriptMgr.GetNumber(L, 11);
        float posY_e = (float)LuaScriptMgr.GetNumber(L, 12);
        float posZ_e = (float)LuaScriptMgr.GetNumber(L, 13);
        int type_override = (int)LuaScriptMgr.GetNumber(L, 14);
        int attackType = (int)LuaScriptMgr.GetNumber(L, 15);
        int appearType = (int)LuaScriptMgr.GetNumber(L, 16);
        // Returns nothing to Lua. The arguments go to TempUtil in the same order they were read
        // from the stack.
        TempUtil.InitSpanwer(triggerObject, triggerID, triggerType, triggerLog, spawnLog, triggerFlag, posX, posY, boxName, isVisible, posX_e, posY_e, posZ_e, type_override, attackType, appearType);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitSpanwerCar(IntPtr L)
    {
        // Takes eleven arguments. Compared with InitSpanwer, there is no trigger type, only one
        // coordinate at position 6, and no box name, attack type or appear type.
        LuaScriptMgr.CheckArgsCount(L, 11);
        UnityEngine.GameObject triggerObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        int triggerID = (int)LuaScriptMgr.GetNumber(L, 2);
        string triggerLog = LuaScriptMgr.GetLuaString(L, 3);
        string spawnLog = LuaScriptMgr.GetLuaString(L, 4);
        string triggerFlag = LuaScriptMgr.GetLuaString(L, 5);
        float posX = (float)LuaScriptMgr.GetNumber(L, 6);
        bool isVisible = LuaScriptMgr.GetBoolean(L, 7);
        float posX_e = (float)LuaScriptMgr.GetNumber(L, 8);
        float posY_e = (float)LuaScriptMgr.GetNumber(L, 9);
        float posZ_e = (float)LuaScriptMgr.GetNumber(L, 10);
        // The last argument is truncated to int.
        int type_override = (int)LuaScriptMgr.GetNumber(L, 11);
        TempUtil.InitSpanwerCar(triggerObject, triggerID, triggerLog, spawnLog, triggerFlag, posX, isVisible, posX_e, posY_e, posZ_e, type_override);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEnmeyAttackType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Argument 1 is an MSEnemyInfo fetched with GetNetObject, and argument 2 is a string
        // handed to TempUtil unchanged; TempUtil decides what the string means.
        MSEnemyInfo enemyInfo = (MSEnemyInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSEnemyInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetEnmeyAttackType(enemyInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEnmeyZombiesAppearType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Same layout as SetEnmeyAttackType: an enemy info and a string.
        MSEnemyInfo enemyInfo = (MSEnemyInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSEnemyInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetEnmeyZombiesAppearType(enemyInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEnmeyAIType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Same layout again, forwarding to SetEnmeyAIType.
        MSEnemyInfo enemyInfo = (MSEnemyInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSEnemyInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetEnmeyAIType(enemyInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetNPCAIType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The NPC version reads MSNPCInfo in place of MSEnemyInfo, with the same string second
        // argument.
        MSNPCInfo npcInfo = (MSNPCInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSNPCInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetNPCAIType(npcInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetEnmeyStartDir(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // An enemy info and a direction string.
        MSEnemyInfo enemyInfo = (MSEnemyInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSEnemyInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetEnmeyStartDir(enemyInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetNPCStartDir(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // An NPC info and a direction string.
        MSNPCInfo npcInfo = (MSNPCInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSNPCInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetNPCStartDir(npcInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetNPCFreeType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // An NPC info and a string, forwarded to SetNPCFreeType.
        MSNPCInfo npcInfo = (MSNPCInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSNPCInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetNPCFreeType(npcInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetItemTriggerType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Argument 1 is an MSItemInfo read through GetNetObject, and argument 2 is a string.
        MSItemInfo itemInfo = (MSItemInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSItemInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetItemTriggerType(itemInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetItemValidObject(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Uses the same item-info and string layout as SetItemTriggerType.
        MSItemInfo itemInfo = (MSItemInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSItemInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetItemValidObject(itemInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMonsterDir(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // ResMonster is read through GetNetObject in the same way as the Info types.
        ResMonster mobData = (ResMonster)LuaScriptMgr.GetNetObject(L, 1, typeof(ResMonster));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetMonsterDir(mobData, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLiftIn(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Argument 1 is an MSLiftInfo, and argument 2 is a string passed unchanged.
        MSLiftInfo liftInfo = (MSLiftInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSLiftInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetLiftIn(liftInfo, str);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLiftOut(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Uses the same layout as SetLiftIn, but forwards to SetLiftOut.
        MSLiftInfo liftInfo = (MSLiftInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MSLiftInfo));
        string str = LuaScriptMgr.GetLuaString(L, 2);
        TempUtil.SetLiftOut(liftInfo, str);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitMapManager(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject managerObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Argument 2 is the boolean, and argument 3 is the mask value truncated to int.
        bool showPrimaryColliders = LuaScriptMgr.GetBoolean(L, 2);
        int groundLayerMask = (int)LuaScriptMgr.GetNumber(L, 3);
        TempUtil.InitMapManager(managerObj, showPrimaryColliders, groundLayerMask);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddMapManagerBg(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 7);
        UnityEngine.GameObject managerObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The layer is truncated to int, and argument 3 must be a Transform.
        int layer = (int)LuaScriptMgr.GetNumber(L, 2);
        UnityEngine.Transform parent = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        // Four floats follow in order: uvX, uvY, veloc and fBackSpeedScale, at positions 4 to 7.
        float uvX = (float)LuaScriptMgr.GetNumber(L, 4);
        float uvY = (float)LuaScriptMgr.GetNumber(L, 5);
        float veloc = (float)LuaScriptMgr.GetNumber(L, 6);
        float fBackSpeedScale = (float)LuaScriptMgr.GetNumber(L, 7);
        TempUtil.AddMapManagerBg(managerObj, layer, parent, uvX, uvY, veloc, fBackSpeedScale);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddCloundManager(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject managerObj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Argument 2 must be a Lua table and is passed on as a LuaTable.
        LuaTable table = LuaScriptMgr.GetLuaTable(L, 2);
        TempUtil.AddCloundManager(managerObj, table);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMissionClearTargets(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // Argument 1 is fetched as the IMissionClearTarget interface type, argument 2 is a name
        // string, and argument 3 is a count truncated to int.
        IMissionClearTarget heroObject = (IMissionClearTarget)LuaScriptMgr.GetNetObject(L, 1, typeof(IMissionClearTarget));
        string objectName = LuaScriptMgr.GetLuaString(L, 2);
        int iNum = (int)LuaScriptMgr.GetNumber(L, 3);
        TempUtil.SetMissionClearTargets(heroObject, objectName, iNum);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DoForceAction(IntPtr L)
    {
        // Four overloads, each taking an object and an integer action code, chosen by the first
        // type check that passes.
        int count = LuaDLL.lua_gettop(L);

        // The checks run in order SlugObject, MonsterObject, MSGameObject, HeroObject, so the
        // earliest matching type wins.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SlugObject), typeof(int)))
        {
            SlugObject arg0 = (SlugObject)LuaScriptMgr.GetLuaObject(L, 1);
            // lua_tonumber yields a double that the cast truncates, so 3.8 becomes action 3.
            int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
            TempUtil.DoForceAction(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MonsterObject), typeof(int)))
        {
            MonsterObject arg0 = (MonsterObject)LuaScriptMgr.GetLuaObject(L, 1);
            int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
            TempUtil.DoForceAction(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject), typeof(int)))
        {
            MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
            TempUtil.DoForceAction(arg0, arg1);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroObject), typeof(int)))
        {
            HeroObject arg0 = (HeroObject)LuaScriptMgr.GetLuaObject(L, 1);
            int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
            TempUtil.DoForceAction(arg0, arg1);
            return 0;
        }
        else
        {
            // Raised for any count other than 2, or when no branch's type check passes.
            LuaDLL.luaL_error(L, "invalid arguments to method: TempUtil.DoForceAction");
            return 0;
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMissionData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // GetMissionData returns a float, which is pushed as a Lua number.
        float num = TempUtil.GetMissionData();
        LuaScriptMgr.Push(L, num);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSlugData(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSlugData slugData = (MSSlugData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSSlugData));
        // Argument 1 is MSSlugData read as a Unity object, and argument 2 is truncated to int.
        int iNum = (int)LuaScriptMgr.GetNumber(L, 2);
        TempUtil.SetSlugData(slugData, iNum);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetTimeController(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // Argument 1 is an MSGameObject. The level and the distance are both truncated, so a
        // distance of 12.5 arrives as 12.
        MSGameObject controller = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        int level = (int)LuaScriptMgr.GetNumber(L, 2);
        int distance = (int)LuaScriptMgr.GetNumber(L, 3);
        TempUtil.SetTimeController(controller, level, distance);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMSObjectModelList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSGameObject controller = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        // An MSGameObject and a boolean are forwarded, and nothing is returned.
        bool flag = LuaScriptMgr.GetBoolean(L, 2);
        TempUtil.SetMSObjectModelList(controller, flag);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartCamController(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // A zero-argument action with no result.
        TempUtil.StartCamController();
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PreloadSound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The sound name is the only argument and is passed through unchanged.
        string name = LuaScriptMgr.GetLuaString(L, 1);
        TempUtil.PreloadSound(name);
        return 0;
    }
}
