/*
 * Exposes CharacterManager to Lua scripts through LuaInterface. Register builds a table of method
 * callbacks and a table of property accessors and passes both to LuaScriptMgr.RegisterLib under
 * the global name CharacterManager. Each method callback follows the same path: check the Lua
 * argument count, read the receiver from stack slot 1 and the arguments from the slots after it,
 * call the matching CharacterManager member, push any result and return how many values it pushed.
 * Property getters and setters find the receiver the same way and raise a Lua error when it does
 * not resolve. The callbacks keep no state of their own; the only static data is the cached class
 * Type.
 */
using UnityEngine;
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// Holds only static callbacks, so an instance carries no data.
/// </summary>
public class CharacterManagerWrap
{
	/// <summary>
	/// Does nothing; every member that Register hands to Lua is static, so no instance is ever
	/// needed.
	/// </summary>
	public CharacterManagerWrap()
	{
	}
    
	/// <summary>
	/// Pushed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(CharacterManager);

	/// <summary>
	/// L is the native Lua state pointer. Both tables are built fresh on each call and passed to
	/// RegisterLib together with the class name and Type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua code calls with its callback. New and __eq are included so
		// that CharacterManager.New and == between two wrapped objects route to
		// _CreateCharacterManager and Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FindActiveSlug", FindActiveSlug),
			new LuaMethod("FindSlugIndex", FindSlugIndex),
			new LuaMethod("AddCharacter", AddCharacter),
			new LuaMethod("RemoveCharacter", RemoveCharacter),
			new LuaMethod("SearchLift", SearchLift),
			new LuaMethod("SearchPVPTarget", SearchPVPTarget),
			new LuaMethod("SearchNearestEnemyByCost", SearchNearestEnemyByCost),
			new LuaMethod("SearchNearestEnemyByCost_ExceptNPC", SearchNearestEnemyByCost_ExceptNPC),
			new LuaMethod("FindNearestMSGameObjectByCost", FindNearestMSGameObjectByCost),
			new LuaMethod("SearchEnemy", SearchEnemy),
			new LuaMethod("SearchActiveDeadEnemy", SearchActiveDeadEnemy),
			new LuaMethod("SearchActiveAliveEnemy", SearchActiveAliveEnemy),
			new LuaMethod("SearchRadiusXEnemies", SearchRadiusXEnemies),
			new LuaMethod("SearchNpc", SearchNpc),
			new LuaMethod("SearchNearestNpc", SearchNearestNpc),
			new LuaMethod("SearchNearestEnemy", SearchNearestEnemy),
			new LuaMethod("SearchHardEnemy", SearchHardEnemy),
			new LuaMethod("CheckOutSideViewEnemyBySide", CheckOutSideViewEnemyBySide),
			new LuaMethod("SearchNearestEnemyInDirection", SearchNearestEnemyInDirection),
			new LuaMethod("SearchNearestEnemyInRange", SearchNearestEnemyInRange),
			new LuaMethod("IsHardEnemy", IsHardEnemy),
			new LuaMethod("IsEnemyOutSideViewBySide", IsEnemyOutSideViewBySide),
			new LuaMethod("SearchNearestHero", SearchNearestHero),
			new LuaMethod("SearchNearestPlayer", SearchNearestPlayer),
			new LuaMethod("SearchMSGameObjectWithTag", SearchMSGameObjectWithTag),
			new LuaMethod("UpdateMsGameObjectHp", UpdateMsGameObjectHp),
			new LuaMethod("New", _CreateCharacterManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null setter makes the property read-only from Lua: Instance, CharacterList and
		// SlugList have none, while s_characterManager, ConnectHeroTarget and HeroController can
		// be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("s_characterManager", get_s_characterManager, set_s_characterManager),
			new LuaField("Instance", get_Instance, null),
			new LuaField("CharacterList", get_CharacterList, null),
			new LuaField("SlugList", get_SlugList, null),
			new LuaField("ConnectHeroTarget", get_ConnectHeroTarget, set_ConnectHeroTarget),
			new LuaField("HeroController", get_HeroController, set_HeroController),
		};

