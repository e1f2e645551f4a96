/*
 * Lets Lua scripts call static Util methods that turn C# collections into Lua tables, drive
 * skeleton animations on GameObjects, start battle modes, look up battle units, attach Lua
 * callbacks to unit, skill and wave events, and forward battle button input. Every method follows
 * one path: check how many arguments Lua passed, read each one from the Lua stack by position
 * starting at 1, convert it to the C# type the Util method takes, call that method, and push any
 * result back. The returned integer is the number of values pushed, so 1 means one result and 0
 * means none. The methods keep no state of their own. Two of them choose between Util overloads by
 * testing argument types at run time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public partial class UtilWrap
{
	/// <summary>
	/// The attribute marks the method as a callback that native Lua code reaches through a function
	/// pointer, which ahead-of-time compiled Unity targets require for static methods handed to
	/// native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseDictionaryToLuatable(IntPtr L)
	{
		// The count check runs before any read, so position 1 is known to hold the single argument
		// the cast below expects.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Dictionary<string,object> arg0 = (Dictionary<string,object>)LuaScriptMgr.GetNetObject(L, 1, typeof(Dictionary<string,object>));
		// The converted table is what the Lua caller receives; returning 1 tells Lua that exactly
		// one value on top of the stack is the result.
		LuaTable o = Util.ParseDictionaryToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseBuffDictionaryToLuatable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Keys are ints and values ResBuff, unlike the string-keyed dictionary above, so buff data
		// goes through this wrapper and its own Util converter.
		Dictionary<int,ResBuff> arg0 = (Dictionary<int,ResBuff>)LuaScriptMgr.GetNetObject(L, 1, typeof(Dictionary<int,ResBuff>));
		LuaTable o = Util.ParseBuffDictionaryToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMSItemListToLuatable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same convert-and-push shape as the dictionary wrappers, but the input is a list of
		// MSItemInfo.
		List<MSItemInfo> arg0 = (List<MSItemInfo>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<MSItemInfo>));
		LuaTable o = Util.ParseMSItemListToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseDieEffectListToLuatable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		List<ResDieEffect> arg0 = (List<ResDieEffect>)LuaScriptMgr.GetNetObject(L, 1, typeof(List<ResDieEffect>));
		LuaTable o = Util.ParseDieEffectListToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectToPlatForm(IntPtr L)
	{
		// Two arguments in fixed order: a Lua table at position 1 and a Lua function at position
		// 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		// The function is handed to Util as a LuaFunction object, which gives the C# side a
		// reference it can invoke.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.ConnectToPlatForm(arg0,arg1);
		// Returns 0, so a Lua call to ConnectToPlatForm yields no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSPID(IntPtr L)
	{
		// Zero expected arguments; the int result is pushed as a Lua number.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = Util.GetSPID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkeletonAnimationName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The skeleton wrappers in this group all take the GameObject itself, fetched with
		// GetUnityObject, rather than a component on it.
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string o = Util.GetSkeletonAnimationName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonAnimationName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// GetLuaString reads position 2 as the animation name passed on to Util.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetSkeletonAnimationName(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeSkeletonAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InitializeSkeletonAnimation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateSkeleton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The float cast narrows the Lua number, so a value such as 0.1 arrives as the nearest
		// float rather than the exact value Lua held.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.UpdateSkeleton(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSkeletonAnimationCompleteFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The completion callback is passed as a LuaFunction object, as in ConnectToPlatForm.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddSkeletonAnimationCompleteFunc(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSkeletonAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.ClearSkeletonAnimation(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearSkeletonAnimationAndAssetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Takes the same single GameObject as ClearSkeletonAnimation; the two differ only in which
		// Util method they call.
		Util.ClearSkeletonAnimationAndAssetData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonAnimation(IntPtr L)
	{
		// Four arguments in fixed order: GameObject, int, string, bool.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The int cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1; Lua should
		// pass whole numbers here.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// GetBoolean reads position 4 as the last argument.
		bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
		Util.SetSkeletonAnimation(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSkeletonAnimationEventFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddSkeletonAnimationEventFunc(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateRebelMonsterHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both numbers are truncated to int the same way, so 10.7 and 3.2 reach Util as 10 and 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.UpdateRebelMonsterHp(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoToGamePlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This wrapper and the zero-argument ones after it through MissionStart only forward to
		// Util and return nothing to Lua.
		Util.GoToGamePlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPUnitInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.PVPUnitInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPLoaded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.PVPLoaded();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPFailed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.PVPFailed();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoToDailyGamePlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.GoToDailyGamePlay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBraveTowerBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.StartBraveTowerBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MissionStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.MissionStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVersions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The string from Util is pushed as the single result.
		string o = Util.GetVersions();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleInfoUID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Util.GetRoleInfoUID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoToLobby(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.GoToLobby();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PVPStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the other battle starters here, PVPStart takes an argument: a Lua table at
		// position 1.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		Util.PVPStart(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChallengStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.ChallengStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMsHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The MSGameObject from Util is pushed as the single result.
		MSGameObject o = Util.GetMsHero();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMsSlug(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// GetMsSlug, GetSlugByID and GetMsSlugByIndex each take one truncated integer and differ
		// in which Util lookup they call and in the type they push.
		MSGameObject o = Util.GetMsSlug(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSlugByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		SlugObject o = Util.GetSlugByID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMSGameObjectDataToMSSlugData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The three ParseMSGameObjectData wrappers take the same MSGameObjectData input and differ
		// only in the data type they push back.
		MSGameObjectData arg0 = (MSGameObjectData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObjectData));
		MSSlugData o = Util.ParseMSGameObjectDataToMSSlugData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMSGameObjectDataToMSHeroData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObjectData arg0 = (MSGameObjectData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObjectData));
		MSHeroData o = Util.ParseMSGameObjectDataToMSHeroData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMSGameObjectDataToMSEnemyData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObjectData arg0 = (MSGameObjectData)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObjectData));
		MSEnemyData o = Util.ParseMSGameObjectDataToMSEnemyData(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMsSlugByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		MSGameObject o = Util.GetMsSlugByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDelegateMsGameObjectSetHP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// GetVarObject reads position 3 as a value of any type and passes it through as object
		// alongside the target and callback.
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RegisterDelegateMsGameObjectSetHP(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDelegateMSUnitObjectSetHP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RegisterDelegateMSUnitObjectSetHP(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDelegateMSUnitObjectSetHP(IntPtr L)
	{
		// Takes the same three arguments in the same order as RegisterDelegateMSUnitObjectSetHP.
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RemoveDelegateMSUnitObjectSetHP(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDelegateMsGameObjectSetHP(IntPtr L)
	{
		// By contrast, removing the MSGameObject handler takes only the object; no callback or
		// extra value is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
		Util.RemoveDelegateMsGameObjectSetHP(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDelegateMsGameObjectSkillCDOver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSSkill));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RegisterDelegateMsGameObjectSkillCDOver(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSkillCDTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.ShowSkillCDTips(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowScaleAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Both scale values are narrowed to float like the UpdateSkeleton time value.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		Util.ShowScaleAnim(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayLastWave(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.PlayLastWave(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDelegateMsGameObjectSkillCDOver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Skill CD removal follows the same one-argument shape as MSGameObject HP removal.
		MSSkill arg0 = (MSSkill)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSSkill));
		Util.RemoveDelegateMsGameObjectSkillCDOver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDelegateWaveChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The SpawnType value is fetched with GetUnityObject and cast, like the unit objects in
		// the other register wrappers.
		SpawnType arg0 = (SpawnType)LuaScriptMgr.GetUnityObject(L, 1, typeof(SpawnType));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RegisterDelegateWaveChange(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterDelegateSectorChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This register wrapper has no target object: the function sits at position 1 and the
		// extra value at position 2, one position earlier than in the other register methods.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Util.RegisterDelegateSectorChange(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDelegateWaveChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SpawnType arg0 = (SpawnType)LuaScriptMgr.GetUnityObject(L, 1, typeof(SpawnType));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.RemoveDelegateWaveChange(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartBlink(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.StartBlink(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopBlink(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.StopBlink(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnJumpBtnPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The jump, shoot and sub-shoot wrappers each take only the button GameObject; press and
		// release of each button are separate calls.
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnJumpBtnPress(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnJumpBtnRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnJumpBtnRelease(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnShootBtnPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnShootBtnPress(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnShootBtnRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnShootBtnRelease(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnSubShootBtnPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnSubShootBtnPress(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InBattleOnSubShootBtnRelease(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.InBattleOnSubShootBtnRelease(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIInputConnectorTargetController(IntPtr L)
	{
		// lua_gettop returns the index of the top stack slot, which equals the number of arguments
		// passed. The count is read directly instead of through CheckArgsCount because two
		// overloads take two arguments and must be told apart by type.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes tests the values from position 1 onward against the listed types; if the
		// second value passes both this check and the next, this branch wins because it is tested
		// first.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(IUIInputController)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			IUIInputController arg1 = (IUIInputController)LuaScriptMgr.GetLuaObject(L, 2);
			// The static type of arg1 picks the Util overload that takes IUIInputController.
			Util.SetUIInputConnectorTargetController(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(MSControllerBase)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			MSControllerBase arg1 = (MSControllerBase)LuaScriptMgr.GetLuaObject(L, 2);
			// Here arg1 is typed MSControllerBase, so the compiler binds the other Util overload.
			Util.SetUIInputConnectorTargetController(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other count or type mix reaches this error; the return 0 gives the method the
			// return value C# requires.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.SetUIInputConnectorTargetController");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraControllerTargetTrans(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a Transform, not a GameObject, unlike the other scene-object wrappers here.
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		Util.SetCameraControllerTargetTrans(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMsControllerBaseToSlugController(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSControllerBase arg0 = (MSControllerBase)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSControllerBase));
		// Pushes the SlugController that Util derives from the given base controller.
		SlugController o = Util.ParseMsControllerBaseToSlugController(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ControlObjectChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
		Util.ControlObjectChange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SkillManagerSlugChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Mixed argument types in fixed order: int at 1, MSGameObject at 2, bool at 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		MSGameObject arg1 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		Util.SkillManagerSlugChange(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MSUtilUpdateSlugSkillUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
		Util.MSUtilUpdateSlugSkillUI(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MSUtilEnableUICamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single boolean is passed straight to Util.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Util.MSUtilEnableUICamera(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BoardSlugGetOn(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The GameObject branch is tested first, so a value that passes both the GameObject and
		// MSGameObject checks is handled here.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaFunction)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// The function is read with ToLuaFunction once CheckTypes has matched position 2
			// against LuaFunction.
			LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			Util.BoardSlugGetOn(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject), typeof(LuaFunction)))
		{
			// The MSGameObject branch binds the Util overload for that type.
			MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
			Util.BoardSlugGetOn(arg0, arg1);
			return 0;
		}
		else
		{
			// Any argument shape matching neither branch ends here with a Lua error naming the
			// method.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.BoardSlugGetOn");
			return 0;
		}
	}
}
