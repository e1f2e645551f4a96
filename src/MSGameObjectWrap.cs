/*
 * Exposes MSGameObject to Lua scripts through the LuaInterface binding. Register builds a table of
 * callable methods and a table of property accessors, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name "MSGameObject". Every callback is static and receives only the Lua state
 * pointer. It reads its arguments from the Lua stack by index, forwards them to the MSGameObject
 * instance, and returns how many values it pushed back. Getters and setters share one null check
 * on stack slot 1, which raises a Lua error naming the member; method callbacks instead check the
 * exact argument count first. The only state kept is the cached class Type.
 */
using LuaInterface;

public class MSGameObjectWrap
{
 public MSGameObjectWrap()
 {

 }
 /// <summary>
 /// Cached once; GetClassType pushes this same Type object on every call.
 /// </summary>
 static System.Type classType = typeof(MSGameObject);




 /// <summary>
 /// Must run against a Lua state before scripts use MSGameObject. Scripts see the name strings
 /// given here, not the C# member names, so renaming a C# method does not change the name a script
 /// calls.
 /// </summary>
 public static void Register(System.IntPtr L)
 {

  // Each entry pairs a Lua-visible name with its static callback. "New" is bound to a callback
  // that only raises an error. "__eq" installs the equality metamethod, which Lua consults only
  // when comparing two userdata or tables that are not already the same value.
  LuaMethod[] regs = new LuaMethod[]
	{
	 new LuaMethod("updatWeapons", updatWeapons),
	 new LuaMethod("Clear", Clear),
	 new LuaMethod("InitializeAfterLoadData", InitializeAfterLoadData),
	 new LuaMethod("InitBehaviours", InitBehaviours),
	 new LuaMethod("InitIComponentLocks", InitIComponentLocks),
	 new LuaMethod("ClearCommands", ClearCommands),
	 new LuaMethod("ChangeController", ChangeController),
	 new LuaMethod("EnemyBeDamaged", EnemyBeDamaged),
	 new LuaMethod("ClearCommander", ClearCommander),
	 new LuaMethod("LockController", LockController),
	 new LuaMethod("PauseController", PauseController),
	 new LuaMethod("ResumeController", ResumeController),
	 new LuaMethod("DoAction", DoAction),
	 new LuaMethod("DoForceAction", DoForceAction),
	 new LuaMethod("EnableDefaultState", EnableDefaultState),
	 new LuaMethod("ReviveObject", ReviveObject),
	 new LuaMethod("New", _CreateMSGameObject),
	 new LuaMethod("GetClassType", GetClassType),
	 new LuaMethod("__eq", Lua_Eq),
	};

  // A null getter or setter leaves that side out for Lua. hasParachute through CurrentPVPFloor,
  // plus CurDirection and Target, are read-write. CurBaseStateType has only a setter, and every
  // other field has only a getter.
  LuaField[] fields = new LuaField[]
	{
	 new LuaField("hasParachute", get_hasParachute, set_hasParachute),
	 new LuaField("m_loadedInScene", get_m_loadedInScene, set_m_loadedInScene),
	 new LuaField("ID", get_ID, set_ID),
	 new LuaField("CurSectorID", get_CurSectorID, set_CurSectorID),
	 new LuaField("CurrentPVPFloor", get_CurrentPVPFloor, set_CurrentPVPFloor),
	 new LuaField("Controller", get_Controller, null),
	 new LuaField("Center", get_Center, null),
	 new LuaField("CachedTrans", get_CachedTrans, null),
	 new LuaField("ComponentsObject", get_ComponentsObject, null),
	 new LuaField("GetCurState", get_GetCurState, null),
	 new LuaField("CurBaseStateType", null, set_CurBaseStateType),
	 new LuaField("CurDirection", get_CurDirection, set_CurDirection),
	 new LuaField("Target", get_Target, set_Target),
	 new LuaField("GameObjectData", get_GameObjectData, null),
	 new LuaField("MainModel", get_MainModel, null),
	 new LuaField("ModelList", get_ModelList, null),
	 new LuaField("IsDead", get_IsDead, null),
	 new LuaField("DirectionProvider", get_DirectionProvider, null),
	 new LuaField("IsInitializeAfterLoadData", get_IsInitializeAfterLoadData, null),
	 new LuaField("Weapons", get_Weapons, null),
	 new LuaField("Commander", get_Commander, null),
	 new LuaField("Behaviours", get_Behaviours, null),
	 new LuaField("RootGameObject", get_RootGameObject, null),
	};

  // Registers both arrays under the Lua name MSGameObject, with UnityEngine.MonoBehaviour given as
  // the base type; scripts refer to the class by this string.
  LuaScriptMgr.RegisterLib(L, "MSGameObject", typeof(MSGameObject), regs, fields, typeof(UnityEngine.MonoBehaviour));
 }