		// MonoBehaviour is passed as the parent type of the registered library.
		LuaScriptMgr.RegisterLib(L, "CharacterManager", typeof(CharacterManager), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// Raises a Lua error on any call to CharacterManager.New. In standard Lua luaL_error does not
	/// return normally, so the return 0 only satisfies the delegate signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCharacterManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CharacterManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Reports one result: the Type cached in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// A static member needs no receiver, so unlike the instance getters this reads no stack slot
	/// and has no nil-receiver check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_characterManager(IntPtr L)
	{
		LuaScriptMgr.Push(L, CharacterManager.s_characterManager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, CharacterManager.Instance);
		return 1;
	}

	/// <summary>
	/// Slot 1 holds the object being indexed. If it does not resolve to a CharacterManager, the
	/// error text separates two cases: a Lua table means the name is not a member, and any other
	/// value means Lua tried to index nil. Because luaL_error does not return normally,
	/// o.CharacterList is never read through a null o.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CharacterList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CharacterList");
			else
				LuaDLL.luaL_error(L, "attempt to index CharacterList on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.CharacterList);
		return 1;
	}

	/// <summary>
	/// Same receiver check and error texts as get_CharacterList, with SlugList pushed through
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SlugList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SlugList");
			else
				LuaDLL.luaL_error(L, "attempt to index SlugList on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.SlugList);
		return 1;
	}

	/// <summary>
	/// Same receiver check as the other instance getters; the GameObject is pushed with Push rather
	/// than PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConnectHeroTarget(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConnectHeroTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index ConnectHeroTarget on a nil value");
		}
		LuaScriptMgr.Push(L, o.ConnectHeroTarget);
		return 1;
	}

	/// <summary>
	/// Same receiver check as the other instance getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroController(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HeroController");
			else
				LuaDLL.luaL_error(L, "attempt to index HeroController on a nil value");
		}
		LuaScriptMgr.Push(L, o.HeroController);
		return 1;
	}

	/// <summary>
	/// On assignment Lua passes the table, the key and the new value, so the value is read from
	/// slot 3 and slots 1 and 2 are not inspected. GetUnityObject converts it to CharacterManager
	/// before the static field is replaced.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_characterManager(IntPtr L)
	{
		CharacterManager.s_characterManager = (CharacterManager)LuaScriptMgr.GetUnityObject(L, 3, typeof(CharacterManager));
        return 0;
	}

	/// <summary>
	/// Checks the receiver as the getters do, then reads the assigned value from slot 3 as a
	/// GameObject. Returns 0 because an assignment yields no Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConnectHeroTarget(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConnectHeroTarget");
			else
				LuaDLL.luaL_error(L, "attempt to index ConnectHeroTarget on a nil value");
		}
		o.ConnectHeroTarget = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
        return 0;
	}

	/// <summary>
	/// Same shape as set_ConnectHeroTarget, but slot 3 is converted to MSHeroController.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroController(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CharacterManager o = (CharacterManager)obj;
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HeroController");
			else
				LuaDLL.luaL_error(L, "attempt to index HeroController on a nil value");
		}
		o.HeroController = (MSHeroController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSHeroController));
        return 0;
	}

	/// <summary>
	/// Lua calls these as mgr:Method(...), so CheckArgsCount counts the receiver too: a count of
	/// one here means no further arguments. GetUnityObjectSelf reads slot 1 and uses the given
	/// class name in its error message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindActiveSlug(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject o = obj.FindActiveSlug();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindSlugIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		// The cast truncates toward zero, so a Lua number 3.9 reaches FindSlugIndex as 3 and -1.5
		// as -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.FindSlugIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 must convert to MSGameObject. Nothing is pushed, so the Lua call yields no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCharacter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		obj.AddCharacter(arg0);
		return 0;
	}

	/// <summary>
	/// Mirrors AddCharacter and likewise returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveCharacter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		obj.RemoveCharacter(arg0);
		return 0;
	}

	/// <summary>
	/// One MSGameObject argument; SearchLift's result is pushed as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchLift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		MSGameObject o = obj.SearchLift(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same single-argument shape as SearchLift.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchPVPTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		MSGameObject o = obj.SearchPVPTarget(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same single-argument shape as SearchLift.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestEnemyByCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		MSGameObject o = obj.SearchNearestEnemyByCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchNearestEnemyByCost, calling the _ExceptNPC variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestEnemyByCost_ExceptNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		MSGameObject o = obj.SearchNearestEnemyByCost_ExceptNPC(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Three slots: receiver, origin object and candidate list. GetNetObject reads slot 3 as a
	/// List&lt;MSGameObject&gt; object, such as one pushed by SearchEnemy, SearchNpc or
	/// SearchMSGameObjectWithTag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindNearestMSGameObjectByCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		List<MSGameObject> arg1 = (List<MSGameObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<MSGameObject>));
		MSGameObject o = obj.FindNearestMSGameObjectByCost(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		// The Lua number is a double and is narrowed to float here; the list result is returned
		// through PushObject.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		List<MSGameObject> o = obj.SearchEnemy(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only the receiver and returns a list through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchActiveDeadEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		List<MSGameObject> o = obj.SearchActiveDeadEnemy();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchActiveDeadEnemy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchActiveAliveEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		List<MSGameObject> o = obj.SearchActiveAliveEnemy();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchEnemy: an object from slot 2 and a float from slot 3, with a list
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchRadiusXEnemies(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		List<MSGameObject> o = obj.SearchRadiusXEnemies(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchEnemy, returning a list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNpc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		List<MSGameObject> o = obj.SearchNpc(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the same object and float as SearchNpc but pushes a single MSGameObject instead of a
	/// list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestNpc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		MSGameObject o = obj.SearchNearestNpc(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchNearestNpc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		MSGameObject o = obj.SearchNearestEnemy(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchNearestNpc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchHardEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		MSGameObject o = obj.SearchHardEnemy(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckOutSideViewEnemyBySide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		// The number in slot 3 is truncated to int; the bool result is pushed as the single return
		// value.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.CheckOutSideViewEnemyBySide(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A Lua call mgr:SearchNearestEnemyInDirection(obj, 5.5, 1) fills four slots, so
	/// CheckArgsCount expects 4; 5.5 is read from slot 3 as a float and 1 from slot 4 as an int,
	/// and both are passed in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestEnemyInDirection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		MSGameObject o = obj.SearchNearestEnemyInDirection(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both numbers are narrowed to float and passed in slot order: slot 3 first, slot 4 second.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestEnemyInRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		MSGameObject o = obj.SearchNearestEnemyInRange(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One MSGameObject argument and a bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHardEnemy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		bool o = obj.IsHardEnemy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument shape as CheckOutSideViewEnemyBySide: an object and a number truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnemyOutSideViewBySide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.IsEnemyOutSideViewBySide(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as SearchNearestNpc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		MSGameObject o = obj.SearchNearestHero(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchNearestPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		// Slot 4 is read as a Lua boolean and becomes the third parameter, after the object and
		// the float.
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		MSGameObject o = obj.SearchNearestPlayer(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchMSGameObjectWithTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		// The tag is read from slot 2 as a Lua string; the matching objects come back as a list
		// through PushObject.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		List<MSGameObject> o = obj.SearchMSGameObjectWithTag(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateMsGameObjectHp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CharacterManager obj = (CharacterManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CharacterManager");
		// Both numbers are truncated to int, so mgr:UpdateMsGameObjectHp(12, 87.6) passes 12 and
		// 87. Nothing is pushed.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.UpdateMsGameObjectHp(arg0,arg1);
		return 0;
	}
    
    /// <summary>
    /// Runs for == between two wrapped values. Each operand is converted with as, so a value that
    /// is not a UnityEngine.Object becomes null. The comparison then uses Unity's overloaded
    /// equality, under which a destroyed object compares equal to null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = (obj1 == obj2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
