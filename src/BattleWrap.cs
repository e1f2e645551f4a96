/*
 * Exposes the game's Battle class to Lua scripts through the LuaInterface binding layer. Register
 * builds a table of method entries and a table of property entries and hands both to
 * LuaScriptMgr.RegisterLib under the global name "Battle". From then on, each Lua call lands in
 * one of the static callbacks below. A method callback reads the receiver from stack slot 1 and
 * its arguments from the slots after it, converts them to C# types, calls the Battle member of the
 * same name and pushes any result, returning how many values it pushed. Property getters take the
 * object from slot 1, setters take the new value from slot 3, and both raise a Lua error when slot
 * 1 does not resolve to a Battle.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no per-call state. Every instance callback finds its target Battle on the Lua stack, so
/// the same static functions serve any number of Battle objects that scripts hold.
/// </summary>
public class BattleWrap
{
    /// <summary>
    /// Cached once when the class is first initialised and returned by GetClassType, so Lua can get
    /// the System.Type of Battle without needing an instance.
    /// </summary>
    static System.Type classType = typeof(Battle);
    /// <summary>
    /// Takes the raw lua_State handle that every callback below also receives. It must run before
    /// scripts look up Battle members, because the names only resolve once this registration has
    /// happened.
    /// </summary>
    public static void Register(System.IntPtr L)
    {
        // Each entry pairs the name Lua scripts use with the callback that handles it. Every name
        // matches the Battle member its callback forwards to, except "New", which maps to
        // _CreateBattle, and "GetClassType", which returns the cached Type. To expose a new Battle
        // method, add both a callback and an entry here.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Exit", Exit),
            new LuaMethod("StopTimer", StopTimer),
            new LuaMethod("Clear", Clear),
            new LuaMethod("ClearJsonContainers", ClearJsonContainers),
            new LuaMethod("Start", Start),
            new LuaMethod("Reinit", Reinit),
            new LuaMethod("GetEnemyTargets", GetEnemyTargets),
            new LuaMethod("GetAOETargets", GetAOETargets),
            new LuaMethod("GetRangeTargets", GetRangeTargets),
            new LuaMethod("HandleSkill", HandleSkill),
            new LuaMethod("HandleSkillAction", HandleSkillAction),
            new LuaMethod("GetSyncBattle", GetSyncBattle),
            new LuaMethod("SyncBattle", SyncBattle),
            new LuaMethod("SyncBattleGuild", SyncBattleGuild),
            new LuaMethod("CreateGetAward", CreateGetAward),
            new LuaMethod("SyncRob", SyncRob),
            new LuaMethod("SyncHurt", SyncHurt),
            new LuaMethod("GetSyncBattleGuild", GetSyncBattleGuild),
            new LuaMethod("SyncDropGuild", SyncDropGuild),
            new LuaMethod("SyncHurtGuild", SyncHurtGuild),
            new LuaMethod("OnRespSyncBattle", OnRespSyncBattle),
            new LuaMethod("OnRespSyncBattleGuild", OnRespSyncBattleGuild),
            new LuaMethod("UpdateSyncInfo", UpdateSyncInfo),
            new LuaMethod("OnRespFinishBattle", OnRespFinishBattle),
            new LuaMethod("CheckAliveAiObjects", CheckAliveAiObjects),
            new LuaMethod("CheckRemainHeros", CheckRemainHeros),
            new LuaMethod("CreateArmy", CreateArmy),
            new LuaMethod("SetGotAwardTotal", SetGotAwardTotal),
            new LuaMethod("OnGotAward", OnGotAward),
            new LuaMethod("GetDroppedAwards", GetDroppedAwards),
            new LuaMethod("OnDamage", OnDamage),
            new LuaMethod("OnDie", OnDie),
            new LuaMethod("UpdateOnDieData", UpdateOnDieData),
            new LuaMethod("CorrectAwards", CorrectAwards),
            new LuaMethod("IsWon", IsWon),
            new LuaMethod("FinishBattle", FinishBattle),
            new LuaMethod("RequestFinishBattle", RequestFinishBattle),
            new LuaMethod("GetUnit", GetUnit),
            new LuaMethod("AddUnit", AddUnit),
            new LuaMethod("RemoveUnit", RemoveUnit),
            new LuaMethod("Die", Die),
            new LuaMethod("KilledAllEnemies", KilledAllEnemies),
            new LuaMethod("Suicide", Suicide),
            new LuaMethod("Revive", Revive),
            new LuaMethod("GetCorpse", GetCorpse),
            new LuaMethod("GetUnits", GetUnits),
            new LuaMethod("RemoveGlobalBoss", RemoveGlobalBoss),
            new LuaMethod("SkillFuncHP", SkillFuncHP),
            new LuaMethod("SkillFuncAddBuff", SkillFuncAddBuff),
            new LuaMethod("SkillFuncRemoveBuff", SkillFuncRemoveBuff),
            new LuaMethod("SkillFuncBeatBack", SkillFuncBeatBack),
            new LuaMethod("SkillFuncHate", SkillFuncHate),
            new LuaMethod("SkillFuncAddScore", SkillFuncAddScore),
            new LuaMethod("SkillFuncAddBombNum", SkillFuncAddBombNum),
            new LuaMethod("SkillFuncSummon", SkillFuncSummon),
            new LuaMethod("SkillFuncSuicide", SkillFuncSuicide),
            new LuaMethod("SkillFuncTriggerSkill", SkillFuncTriggerSkill),
            new LuaMethod("SkillFuncJump", SkillFuncJump),
            new LuaMethod("MaybeAIBeAttacked", MaybeAIBeAttacked),
            new LuaMethod("IsBusy", IsBusy),
            new LuaMethod("LoadReplayJson", LoadReplayJson),
            new LuaMethod("GetBattleElapsedTime", GetBattleElapsedTime),
            new LuaMethod("GetAIAssistantSpawner", GetAIAssistantSpawner),
            new LuaMethod("GetAISpawner", GetAISpawner),
            new LuaMethod("GetRemainMonsterCount", GetRemainMonsterCount),
            new LuaMethod("AddAIAssistantSpawnerUnit", AddAIAssistantSpawnerUnit),
            new LuaMethod("AddAISpawnerUnit", AddAISpawnerUnit),
            new LuaMethod("StartSpawn", StartSpawn),
            new LuaMethod("GetEnemyFaction", GetEnemyFaction),
            new LuaMethod("CanRefreshMonster", CanRefreshMonster),
            new LuaMethod("RefreshAssistantUnits", RefreshAssistantUnits),
            new LuaMethod("RefreshUnits", RefreshUnits),
            new LuaMethod("RefreshItem", RefreshItem),
            new LuaMethod("HasAliveMonster", HasAliveMonster),
            new LuaMethod("HasAnyMonster", HasAnyMonster),
            new LuaMethod("IsWaveClear", IsWaveClear),
            new LuaMethod("IsFinished", IsFinished),
            new LuaMethod("CheckOutSideViewEnemyBySide", CheckOutSideViewEnemyBySide),
            new LuaMethod("ReSetTeamStatus", ReSetTeamStatus),
            new LuaMethod("ReleaseNPC", ReleaseNPC),
            new LuaMethod("GetCurSpawner", GetCurSpawner),
            new LuaMethod("GetCurSpawnerMonsters", GetCurSpawnerMonsters),
			new LuaMethod("Pause", Pause),
            new LuaMethod("Resume", Resume),
			new LuaMethod("New", _CreateBattle),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property entry pairs a getter with a setter. A null setter makes the property
		// read-only from Lua, as for CurController, Instance, ReadySlugs, LimitRefreshUnitIDs and
		// IsRunning. A Lua assignment to one of those has no setter to reach.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("aiNoSpawners", get_aiNoSpawners, set_aiNoSpawners),
			new LuaField("CurSlug", get_CurSlug, set_CurSlug),
			new LuaField("CurController", get_CurController, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("MainHero", get_MainHero, set_MainHero),
			new LuaField("ReadySlugs", get_ReadySlugs, null),
			new LuaField("BehaviorEnemySpawner", get_BehaviorEnemySpawner, set_BehaviorEnemySpawner),
			new LuaField("ReadyBattleState", get_ReadyBattleState, set_ReadyBattleState),
			new LuaField("SectorID", get_SectorID, set_SectorID),
			new LuaField("LimitRefreshUnitIDs", get_LimitRefreshUnitIDs, null),
			new LuaField("Slugs", get_Slugs, set_Slugs),
			new LuaField("IsRunning", get_IsRunning, null),
		};

		// Registers both tables for the Battle type under the Lua name "Battle" and passes
		// System.Object as the base type.
		LuaScriptMgr.RegisterLib(L, "Battle", typeof(Battle), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs Battle.New() in Lua. The MonoPInvokeCallback attribute marks the static method so
	/// native Lua can call back into it through a function pointer, which ahead-of-time Mono
	/// platforms require. Every callback in the class carries the same attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattle(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which at entry is the argument
		// count. Battle.New() called with a dot gives 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form builds an object. Battle:New() with a colon passes the class
		// table as an argument, so the count is 1 and the call takes the error branch.
		if (count == 0)
		{
			Battle obj = new Battle();
			// Pushes the freshly built Battle as the single result. The return value 1 tells Lua
			// how many results to take from the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message. The return 0 that follows
			// reports no results.
			LuaDLL.luaL_error(L, "invalid arguments to method: Battle.New");
			return 0;
		}
	}

	/// <summary>
	/// Reads nothing from the stack, so it behaves the same whether it is called as
	/// Battle.GetClassType() or with a colon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for aiNoSpawners, a dictionary from int keys to MSUnitObject values. A script's
	/// battle.aiNoSpawners puts the object in slot 1. The null check and the two error messages
	/// here repeat in every instance getter and setter below, with only the member name changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aiNoSpawners(IntPtr L)
	{
		// GetLuaObject turns slot 1 into the C# object it stands for. A null result passes through
		// the cast and is handled next. A non-null object of another C# type makes the cast throw
		// InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			// The Lua type of slot 1 chooses between the two messages.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 that is not a Battle means the script asked for a member that
			// table does not have. Anything else, typically nil, means indexing an object that is
			// not there.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aiNoSpawners");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aiNoSpawners on a nil value");
			}
		}

		// Collection and other reference-type values go through the general PushObject. Fields
		// with their own Push overload, such as CurSlug or SectorID, use Push instead.
		LuaScriptMgr.PushObject(L, obj.aiNoSpawners);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurSlug(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurSlug on a nil value");
			}
		}

		// Push is chosen by the static type of CurSlug, so changing that field's type changes
		// which overload runs.
		LuaScriptMgr.Push(L, obj.CurSlug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurController(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurController");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurController on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurController);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static and does not depend on slot 1, so there is no null check, and
		// Battle.Instance works on the class table itself.
		LuaScriptMgr.PushObject(L, Battle.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainHero on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MainHero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadySlugs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReadySlugs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReadySlugs on a nil value");
			}
		}

		// Only the getter is registered for ReadySlugs, so Lua can read this value but cannot
		// assign a new one.
		LuaScriptMgr.PushObject(L, obj.ReadySlugs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BehaviorEnemySpawner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorEnemySpawner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorEnemySpawner on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BehaviorEnemySpawner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadyBattleState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReadyBattleState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReadyBattleState on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ReadyBattleState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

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

		// SectorID leaves as an int and reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.SectorID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LimitRefreshUnitIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LimitRefreshUnitIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LimitRefreshUnitIDs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.LimitRefreshUnitIDs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Slugs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Slugs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Slugs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Slugs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRunning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRunning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRunning on a nil value");
			}
		}

		// IsRunning goes through the bool overload of Push, so scripts can test the result
		// directly in a condition.
		LuaScriptMgr.Push(L, obj.IsRunning);
		return 1;
	}

	/// <summary>
	/// Setter for aiNoSpawners. A Lua assignment arrives as object, key and value, so the object is
	/// in slot 1 and the new value is in slot 3. Slot 2 is never read here, and returning 0 pushes
	/// nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aiNoSpawners(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aiNoSpawners");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aiNoSpawners on a nil value");
			}
		}

		// Replaces the whole dictionary reference held by the Battle. Entries in the previous
		// dictionary are not carried over into the new one.
		obj.aiNoSpawners = (System.Collections.Generic.Dictionary<int, MSUnitObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, MSUnitObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurSlug(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurSlug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurSlug on a nil value");
			}
		}

		// Unity object types such as SlugObject, HeroObject and GameObject are read with
		// GetUnityObject, while plain .NET types use GetNetObject. New setters should follow the
		// same split by field type.
		obj.CurSlug = (SlugObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(SlugObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MainHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MainHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainHero on a nil value");
			}
		}

		// Replaces only this Battle's MainHero field. The value read back through the MainHero
		// getter changes accordingly.
		obj.MainHero = (HeroObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(HeroObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BehaviorEnemySpawner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorEnemySpawner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorEnemySpawner on a nil value");
			}
		}

		// The assigned value must be a UnityEngine.GameObject, fetched from slot 3 with that type.
		obj.BehaviorEnemySpawner = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReadyBattleState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReadyBattleState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReadyBattleState on a nil value");
			}
		}

		// The object from slot 3 is cast straight to BattleState. If BattleState is a value type,
		// this cast unboxes, and a null from slot 3 throws NullReferenceException.
		obj.ReadyBattleState = (BattleState)LuaScriptMgr.GetNetObject(L, 3, typeof(BattleState));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SectorID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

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

		// Lua numbers arrive as double and the cast truncates toward zero, so assigning 12.9
		// stores 12 and assigning -3.7 stores -3. A value outside the int range gives an
		// unspecified result under unchecked C# conversion.
		obj.SectorID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Slugs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Battle obj = (Battle)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Slugs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Slugs on a nil value");
			}
		}

		// Replaces the Slugs list reference as a whole. The Slugs getter then returns the list
		// assigned here.
		obj.Slugs = (System.Collections.Generic.List<MSUnitObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<MSUnitObject>));
		return 0;
	}

	/// <summary>
	/// Forwards battle:Exit(). StopTimer, Clear, ClearJsonContainers, Start, SyncBattle,
	/// SyncBattleGuild, RequestFinishBattle, KilledAllEnemies, StartSpawn, ReSetTeamStatus, Pause
	/// and Resume share this exact shape: a count of 1 for the receiver alone, self from slot 1,
	/// the call, and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		// The count includes self, so battle:Exit() passes with 1. battle.Exit() with a dot leaves
		// 0 values on the stack and is rejected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the receiver from slot 1. The "Battle" string gives the
		// expected type name used when slot 1 cannot serve as one.
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.Exit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTimer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.StopTimer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearJsonContainers(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.ClearJsonContainers();
		return 0;
	}

	/// <summary>
	/// Start passes nothing from Lua. Whatever Battle.Start relies on has to be set on the object
	/// by other calls or properties beforehand.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.Start();
		return 0;
	}

	/// <summary>
	/// Forwards Reinit with one configuration dictionary, so two slots counting the receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reinit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// The argument is fetched as a C# Dictionary<string, object> by type. This callback does
		// not build it from Lua values itself.
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		bool o = obj.Reinit(arg0);
		// The bool result of Reinit becomes the single Lua return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnemyTargets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// GetUnityObject reads slot 2 as the MSUnitObject whose targets are wanted.
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		System.Collections.Generic.List<MSUnitObject> o = obj.GetEnemyTargets(arg0);
		// The List<MSUnitObject> goes back as one value. Scripts get a single list object, not
		// several results.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Battle.GetAOETargets has two overloads, so the raw stack count picks one instead of
	/// CheckArgsCount. Counting self, 4 values select the SkillAction form and 5 values select the
	/// TargetType form with an extra int array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAOETargets(IntPtr L)
	{
		// For battle:GetAOETargets(u, action, pos), the stack holds battle, u, action and pos,
		// which gives a count of 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
			MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
			// In the four-value form, slot 3 must be a SkillAction, and the position in slot 4 is
			// read as a Vector3.
			SkillAction arg1 = (SkillAction)LuaScriptMgr.GetNetObject(L, 3, typeof(SkillAction));
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
			System.Collections.Generic.List<MSUnitObject> o = obj.GetAOETargets(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			// In the five-value form, slot 3 is read as TargetType instead. A caller who passes a
			// SkillAction together with an array lands here and does not reach the SkillAction
			// overload.
			Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
			MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
			TargetType arg1 = (TargetType)LuaScriptMgr.GetNetObject(L, 3, typeof(TargetType));
			UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
			// Slot 5 is converted into an int array, one element per Lua entry.
			int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
			System.Collections.Generic.List<MSUnitObject> o = obj.GetAOETargets(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count, including a call made without the receiver, ends with this Lua
			// error and pushes nothing.
			LuaDLL.luaL_error(L, "invalid arguments to method: Battle.GetAOETargets");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRangeTargets(IntPtr L)
	{
		// GetRangeTargets has a single overload, so a plain count check of five is enough. Unlike
		// GetAOETargets, it takes a candidate List<MSUnitObject> in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		System.Collections.Generic.List<MSUnitObject> arg1 = (System.Collections.Generic.List<MSUnitObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<MSUnitObject>));
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		int[] arg3 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
		System.Collections.Generic.List<MSUnitObject> o = obj.GetRangeTargets(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleSkill(IntPtr L)
	{
		// HandleSkill takes ten arguments, so the count is eleven. The slot numbers below are
		// fixed, so inserting a parameter into Battle.HandleSkill means renumbering every later
		// read and raising this count.
		LuaScriptMgr.CheckArgsCount(L, 11);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		Skill arg2 = (Skill)LuaScriptMgr.GetNetObject(L, 4, typeof(Skill));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		// Slot 6 is read as a Quaternion, placed between the two Vector3 positions in slots 5 and
		// 7.
		UnityEngine.Quaternion arg4 = LuaScriptMgr.GetQuaternion(L, 6);
		UnityEngine.Vector3 arg5 = LuaScriptMgr.GetVector3(L, 7);
		// Slots 8 and 9 are read as Lua booleans, in the same order as the two bool parameters of
		// Battle.HandleSkill.
		bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		// The last two numbers narrow from double to float. For example, 0.1 becomes the nearest
		// float, 0.100000001490116, and very large or very precise values lose more.
		float arg8 = (float)LuaScriptMgr.GetNumber(L, 10);
		float arg9 = (float)LuaScriptMgr.GetNumber(L, 11);
		Err o = obj.HandleSkill(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		// The Err value from Battle.HandleSkill is the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleSkillAction(IntPtr L)
	{
		// HandleSkillAction runs one SkillAction instead of a whole Skill. It reads two units from
		// slots 2 and 3, the action from slot 4 and a Vector3 from slot 5, and returns an Err.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.HandleSkillAction(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSyncBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// The dictionary built by Battle.GetSyncBattle goes back as one object. SyncRob, SyncHurt,
		// GetSyncBattleGuild, SyncDropGuild and SyncHurtGuild follow this same shape: receiver
		// only, one dictionary result.
		System.Collections.Generic.Dictionary<string, object> o = obj.GetSyncBattle();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// SyncBattle gives nothing back to Lua, unlike GetSyncBattle above. Only its effects on
		// the Battle remain.
		obj.SyncBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncBattleGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.SyncBattleGuild();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateGetAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// GetLuaString converts slots 2 and 3 to C# strings, in the order Battle.CreateGetAward
		// expects them.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The award dictionary is returned as one object.
		System.Collections.Generic.Dictionary<string, object> o = obj.CreateGetAward(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncRob(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> o = obj.SyncRob();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncHurt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> o = obj.SyncHurt();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSyncBattleGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> o = obj.GetSyncBattleGuild();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncDropGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> o = obj.SyncDropGuild();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncHurtGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> o = obj.SyncHurtGuild();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRespSyncBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		// Slot 3 is read through GetVarObject with no target type, so any Lua value is passed on
		// as a plain object. OnRespSyncBattleGuild and OnRespFinishBattle read their second
		// argument the same way.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnRespSyncBattle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRespSyncBattleGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnRespSyncBattleGuild(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSyncInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// UpdateSyncInfo takes only the dictionary, so its count is 2. It has no untyped second
		// argument like the OnResp callbacks around it.
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		obj.UpdateSyncInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRespFinishBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.OnRespFinishBattle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckAliveAiObjects(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is narrowed to uint, dropping any fraction, so 7.8 becomes 7. A negative value
		// has no uint counterpart and gives an unspecified result under unchecked C# conversion.
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// The bool from CheckAliveAiObjects is the only result. CheckRemainHeros below returns a
		// bool too but takes no arguments.
		bool o = obj.CheckAliveAiObjects(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckRemainHeros(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		bool o = obj.CheckRemainHeros();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateArmy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetVector2 reads slot 3 as a two-component vector. The int arguments on either side, in
		// slots 2 and 4, are truncated from Lua numbers.
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// CreateArmy's bool result is pushed as the single return value.
		bool o = obj.CreateArmy(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGotAwardTotal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// SetGotAwardTotal takes a string key in slot 2 and an int in slot 3, and it returns
		// nothing.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetGotAwardTotal(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGotAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		// OnGotAward reads its four arguments in the order int, int, string, float. Only the last
		// is narrowed to float.
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.OnGotAward(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDroppedAwards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// GetDroppedAwards has the same two-string input as CreateGetAward, but it returns a
		// Dictionary<int, int> instead of a string-keyed one.
		System.Collections.Generic.Dictionary<int, int> o = obj.GetDroppedAwards(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDamage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// The Damage object is fetched from slot 2 as a .NET object and handed to Battle.OnDamage.
		// Nothing is pushed back.
		Damage arg0 = (Damage)LuaScriptMgr.GetNetObject(L, 2, typeof(Damage));
		obj.OnDamage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDie(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// OnDie takes the unit as a Unity object read from slot 2.
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.OnDie(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateOnDieData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// UpdateOnDieData takes an MSUnitInfo fetched with GetNetObject, not the MSUnitObject that
		// OnDie receives.
		MSUnitInfo arg0 = (MSUnitInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MSUnitInfo));
		obj.UpdateOnDieData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CorrectAwards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// CorrectAwards gets a single int truncated from the Lua number.
		obj.CorrectAwards(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// IsWon, IsBusy, HasAliveMonster and IsFinished share this form: receiver only, one bool
		// result.
		bool o = obj.IsWon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FinishBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// FinishBattle passes an int truncated from slot 2. RequestFinishBattle below takes no
		// argument at all.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.FinishBattle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestFinishBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.RequestFinishBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetUnit looks a unit up by an int. The result goes out through Push rather than
		// PushObject, as does GetCorpse further down.
		MSUnitObject o = obj.GetUnit(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// AddUnit, RemoveUnit, Die, Suicide and Revive all take one MSUnitObject from slot 2 and
		// push nothing.
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.AddUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.RemoveUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Die(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.Die(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int KilledAllEnemies(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.KilledAllEnemies();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Suicide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.Suicide(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Revive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		obj.Revive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCorpse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetCorpse takes an int from slot 2 and returns the MSUnitObject found for it.
		MSUnitObject o = obj.GetCorpse(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// The faction in slot 2 and the unit type in slot 3 are fetched as .NET objects and cast
		// to FactionType and UnitType before the lookup.
		FactionType arg0 = (FactionType)LuaScriptMgr.GetNetObject(L, 2, typeof(FactionType));
		UnitType arg1 = (UnitType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnitType));
		// The matching units come back as one List<MSUnitObject>.
		System.Collections.Generic.List<MSUnitObject> o = obj.GetUnits(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveGlobalBoss(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// RemoveGlobalBoss receives an int truncated from slot 2 and returns nothing.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveGlobalBoss(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncHP(IntPtr L)
	{
		// SkillFuncHP and the ten SkillFunc forwarders after it share the shape of
		// HandleSkillAction: two units, a SkillAction and a Vector3, a count of 5 and one Err
		// result. Only the Battle method they call differs.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncHP(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncAddBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncAddBuff(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncRemoveBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncRemoveBuff(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncBeatBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncBeatBack(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncHate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncHate(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncAddScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncAddScore(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncAddBombNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncAddBombNum(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncSummon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncSummon(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncSuicide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		// SkillFuncSuicide uses the SkillFunc shape and returns an Err, while the Suicide
		// forwarder above takes a single unit and returns nothing.
		Err o = obj.SkillFuncSuicide(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncTriggerSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncTriggerSkill(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillFuncJump(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		SkillAction arg2 = (SkillAction)LuaScriptMgr.GetNetObject(L, 4, typeof(SkillAction));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		Err o = obj.SkillFuncJump(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MaybeAIBeAttacked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSUnitObject));
		// MaybeAIBeAttacked takes two units, in slots 2 and 3, and pushes no result.
		obj.MaybeAIBeAttacked(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBusy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		bool o = obj.IsBusy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadReplayJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
		// LoadReplayJson takes one Dictionary<string, object> fetched by type and returns nothing.
		obj.LoadReplayJson(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBattleElapsedTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		long o = obj.GetBattleElapsedTime();
		// The elapsed time comes back from Battle as a long and is pushed through the long
		// overload of Push.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAIAssistantSpawner(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetAIAssistantSpawner takes one int, while GetAISpawner below takes two. Both push the
		// AISpawner they get through PushObject, as GetCurSpawner does further down.
		AISpawner o = obj.GetAIAssistantSpawner(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAISpawner(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		AISpawner o = obj.GetAISpawner(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemainMonsterCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// GetRemainMonsterCount takes two ints and pushes the int count that Battle returns.
		int o = obj.GetRemainMonsterCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAIAssistantSpawnerUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// AddAIAssistantSpawnerUnit takes two ints and then a unit, so the unit sits in slot 4.
		MSUnitObject arg2 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 4, typeof(MSUnitObject));
		obj.AddAIAssistantSpawnerUnit(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAISpawnerUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// AddAISpawnerUnit takes three ints before its unit, so the unit is in slot 5 and the
		// count is 5.
		MSUnitObject arg3 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 5, typeof(MSUnitObject));
		obj.AddAISpawnerUnit(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartSpawn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.StartSpawn();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnemyFaction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		FactionType arg0 = (FactionType)LuaScriptMgr.GetNetObject(L, 2, typeof(FactionType));
		FactionType o = obj.GetEnemyFaction(arg0);
		// Takes a FactionType from slot 2 and pushes the FactionType that Battle.GetEnemyFaction
		// returns.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanRefreshMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// CanRefreshMonster, HasAnyMonster and IsWaveClear share this form: two ints from slots 2
		// and 3 and one bool result.
		bool o = obj.CanRefreshMonster(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshAssistantUnits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// RefreshAssistantUnits takes an int and then a Vector3. RefreshUnits below inserts a
		// second int before the position, which moves the Vector3 to slot 4. Both push an int
		// result.
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		int o = obj.RefreshAssistantUnits(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshUnits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		int o = obj.RefreshUnits(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// RefreshItem reads slot 2 as an ItemObject through GetUnityObject and returns nothing.
		ItemObject arg0 = (ItemObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(ItemObject));
		obj.RefreshItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAliveMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		bool o = obj.HasAliveMonster();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAnyMonster(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.HasAnyMonster(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWaveClear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsWaveClear(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		bool o = obj.IsFinished();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckOutSideViewEnemyBySide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// CheckOutSideViewEnemyBySide takes a single int from slot 2 and answers with a bool.
		bool o = obj.CheckOutSideViewEnemyBySide(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReSetTeamStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.ReSetTeamStatus();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
		// ReleaseNPC takes a unit from slot 2 and pushes the bool that Battle returns.
		bool o = obj.ReleaseNPC(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurSpawner(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AISpawner o = obj.GetCurSpawner(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurSpawnerMonsters(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetCurSpawnerMonsters takes the same int as GetCurSpawner above but returns a
		// List<MSUnitObject> instead of the spawner.
		System.Collections.Generic.List<MSUnitObject> o = obj.GetCurSpawnerMonsters(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		// Pause and Resume below each take only the receiver and push nothing.
		obj.Pause();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Battle obj = (Battle)LuaScriptMgr.GetNetObjectSelf(L, 1, "Battle");
		obj.Resume();
		return 0;
	}
}
