/*
 * Exposes the static members of TimeUtil to Lua as a library named TimeUtil. Register pairs each
 * Lua-visible name with a callback in this class and hands the lists to LuaScriptMgr.RegisterLib,
 * after which Lua calls land in the static callbacks below. Each callback reads its arguments from
 * the Lua stack by position, forwards them to the matching TimeUtil member, pushes any result and
 * returns how many values it pushed. State seen by Lua lives in TimeUtil's static fields, three of
 * which Lua may also assign.
 */
using System;
using LuaInterface;

public class TimeUtilWrap
{
	public TimeUtilWrap() {}

	/// <summary>
	/// Cached once so GetClassType pushes the same Type object on every call instead of evaluating
	/// typeof each time.
	/// </summary>
	private static Type classType = typeof(TimeUtil);
	public static void Register(IntPtr L)
	{
		// Each entry binds the Lua name on the left to a callback here; the names keep TimeUtil's
		// spelling, so Lua must call IntToDataTime and getDateIntFromString exactly as written.
		// New is the exception: it maps to the constructor wrapper rather than a TimeUtil method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTimeTextTemplate", SetTimeTextTemplate),
			new LuaMethod("SetServiceTime", SetServiceTime),
			new LuaMethod("CheckCrossDay", CheckCrossDay),
			new LuaMethod("CheckCrossWeek", CheckCrossWeek),
			new LuaMethod("GetDuration", GetDuration),
			new LuaMethod("GetNow", GetNow),
			new LuaMethod("GetNowInt", GetNowInt),
			new LuaMethod("DateTimeToInt", DateTimeToInt),
			new LuaMethod("DateTimeToMS", DateTimeToMS),
			new LuaMethod("TimeSpanToInt", TimeSpanToInt),
			new LuaMethod("IntToDataTime", IntToDataTime),
			new LuaMethod("IntToTimeSpan", IntToTimeSpan),
			new LuaMethod("GetNextDay", GetNextDay),
			new LuaMethod("GetNextDayInt", GetNextDayInt),
			new LuaMethod("IsSameDayByDateTime2", IsSameDayByDateTime2),
			new LuaMethod("IsSameDayByInt2", IsSameDayByInt2),
			new LuaMethod("IsSameDayByInt", IsSameDayByInt),
			new LuaMethod("IsSameDayByDateTime", IsSameDayByDateTime),
			new LuaMethod("IsSameWeek", IsSameWeek),
			new LuaMethod("FormatTime", FormatTime),
			new LuaMethod("FormatTime2", FormatTime2),
			new LuaMethod("getDateIntFromString", getDateIntFromString),
			new LuaMethod("GetHMSIntFormString", GetHMSIntFormString),
			new LuaMethod("FormatDateTime", FormatDateTime),
			new LuaMethod("New", _CreateTimeUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter leaves the field read-only from Lua, so of these ten only timeOffest,
		// dayOffest and SERVER_TIMEZONE accept assignment.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TIMESCALE", get_TIMESCALE, null),
			new LuaField("DaySpan", get_DaySpan, null),
			new LuaField("DayTimeCount", get_DayTimeCount, null),
			new LuaField("HourTimeCount", get_HourTimeCount, null),
			new LuaField("MinuteTimeCount", get_MinuteTimeCount, null),
			new LuaField("TIME1970", get_TIME1970, null),
			new LuaField("timeOffest", get_timeOffest, set_timeOffest),
			new LuaField("dayOffest", get_dayOffest, set_dayOffest),
			new LuaField("SERVER_TIMEZONE", get_SERVER_TIMEZONE, set_SERVER_TIMEZONE),
			new LuaField("ServerDate", get_ServerDate, null),
		};

		// Lua code can reach none of the callbacks above until this call has registered them under
		// the name TimeUtil, with System.Object given as the base type.
		LuaScriptMgr.RegisterLib(L, "TimeUtil", typeof(TimeUtil), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTimeUtil(IntPtr L)
	{
		// Counts every value on the Lua stack, so an explicit nil argument still counts.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance; any argument at all takes the error
		// branch.
		if (count == 0)
		{
			TimeUtil obj = new TimeUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error that names TimeUtil.New so the script author can find the bad
			// call.
			LuaDLL.luaL_error(L, "invalid arguments to method: TimeUtil.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIMESCALE(IntPtr L)
	{
		// The value is a literal in this wrapper rather than a read of TimeUtil, so Lua sees
		// 10000000 no matter what TimeUtil holds.
		LuaScriptMgr.Push(L, 10000000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DaySpan(IntPtr L)
	{
		// 86400 = 24 * 3600 seconds; DayTimeCount below pushes the same literal, so the two names
		// are interchangeable from Lua.
		LuaScriptMgr.Push(L, 86400);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DayTimeCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, 86400);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HourTimeCount(IntPtr L)
	{
		// 3600 = 60 * 60, and MinuteTimeCount pushes 60; like the day counts these are literals
		// fixed in the wrapper.
		LuaScriptMgr.Push(L, 3600);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinuteTimeCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, 60);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIME1970(IntPtr L)
	{
		// Struct values such as DateTime and TimeSpan go out through PushValue, while ints, longs,
		// strings and booleans use Push throughout this class.
		LuaScriptMgr.PushValue(L, TimeUtil.TIME1970);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeOffest(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeUtil.timeOffest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dayOffest(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeUtil.dayOffest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SERVER_TIMEZONE(IntPtr L)
	{
		// SERVER_TIMEZONE is an int, so unlike the other readable fields it uses Push rather than
		// PushValue.
		LuaScriptMgr.Push(L, TimeUtil.SERVER_TIMEZONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerDate(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeUtil.ServerDate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_timeOffest(IntPtr L)
	{
		// Field setters read the assigned value from stack index 3, whereas the method wrappers
		// below start at index 1; the cast then unboxes it as a TimeSpan.
		TimeUtil.timeOffest = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(System.TimeSpan));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dayOffest(IntPtr L)
	{
		TimeUtil.dayOffest = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(System.TimeSpan));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SERVER_TIMEZONE(IntPtr L)
	{
		// The Lua number is cast to int, which truncates toward zero: 8.9 becomes 8 and -3.5
		// becomes -3.
		TimeUtil.SERVER_TIMEZONE = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeTextTemplate(IntPtr L)
	{
		// The count check runs before any argument is read; the three strings are then passed to
		// TimeUtil in stack order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		TimeUtil.SetTimeTextTemplate(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetServiceTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Any fractional part is dropped by the int cast before TimeUtil.SetServiceTime sees the
		// value, so 1.9 arrives as 1.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		TimeUtil.SetServiceTime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCrossDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// No argument comes from Lua here; the boolean TimeUtil returns is pushed as a Lua
		// boolean.
		System.Boolean o = TimeUtil.CheckCrossDay();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckCrossWeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Boolean o = TimeUtil.CheckCrossWeek();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDuration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GetDuration, GetNowInt and GetNextDayInt all follow this shape: no arguments, one int
		// pushed back.
		System.Int32 o = TimeUtil.GetDuration();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.DateTime o = TimeUtil.GetNow();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNowInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Int32 o = TimeUtil.GetNowInt();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateTimeToInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Expects a wrapped .NET DateTime at index 1, such as one returned to Lua by GetNow or
		// IntToDataTime; the cast unboxes it.
		System.DateTime arg0 = (System.DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(System.DateTime));
		System.Int32 o = TimeUtil.DateTimeToInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateTimeToMS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.DateTime arg0 = (System.DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(System.DateTime));
		// The result is a 64-bit value, pushed through the Int64 overload of Push rather than the
		// Int32 one used by DateTimeToInt.
		System.Int64 o = TimeUtil.DateTimeToMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimeSpanToInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Needs a wrapped TimeSpan, such as one from IntToTimeSpan or the timeOffest field, not a
		// plain Lua number.
		System.TimeSpan arg0 = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(System.TimeSpan));
		System.Int32 o = TimeUtil.TimeSpanToInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToDataTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Truncated by the int cast like every numeric argument here, so 90.5 reaches TimeUtil as
		// 90.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.DateTime o = TimeUtil.IntToDataTime(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.TimeSpan o = TimeUtil.IntToTimeSpan(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.DateTime o = TimeUtil.GetNextDay();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextDayInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Int32 o = TimeUtil.GetNextDayInt();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameDayByDateTime2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The two DateTime values are read from indices 1 and 2 and passed in that order.
		System.DateTime arg0 = (System.DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(System.DateTime));
		System.DateTime arg1 = (System.DateTime)LuaScriptMgr.GetNetObject(L, 2, typeof(System.DateTime));
		System.Boolean o = TimeUtil.IsSameDayByDateTime2(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameDayByInt2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both numbers are truncated to int independently before the comparison, so 10.2 and 10.9
		// both reach TimeUtil as 10.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = TimeUtil.IsSameDayByInt2(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameDayByInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single-argument form passes only one int, so whatever it is compared with comes from
		// TimeUtil's side.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean o = TimeUtil.IsSameDayByInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameDayByDateTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.DateTime arg0 = (System.DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(System.DateTime));
		System.Boolean o = TimeUtil.IsSameDayByDateTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameWeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// One int from Lua is all TimeUtil.IsSameWeek receives; the boolean result goes back as a
		// Lua boolean.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Boolean o = TimeUtil.IsSameWeek(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both numbers are truncated to int and their meaning is left to TimeUtil.FormatTime;
		// FormatTime2 below reads its two arguments the same way.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = TimeUtil.FormatTime(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTime2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = TimeUtil.FormatTime2(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getDateIntFromString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua string is handed over unchanged; parsing it and choosing the returned int are
		// done by TimeUtil.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 o = TimeUtil.getDateIntFromString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHMSIntFormString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same pattern as getDateIntFromString: one string in, one int pushed back.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 o = TimeUtil.GetHMSIntFormString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatDateTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The int, after truncation, is turned into a string by TimeUtil.FormatDateTime and pushed
		// as a Lua string.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.String o = TimeUtil.FormatDateTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
