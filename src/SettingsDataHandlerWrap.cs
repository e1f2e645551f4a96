/*
 * Exposes the C# SettingsDataHandler class to Lua scripts through LuaInterface, so scripts can
 * read and change settings, guide progress, login count, entered stages and account strings.
 * Register builds a table of Lua names paired with static callbacks, plus an Instance field, and
 * installs them as the library "SettingsDataHandler". Each callback checks the argument count on
 * the Lua stack, reads arguments by position, calls the matching C# member, pushes any result, and
 * returns how many values it pushed. Instance wrappers read the object from stack slot 1, so Lua
 * must call them with colon syntax. Register must run on a Lua state before scripts use any of
 * these names.
 */
using System;
using LuaInterface;

public class SettingsDataHandlerWrap
{
	public SettingsDataHandlerWrap()
	{
	}
	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object on every call without
	/// evaluating typeof again.
	/// </summary>
	private static Type classType = typeof(SettingsDataHandler);

	/// <summary>
	/// Lua names match the C# member names exactly, including the lower-case getUserAccount,
	/// setUserAccount, getPlatFormServer and getSPID, so scripts must use that casing. The one
	/// exception is "New", which maps to _CreateSettingsDataHandler.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSelfSettingData", new LuaCSFunction(SettingsDataHandlerWrap.GetSelfSettingData)),
			new LuaMethod("Road", new LuaCSFunction(SettingsDataHandlerWrap.Road)),
			new LuaMethod("SetGuideState_High", new LuaCSFunction(SettingsDataHandlerWrap.SetGuideState_High)),
			new LuaMethod("SetGuideState_Low", new LuaCSFunction(SettingsDataHandlerWrap.SetGuideState_Low)),
			new LuaMethod("SetFinishedStepConfigId", new LuaCSFunction(SettingsDataHandlerWrap.SetFinishedStepConfigId)),
			new LuaMethod("SetBreakOffGroupStepState", new LuaCSFunction(SettingsDataHandlerWrap.SetBreakOffGroupStepState)),
			new LuaMethod("GetGuideState_High", new LuaCSFunction(SettingsDataHandlerWrap.GetGuideState_High)),
			new LuaMethod("GetGuideState_Low", new LuaCSFunction(SettingsDataHandlerWrap.GetGuideState_Low)),
			new LuaMethod("GetFinishedStepConfigId", new LuaCSFunction(SettingsDataHandlerWrap.GetFinishedStepConfigId)),
			new LuaMethod("GetBreakOffGroupStepState", new LuaCSFunction(SettingsDataHandlerWrap.GetBreakOffGroupStepState)),
			new LuaMethod("SetBgm", new LuaCSFunction(SettingsDataHandlerWrap.SetBgm)),
			new LuaMethod("SetEffect", new LuaCSFunction(SettingsDataHandlerWrap.SetEffect)),
			new LuaMethod("SetPush", new LuaCSFunction(SettingsDataHandlerWrap.SetPush)),
			new LuaMethod("SetVibration", new LuaCSFunction(SettingsDataHandlerWrap.SetVibration)),
			new LuaMethod("SetAutoMode", new LuaCSFunction(SettingsDataHandlerWrap.SetAutoMode)),
			new LuaMethod("SetNotification", new LuaCSFunction(SettingsDataHandlerWrap.SetNotification)),
			new LuaMethod("SetNotificationLocal", new LuaCSFunction(SettingsDataHandlerWrap.SetNotificationLocal)),
			new LuaMethod("SetAnalogStick", new LuaCSFunction(SettingsDataHandlerWrap.SetAnalogStick)),
			new LuaMethod("SetHighSpec", new LuaCSFunction(SettingsDataHandlerWrap.SetHighSpec)),
			new LuaMethod("SetLoginCount", new LuaCSFunction(SettingsDataHandlerWrap.SetLoginCount)),
			new LuaMethod("AddEnteredStage", new LuaCSFunction(SettingsDataHandlerWrap.AddEnteredStage)),
			new LuaMethod("GetBGMState", new LuaCSFunction(SettingsDataHandlerWrap.GetBGMState)),
			new LuaMethod("GetEffectState", new LuaCSFunction(SettingsDataHandlerWrap.GetEffectState)),
			new LuaMethod("GetPushState", new LuaCSFunction(SettingsDataHandlerWrap.GetPushState)),
			new LuaMethod("GetVibState", new LuaCSFunction(SettingsDataHandlerWrap.GetVibState)),
			new LuaMethod("GetAutoMode", new LuaCSFunction(SettingsDataHandlerWrap.GetAutoMode)),
			new LuaMethod("GetEnableNotificationForServer", new LuaCSFunction(SettingsDataHandlerWrap.GetEnableNotificationForServer)),
			new LuaMethod("GetEnableNotification", new LuaCSFunction(SettingsDataHandlerWrap.GetEnableNotification)),
			new LuaMethod("GetEnableNotificationLocal", new LuaCSFunction(SettingsDataHandlerWrap.GetEnableNotificationLocal)),
			new LuaMethod("GetEnableAnalogStick", new LuaCSFunction(SettingsDataHandlerWrap.GetEnableAnalogStick)),
			new LuaMethod("HideDamageEffect", new LuaCSFunction(SettingsDataHandlerWrap.HideDamageEffect)),
			new LuaMethod("GetLoginCount", new LuaCSFunction(SettingsDataHandlerWrap.GetLoginCount)),
			new LuaMethod("IsEnteredStage", new LuaCSFunction(SettingsDataHandlerWrap.IsEnteredStage)),
			new LuaMethod("getUserAccount", new LuaCSFunction(SettingsDataHandlerWrap.getUserAccount)),
			new LuaMethod("setUserAccount", new LuaCSFunction(SettingsDataHandlerWrap.setUserAccount)),
			new LuaMethod("getPlatFormServer", new LuaCSFunction(SettingsDataHandlerWrap.getPlatFormServer)),
			new LuaMethod("getSPID", new LuaCSFunction(SettingsDataHandlerWrap.getSPID)),
			new LuaMethod("New", new LuaCSFunction(SettingsDataHandlerWrap._CreateSettingsDataHandler)),
			new LuaMethod("GetClassType", new LuaCSFunction(SettingsDataHandlerWrap.GetClassType))
		};
		// Instance is given a getter and a null setter, so reading SettingsDataHandler.Instance in
		// Lua runs get_Instance, and no setter callback is registered for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", new LuaCSFunction(SettingsDataHandlerWrap.get_Instance), null)
		};
		// The class is registered under the global name "SettingsDataHandler" with object as its
		// base type, so only the members listed above are reachable from Lua through this table.
		LuaScriptMgr.RegisterLib(L, "SettingsDataHandler", typeof(SettingsDataHandler), regs, fields, typeof(object));
	}

	/// <summary>
	/// Backs SettingsDataHandler.New() in Lua. It accepts only an empty argument list: lua_gettop
	/// returns the number of values on the stack. A colon call such as SettingsDataHandler:New()
	/// passes the library table as one argument and so takes the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSettingsDataHandler(IntPtr L)
	{
		int result;
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// A new object is created on each call, separate from the one that Instance returns.
			SettingsDataHandler obj = new SettingsDataHandler();
			LuaScriptMgr.PushObject(L, obj);
			result = 1;
		}
		else
		{
			// Raises a Lua error naming the bad call. The assignment below only matters if control
			// comes back here, and it then reports zero results.
			LuaDLL.luaL_error(L, "invalid arguments to method: SettingsDataHandler.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the function returns 1 to tell Lua how many results to take from
		// the stack.
		LuaScriptMgr.Push(L, SettingsDataHandlerWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		// Pushes whatever SettingsDataHandler.Instance holds at the moment of the read. This
		// wrapper creates nothing.
		LuaScriptMgr.PushObject(L, SettingsDataHandler.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSelfSettingData(IntPtr L)
	{
		// This is the only static method wrapper. Its single argument, the path string, sits in
		// slot 1, so it must be called with dot syntax. A colon call would put the library table
		// in slot 1 and the path in slot 2, which fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string selfDataPath = LuaScriptMgr.GetLuaString(L, 1);
		SettingsDataHandler.GetSelfSettingData(selfDataPath);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Road(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The count of 1 covers only the object. GetNetObjectSelf takes the object from slot 1 as
		// a SettingsDataHandler, and the name string is passed along with it.
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		obj.Road();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGuideState_High(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// GetNumber yields a double, and the cast truncates toward zero, so a Lua value of 2.9
		// reaches SetGuideState_High as 2 and -1.5 as -1.
		int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetGuideState_High(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGuideState_Low(IntPtr L)
	{
		// Same object-then-number pattern as SetGuideState_High: slot 1 is the object and slot 2
		// the value, so exactly two arguments are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetGuideState_Low(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetFinishedStepConfigId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// As in the other setters, a fractional id is truncated before it reaches
		// SetFinishedStepConfigId, so 12.6 is stored as 12.
		int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetFinishedStepConfigId(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBreakOffGroupStepState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Same truncating conversion, applied to the value handed to SetBreakOffGroupStepState.
		int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBreakOffGroupStepState(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGuideState_High(IntPtr L)
	{
		// The getter wrappers take only the object. Each pushes its C# result as one Lua value and
		// returns 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		int val = obj.GetGuideState_High();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGuideState_Low(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		int val = obj.GetGuideState_Low();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFinishedStepConfigId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// The int comes back to Lua as a number, so a script can compare it directly against ids
		// it passed to SetFinishedStepConfigId.
		int val = obj.GetFinishedStepConfigId();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBreakOffGroupStepState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		int val = obj.GetBreakOffGroupStepState();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBgm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Boolean setters read slot 2 with GetBoolean rather than GetNumber. The bool-typed
		// parameter is what separates this group from the int setters above.
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetBgm(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetEffect(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetPush(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVibration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetVibration(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAutoMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Same two-argument boolean pattern, applied to the auto mode flag.
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetAutoMode(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetNotification(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNotificationLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// SetNotificationLocal and SetNotification are separate entries, each with its own boolean
		// argument.
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetNotificationLocal(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnalogStick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool paramValue = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetAnalogStick(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetHighSpec(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Takes the same object-plus-boolean arguments as the other flag setters, although the
		// local variable has a different name.
		bool on = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetHighSpec(on);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLoginCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// The login count goes through the same double-to-int truncation, so a script passing 5.0
		// or 5.9 stores 5.
		int paramValue = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetLoginCount(paramValue);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddEnteredStage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// The stage id is truncated here and again in IsEnteredStage. For example,
		// AddEnteredStage(3.7) records stage 3, and IsEnteredStage(3.2) then finds it.
		int stageId = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddEnteredStage(stageId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBGMState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Each bool getter pushes a Lua boolean, so false tests as false in a Lua if statement.
		bool val = obj.GetBGMState();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEffectState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetEffectState();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPushState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetPushState();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVibState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetVibState();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAutoMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetAutoMode();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnableNotificationForServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Unlike GetEnableNotification, this getter returns an int, which reaches Lua as a number.
		// In Lua, 0 counts as true in a condition, so scripts must compare the value explicitly
		// rather than test it directly.
		int val = obj.GetEnableNotificationForServer();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnableNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Returns a bool, unlike GetEnableNotificationForServer just above, even though the two
		// names are close.
		bool val = obj.GetEnableNotification();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnableNotificationLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetEnableNotificationLocal();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnableAnalogStick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		bool val = obj.GetEnableAnalogStick();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideDamageEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Although its name sounds like an action, HideDamageEffect is called with no argument
		// besides the object here and returns a bool that is pushed to Lua.
		bool val = obj.HideDamageEffect();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLoginCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Pairs with SetLoginCount, returning the stored count as a Lua number.
		int val = obj.GetLoginCount();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsEnteredStage(IntPtr L)
	{
		// Needs two arguments, the object and a stage id. It is the only wrapper in this group
		// that takes an argument and also returns a result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		int stageId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool val = obj.IsEnteredStage(stageId);
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getUserAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// The returned string is pushed as a Lua value, and the wrapper returns 1.
		string val = obj.getUserAccount();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUserAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// GetLuaString reads slot 2 as the account string passed to setUserAccount, and the
		// wrapper pushes nothing back.
		string ua = LuaScriptMgr.GetLuaString(L, 2);
		obj.setUserAccount(ua);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getPlatFormServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Pushes the string from getPlatFormServer as the single result.
		string val = obj.getPlatFormServer();
		LuaScriptMgr.Push(L, val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getSPID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SettingsDataHandler obj = (SettingsDataHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "SettingsDataHandler");
		// Pushes the string from getSPID as the single result, following the same pattern as the
		// other string getters.
		string val = obj.getSPID();
		LuaScriptMgr.Push(L, val);
		return 1;
	}
}
