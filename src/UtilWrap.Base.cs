/*
 * Forwards Lua calls to the static helpers on Util. Each handler reads positional arguments from
 * the Lua stack, converts them to the C# parameter types, calls one Util method, and pushes at
 * most one result. It returns the count of results it pushed. Handlers for overloaded Util methods
 * read the argument count with lua_gettop and pick a form by testing the types from slot 1 onward.
 * Most other handlers check the count first. Field handlers read or write Util's static members
 * directly, and only _CreateUtil builds a Util instance.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The handlers of the first entries UtilWrap.Register lists (number and string helpers, clicks,
/// Lua paths, logging, children and tweens), New, GetClassType and the three fields; the other
/// handlers are in UtilWrap.Widgets.cs, UtilWrap.ListsAndResources.cs, UtilWrap.SkeletonsAndBattle.cs,
/// UtilWrap.ObjectsAndSectors.cs and UtilWrap.ParticlesAndServer.cs, in the order Register lists them.
/// </summary>
public partial class UtilWrap
{
	/// <summary>
	/// The Type of Util, not of this wrapper; GetClassType pushes it.
	/// </summary>
	private static Type classType = typeof(Util);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Int(IntPtr L)
	{
		// The argument is read untyped with GetVarObject, so Util.Int gets the raw value and does
		// the whole conversion.
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		int o = Util.Int(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Float(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		// Same untyped read as Int, with the conversion left to Util.Float.
		float o = Util.Float(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Long(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		// Same untyped read, with the conversion left to Util.Long.
		long o = Util.Long(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two whole numbers take the int form, whose upper bound is left out; any fraction takes the
	/// float form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Random(IntPtr L)
	{
		// Lua numbers arrive as doubles, so the integer check below works on the value, not on how
		// it was written.
		LuaScriptMgr.CheckArgsCount(L, 2);
		double arg0 = LuaScriptMgr.GetNumber(L, 1);
		double arg1 = LuaScriptMgr.GetNumber(L, 2);
		// Example: Random(1, 6) and Random(1.0, 6.0) both take the int path, since 1.0 equals
		// Math.Floor(1.0). Random(1, 6.5) takes the float path because 6.5 differs from its floor,
		// 6.
		if (arg0 == Math.Floor(arg0) && arg1 == Math.Floor(arg1))
		{
			int o = Util.Random((int)arg0, (int)arg1);
			LuaScriptMgr.Push(L, o);
		}
		else
		{
			// Both bounds are narrowed to float, and the float result is pushed.
			float o = Util.Random((float)arg0, (float)arg1);
			LuaScriptMgr.Push(L, o);
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCloseGuideValue(IntPtr L)
	{
		// Takes no arguments and pushes the flag Util returns.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.GetCloseGuideValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCloseBattleDebugValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.GetCloseBattleDebugValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments; the long from Util is pushed as the single result.
		long o = Util.GetTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectLayer(IntPtr L)
	{
		// The overload is chosen from the argument count and the types starting at slot 1.
		int count = LuaDLL.lua_gettop(L);

		// The string-layer form is tested before the int form.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameObject), typeof(string)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			Util.SetGameObjectLayer(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameObject), typeof(int)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			// The cast truncates toward zero: 3.7 becomes layer 3, and -3.7 becomes -3.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			Util.SetGameObjectLayer(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other count or type combination ends here with a raised Lua error, so the return
			// is not reached.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.SetGameObjectLayer");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGuideCameraScreenPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Exactly three arguments, each fetched as a GameObject; the Vector3 result is pushed as
		// one value.
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		GameObject arg1 = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		GameObject arg2 = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		Vector3 o = Util.GetGuideCameraScreenPos(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Child(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The GameObject form is tested first, and a Transform in slot 1 falls through to the
		// second branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameObject), typeof(string)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			GameObject o = Util.Child(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(string)))
		{
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			GameObject o = Util.Child(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// A wrong count or types raise a Lua error naming Util.Child.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.Child");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Peer(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same two-form dispatch as Child, GameObject before Transform.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameObject), typeof(string)))
		{
			GameObject arg0 = (GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			GameObject o = Util.Peer(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(string)))
		{
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			GameObject o = Util.Peer(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// A wrong count or types raise a Lua error naming Util.Peer.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.Peer");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Vibrate(IntPtr L)
	{
		// Takes no arguments, and nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.Vibrate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// One string in, one string out; Util.Encode does the work.
		string o = Util.Encode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// One string in, one string out; Util.Decode does the work.
		string o = Util.Decode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNumeric(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string is handed to Util.IsNumeric, and its boolean is pushed.
		bool o = Util.IsNumeric(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HashToMD5Hex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string is passed to Util.HashToMD5Hex unchanged, and the resulting string is pushed.
		string o = Util.HashToMD5Hex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int md5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string is passed to Util.md5 unchanged, and the resulting string is pushed.
		string o = Util.md5(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int md5file(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string is passed to Util.md5file unchanged, and the resulting string is pushed.
		string o = Util.md5file(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must resolve to a Transform.
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		Util.ClearChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearMemory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and pushes nothing.
		Util.ClearMemory();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Passes the string to Util.IsNumber, a separate Util method from IsNumeric, and pushes
		// its boolean.
		bool o = Util.IsNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFileText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string result of Util.GetFileText is pushed as it is.
		string o = Util.GetFileText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The handler is read untyped with GetVarObject, so any Lua value reaches Util.AddClick.
		// The AddButton handlers below use GetLuaFunction instead.
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Util.AddClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClickOnceEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// Same untyped handler read as AddClick.
		Util.AddClickOnceEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClickWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// Slots 2 and 3 are both passed on untyped.
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.AddClickWithData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClickClearWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		// Same untyped handler and data as AddClickWithData.
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.AddClickClearWithData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonLastClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Slot 2 is read as a LuaFunction, and Util's boolean result is pushed back.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		bool o = Util.AddButtonLastClick(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveButtonLastClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Takes only the GameObject; no function is passed.
		Util.RemoveButtonLastClick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonFirstClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Mirrors AddButtonLastClick, including the pushed boolean.
		bool o = Util.AddButtonFirstClick(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveButtonFirstClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Takes only the GameObject; no function is passed.
		Util.RemoveButtonFirstClick(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonLastOneShotClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Unlike AddButtonLastClick, nothing is pushed back.
		Util.AddButtonLastOneShotClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Slot 2 is read as a LuaFunction; nothing is returned to Lua.
		Util.AddButtonClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonClickWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// The function comes from slot 2 and the untyped data from slot 3.
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.AddButtonClickWithData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonClickWithGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Two arguments only: the GameObject and the function.
		Util.AddButtonClickWithGameObject(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPressWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		// Same argument layout as AddButtonClickWithData.
		Util.AddPressWithData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string that Util.LuaPath returns is pushed.
		string o = Util.LuaPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The string that Util.SearchLuaPath returns is pushed.
		string o = Util.SearchLuaPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Pushes nothing; the string goes to Util.AddLuaPath.
		Util.AddLuaPath(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Pushes nothing; the string goes to Util.RemoveLuaPath.
		Util.RemoveLuaPath(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The message is read with GetLuaString and passed on unchanged.
		Util.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Same as Log, routed to Util.LogWarning.
		Util.LogWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Same as Log, routed to Util.LogError.
		Util.LogError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// Two strings follow the GameObject, and the Component that Util returns is pushed.
		Component o = Util.AddComponent(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadPrefab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The GameObject that Util.LoadPrefab returns is pushed.
		GameObject o = Util.LoadPrefab(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Every argument after the module and function names is passed on to Lua as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallMethod(IntPtr L)
	{
		// No CheckArgsCount here; the count includes the two name strings.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Math.Max keeps the length from going negative. With one argument the length is 0 rather
		// than -1, which would throw. Example: ("m", "f", 7, "x") gives count 4 and a length of 2.
		object[] objs2 = new object[Math.Max(0, count - 2)];
		for (int i = 0; i < objs2.Length; i++)
		{
			// Element i comes from slot i + 3, so element 0 is the first argument after the two
			// names.
			objs2[i] = LuaScriptMgr.GetVarObject(L, i + 3);
		}
		object[] o = Util.CallMethod(arg0, arg1, objs2);
		// The returned array is pushed as a single value, which is why 1 is returned.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must resolve to a Component.
		Component arg0 = (Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(Component));
		Util.DestroyInstance(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		Transform arg1 = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		// Slots 1 and 2 are passed in that order.
		Util.AddChild(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		// Slot 1 must resolve to a Transform.
		Util.RemoveAllChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertIntToStringWithComma(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both casts truncate, so 1234.9 becomes 1234.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = Util.ConvertIntToStringWithComma(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoxColliderSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The three doubles are narrowed to float before the call.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		Util.SetBoxColliderSize(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoxColliderEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// GetBoolean reads slot 2 as the flag.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetBoxColliderEnabled(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSliderBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must resolve to a UISlider.
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetSliderBar(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// The colour argument may be left out, giving Util's default red.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int fontColorSet(IntPtr L)
	{
		// The count only decides whether the optional third argument is present.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// Three or more arguments select the three-parameter overload, and anything past slot 3 is
		// ignored.
		string o = count >= 3 ? Util.fontColorSet(arg0, arg1, LuaScriptMgr.GetLuaString(L, 3)) : Util.fontColorSet(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpawnManagerDespawn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must resolve to a Transform.
		Transform arg0 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		Util.SpawnManagerDespawn(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIPlayTween_PlayAllTweenInChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Slot 1 must resolve to a GameObject.
		Util.UIPlayTween_PlayAllTweenInChildren(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIPlayTween_Play(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Slot 2 is read as a boolean and passed on.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.UIPlayTween_Play(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UITweenAlphaAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject arg0 = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// Both numbers are narrowed to float before the call.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		Util.UITweenAlphaAll(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance.
		if (count == 0)
		{
			Util obj = new Util();
			// The new Util is pushed as an object.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument raises a Lua error, so the return below is not reached.
			LuaDLL.luaL_error(L, "invalid arguments to method: Util.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes Util's Type as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_userNewScaleMethod(IntPtr L)
	{
		// A static member, so the indexed object in slot 1 is never read.
		LuaScriptMgr.Push(L, Util.userNewScaleMethod);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_userNewScaleMethod(IntPtr L)
	{
		// Slot 3 holds the new value, after the table and the key.
		Util.userNewScaleMethod = LuaScriptMgr.GetBoolean(L, 3);
		// Nothing is pushed back after an assignment.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataPath(IntPtr L)
	{
		// The value is read at the time of each access, not captured at registration.
		LuaScriptMgr.Push(L, Util.DataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetVersion(IntPtr L)
	{
		// Read at the time of each access from Util's static member.
		LuaScriptMgr.Push(L, Util.TargetVersion);
		return 1;
	}
}