 /// <summary>
 /// Bound as "New", so scripts cannot construct an MSGameObject through the binding; the call
 /// raises a Lua error with the message below, and the return of 0 reports no results.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int _CreateMSGameObject(System.IntPtr L)
 {
  LuaDLL.luaL_error(L, "MSGameObject class does not have a constructor function");
  return 0;
 }

 /// <summary>
 /// Returns one value, the cached classType, so the return count of 1 matches the single push.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int GetClassType(System.IntPtr L)
 {
  LuaScriptMgr.Push(L, classType);
  return 1;
 }

 /// <summary>
 /// Every getter below follows this pattern, running for a field read with the indexed object in
 /// stack slot 1 and returning 1 for the single value it pushes.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_hasParachute(System.IntPtr L)
 {
  // The direct cast means a non-null value of another type throws InvalidCastException instead of
  // reaching the null branch below.
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   // The Lua type of slot 1 picks the message: a table gets "unknown member name", and any other
   // type, nil included, gets "attempt to index ... on a nil value".
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name hasParachute");
   else
    LuaDLL.luaL_error(L, "attempt to index hasParachute on a nil value");
  }
  // Pushes the current bool as one Lua value.
  LuaScriptMgr.Push(L, obj.hasParachute);
  return 1;
 }

 /// <summary>
 /// Same pattern as get_hasParachute. The Lua-visible name keeps the m_ prefix because the fields
 /// table spells it that way.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_m_loadedInScene(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name m_loadedInScene");
   else
    LuaDLL.luaL_error(L, "attempt to index m_loadedInScene on a nil value");
  }
  LuaScriptMgr.Push(L, obj.m_loadedInScene);
  return 1;
 }

 /// <summary>
 /// ID goes to Lua as a number; set_ID is the paired writer and converts back with an int cast.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_ID(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name ID");
   else
    LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
  }
  LuaScriptMgr.Push(L, obj.ID);
  return 1;
 }

 /// <summary>
 /// Paired with set_CurSectorID, which truncates fractions, so a script that writes 4.5 reads back
 /// 4 here.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_CurSectorID(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurSectorID");
   else
    LuaDLL.luaL_error(L, "attempt to index CurSectorID on a nil value");
  }
  LuaScriptMgr.Push(L, obj.CurSectorID);
  return 1;
 }

 /// <summary>
 /// Paired with set_CurrentPVPFloor; truncation there is toward zero, so writing -1.5 reads back
 /// -1.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_CurrentPVPFloor(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurrentPVPFloor");
   else
    LuaDLL.luaL_error(L, "attempt to index CurrentPVPFloor on a nil value");
  }
  LuaScriptMgr.Push(L, obj.CurrentPVPFloor);
  return 1;
 }

 /// <summary>
 /// No setter is registered, so a Lua assignment to Controller never reaches the property;
 /// ChangeController is the registered method that takes a new controller from Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Controller(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Controller");
   else
    LuaDLL.luaL_error(L, "attempt to index Controller on a nil value");
  }
  LuaScriptMgr.Push(L, obj.Controller);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; the typed Push overload chosen at compile time decides how Center is
 /// converted.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Center(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Center");
   else
    LuaDLL.luaL_error(L, "attempt to index Center on a nil value");
  }
  LuaScriptMgr.Push(L, obj.Center);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_CachedTrans(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CachedTrans");
   else
    LuaDLL.luaL_error(L, "attempt to index CachedTrans on a nil value");
  }
  LuaScriptMgr.Push(L, obj.CachedTrans);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_ComponentsObject(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name ComponentsObject");
   else
    LuaDLL.luaL_error(L, "attempt to index ComponentsObject on a nil value");
  }
  LuaScriptMgr.Push(L, obj.ComponentsObject);
  return 1;
 }

 /// <summary>
 /// GetCurState is registered as a field, not a method, so Lua reads it as obj.GetCurState without
 /// call parentheses.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_GetCurState(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name GetCurState");
   else
    LuaDLL.luaL_error(L, "attempt to index GetCurState on a nil value");
  }
  LuaScriptMgr.Push(L, obj.GetCurState);
  return 1;
 }

 /// <summary>
 /// Read side of CurDirection; set_CurDirection takes the value back through GetNetObject with
 /// typeof(MSDirection).
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_CurDirection(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurDirection");
   else
    LuaDLL.luaL_error(L, "attempt to index CurDirection on a nil value");
  }
  LuaScriptMgr.Push(L, obj.CurDirection);
  return 1;
 }

 /// <summary>
 /// Read side of the read-write Target field; set_Target accepts the new value from slot 3 as an
 /// MSGameObject.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Target(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Target");
   else
    LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
  }
  LuaScriptMgr.Push(L, obj.Target);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_GameObjectData(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name GameObjectData");
   else
    LuaDLL.luaL_error(L, "attempt to index GameObjectData on a nil value");
  }
  LuaScriptMgr.Push(L, obj.GameObjectData);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_MainModel(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name MainModel");
   else
    LuaDLL.luaL_error(L, "attempt to index MainModel on a nil value");
  }
  LuaScriptMgr.Push(L, obj.MainModel);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_ModelList(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name ModelList");
   else
    LuaDLL.luaL_error(L, "attempt to index ModelList on a nil value");
  }
  // Uses PushObject instead of a typed Push overload, as do DirectionProvider and Behaviours; if
  // the member's type changes, revisit which push call fits.
  LuaScriptMgr.PushObject(L, obj.ModelList);
  return 1;
 }

 /// <summary>
 /// Read-only flag; Lua has no setter for IsDead.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_IsDead(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name IsDead");
   else
    LuaDLL.luaL_error(L, "attempt to index IsDead on a nil value");
  }
  LuaScriptMgr.Push(L, obj.IsDead);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_DirectionProvider(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name DirectionProvider");
   else
    LuaDLL.luaL_error(L, "attempt to index DirectionProvider on a nil value");
  }
  // Pushed through PushObject like ModelList and Behaviours.
  LuaScriptMgr.PushObject(L, obj.DirectionProvider);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_IsInitializeAfterLoadData(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name IsInitializeAfterLoadData");
   else
    LuaDLL.luaL_error(L, "attempt to index IsInitializeAfterLoadData on a nil value");
  }
  LuaScriptMgr.Push(L, obj.IsInitializeAfterLoadData);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Weapons(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Weapons");
   else
    LuaDLL.luaL_error(L, "attempt to index Weapons on a nil value");
  }
  // The only getter that uses PushArray, so Weapons reaches Lua through the array path rather than
  // Push or PushObject.
  LuaScriptMgr.PushArray(L, obj.Weapons);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; ClearCommander is the registered method for this part of the object.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Commander(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Commander");
   else
    LuaDLL.luaL_error(L, "attempt to index Commander on a nil value");
  }
  LuaScriptMgr.Push(L, obj.Commander);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_Behaviours(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Behaviours");
   else
    LuaDLL.luaL_error(L, "attempt to index Behaviours on a nil value");
  }
  // Pushed through PushObject like ModelList and DirectionProvider.
  LuaScriptMgr.PushObject(L, obj.Behaviours);
  return 1;
 }

 /// <summary>
 /// Read-only from Lua; only the getter is registered.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int get_RootGameObject(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name RootGameObject");
   else
    LuaDLL.luaL_error(L, "attempt to index RootGameObject on a nil value");
  }
  LuaScriptMgr.Push(L, obj.RootGameObject);
  return 1;
 }

 /// <summary>
 /// Setters run for field assignment with the __newindex layout: slot 1 holds the object, slot 2
 /// the key and slot 3 the new value. They repeat the getters' null check and return 0, because an
 /// assignment yields nothing.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_hasParachute(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name hasParachute");
   else
    LuaDLL.luaL_error(L, "attempt to index hasParachute on a nil value");
  }
  // The new value is read from slot 3, not slot 2, which holds the key name.
  obj.hasParachute = LuaScriptMgr.GetBoolean(L, 3);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_m_loadedInScene(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name m_loadedInScene");
   else
    LuaDLL.luaL_error(L, "attempt to index m_loadedInScene on a nil value");
  }
  // Same slot-3 read as set_hasParachute, converted with GetBoolean.
  obj.m_loadedInScene = LuaScriptMgr.GetBoolean(L, 3);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_ID(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name ID");
   else
    LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
  }
  // The Lua number arrives as a double, and the C# cast truncates toward zero: 7.9 stores 7 and
  // -7.9 stores -7.
  obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_CurSectorID(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurSectorID");
   else
    LuaDLL.luaL_error(L, "attempt to index CurSectorID on a nil value");
  }
  // Same truncating cast as set_ID, so fractional sector numbers lose their fractional part
  // without error.
  obj.CurSectorID = (int)LuaScriptMgr.GetNumber(L, 3);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_CurrentPVPFloor(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurrentPVPFloor");
   else
    LuaDLL.luaL_error(L, "attempt to index CurrentPVPFloor on a nil value");
  }
  // Same truncating cast as set_ID: 2.99 becomes floor 2.
  obj.CurrentPVPFloor = (int)LuaScriptMgr.GetNumber(L, 3);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_CurBaseStateType(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurBaseStateType");
   else
    LuaDLL.luaL_error(L, "attempt to index CurBaseStateType on a nil value");
  }
  obj.CurBaseStateType = (StateType)LuaScriptMgr.GetNetObject(L, 3, typeof(StateType));
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_CurDirection(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name CurDirection");
   else
    LuaDLL.luaL_error(L, "attempt to index CurDirection on a nil value");
  }
  // GetNetObject is asked for an MSDirection from slot 3, and the cast unboxes it to the enum
  // value stored on the object.
  obj.CurDirection = (MSDirection)LuaScriptMgr.GetNetObject(L, 3, typeof(MSDirection));
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int set_Target(System.IntPtr L)
 {
  object o = LuaScriptMgr.GetLuaObject(L, 1);
  MSGameObject obj = (MSGameObject)o;
  if (obj == null)
  {
   LuaTypes types = LuaDLL.lua_type(L, 1);
   if (types == LuaTypes.LUA_TTABLE)
    LuaDLL.luaL_error(L, "unknown member name Target");
   else
    LuaDLL.luaL_error(L, "attempt to index Target on a nil value");
  }
  // The reference cast passes a null result through unchanged, so whatever GetUnityObject yields
  // for slot 3 is stored directly.
  obj.Target = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(MSGameObject));
  return 0;
 }

 /// <summary>
 /// Method callbacks check the exact argument count first, and the count includes self:
 /// obj:updatWeapons() passes one argument. GetUnityObjectSelf then fetches slot 1 as the receiving
 /// MSGameObject.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int updatWeapons(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.updatWeapons();
  return 0;
 }

 /// <summary>
 /// Takes only self; Lua gets no return value.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int Clear(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.Clear();
  return 0;
 }

 /// <summary>
 /// Takes only self and returns nothing to Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int InitializeAfterLoadData(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.InitializeAfterLoadData();
  return 0;
 }

 /// <summary>
 /// Takes only self and returns nothing to Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int InitBehaviours(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.InitBehaviours();
  return 0;
 }

 /// <summary>
 /// Takes only self and returns nothing to Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int InitIComponentLocks(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.InitIComponentLocks();
  return 0;
 }

 /// <summary>
 /// Takes only self and returns nothing to Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int ClearCommands(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.ClearCommands();
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int ChangeController(System.IntPtr L)
 {
  // Two arguments, self plus the controller: obj:ChangeController(c) reaches here with c in slot
  // 2, fetched as an MSControllerBase.
  LuaScriptMgr.CheckArgsCount(L, 2);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  MSControllerBase controller = (MSControllerBase)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSControllerBase));
  obj.ChangeController(controller);
  return 0;
 }

 /// <summary>
 /// Despite its name, this takes no extra arguments; the count of 1 is self alone.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int EnemyBeDamaged(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.EnemyBeDamaged();
  return 0;
 }

 /// <summary>
 /// Takes only self and returns nothing to Lua.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int ClearCommander(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.ClearCommander();
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int LockController(System.IntPtr L)
 {
  // Self plus one MonoBehaviour in slot 2, which is passed straight to LockController.
  LuaScriptMgr.CheckArgsCount(L, 2);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
  obj.LockController(arg0);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int PauseController(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 2);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
  // Unlike LockController, this forwards a bool result, so it pushes one value and returns 1.
  bool o = obj.PauseController(arg0);
  LuaScriptMgr.Push(L, o);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int ResumeController(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 2);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
  // Mirrors PauseController: same two arguments, one bool result pushed back.
  bool o = obj.ResumeController(arg0);
  LuaScriptMgr.Push(L, o);
  return 1;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int DoAction(System.IntPtr L)
 {
  // Three arguments counting self: slot 2 is the StateType and slot 3 the MonoBehaviour, in that
  // order, as in obj:DoAction(state, behaviour).
  LuaScriptMgr.CheckArgsCount(L, 3);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  StateType arg0 = (StateType)LuaScriptMgr.GetNetObject(L, 2, typeof(StateType));
  UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
  obj.DoAction(arg0, arg1);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int DoForceAction(System.IntPtr L)
 {
  // Same stack layout and argument order as DoAction.
  LuaScriptMgr.CheckArgsCount(L, 3);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  StateType arg0 = (StateType)LuaScriptMgr.GetNetObject(L, 2, typeof(StateType));
  UnityEngine.MonoBehaviour arg1 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MonoBehaviour));
  obj.DoForceAction(arg0, arg1);
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int EnableDefaultState(System.IntPtr L)
 {
  // Takes only self and returns nothing to Lua.
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.EnableDefaultState();
  return 0;
 }

 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int ReviveObject(System.IntPtr L)
 {
  // Takes only self and returns nothing to Lua.
  LuaScriptMgr.CheckArgsCount(L, 1);
  MSGameObject obj = (MSGameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSGameObject");
  obj.ReviveObject();
  return 0;
 }

 /// <summary>
 /// Installed as __eq. Both operands are converted with "as", so a value that is not a
 /// UnityEngine.Object becomes null, and two such values compare equal.
 /// </summary>
 [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
 static int Lua_Eq(System.IntPtr L)
 {
  LuaScriptMgr.CheckArgsCount(L, 2);
  UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
  UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
  // This is UnityEngine.Object's overloaded ==, under which a destroyed object also compares equal
  // to null.
  bool o = arg0 == arg1;
  LuaScriptMgr.Push(L, o);
  return 1;
 }
}
