/*
 * Exposes Util's particle, effect-despawn, unit-boarding, server/account-info, table-to-JSON and
 * role-info helpers to Lua scripts. Each wrapper checks the Lua argument count, reads its
 * arguments by 1-based stack index, calls the matching Util method and pushes any result. The int
 * it returns is how many values it pushed, either 0 or 1.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class UtilWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddParticlePlayFinishedFunc(IntPtr L)
	{
		// Exactly two arguments: the GameObject at index 1 and the Lua callback at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddParticlePlayFinishedFunc(arg0, arg1);
		// Returns 0 because nothing is pushed back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParticlePlayOnEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetParticlePlayOnEnable(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DespawnEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Util.DespawnEffect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckBoardingState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The cast assumes index 1 holds an MSUnitObject.
		MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSUnitObject));
		bool o = Util.CheckBoardingState(arg0);
		LuaScriptMgr.Push(L, o);
		// Returns 1 for the single boolean pushed above.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSelectServerInfo(IntPtr L)
	{
		// Takes no Lua arguments, and the table that Util builds is pushed back to the caller.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaTable o = Util.GetSelectServerInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAccountInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaTable o = Util.GetAccountInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseLuaTableToJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		string o = Util.ParseLuaTableToJson(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRoleInfoToSDK(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		Util.SendRoleInfoToSDK(arg0);
		// The role table is only forwarded, so nothing is returned to Lua.
		return 0;
	}
}
