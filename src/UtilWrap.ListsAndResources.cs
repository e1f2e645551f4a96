/*
 * Lets Lua scripts call static Util operations. Each private static method here fits the
 * LuaCSFunction delegate and follows the same steps: check how many arguments Lua passed on state
 * L, read them by stack position starting at 1, convert them to C# types, call the Util method of
 * the same name, and push any return value back. The count check always comes before the first
 * read, so no slot is read unless Lua passed exactly the expected number. The returned integer
 * tells Lua how many results were pushed: 0 for void calls and 1 for calls that return a value.
 * The wrappers keep no state of their own.
 */
using System;
using LuaInterface;

public partial class UtilWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method as a callback that native code calls, which
	/// ahead-of-time compiled builds need before a static method can be handed to the Lua runtime
	/// as a function pointer. Every wrapper below repeats this shape. This one reads two
	/// GameObjects from slots 1 and 2, a number from slot 3 and a Lua function from slot 4. That
	/// function reaches Util as a LuaFunction reference, which can be called after this wrapper has
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OrNavgationSetOnPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Lua numbers arrive as double, and this cast narrows the value to float. Float keeps
		// about seven significant digits, so 0.123456789 becomes roughly 0.1234568.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		Util.OrNavgationSetOnPath(arg0, arg1, arg2, arg3);
		// Returning 0 tells Lua that no values were pushed, so the Lua call evaluates to nothing.
		return 0;
	}

	/// <summary>
	/// Nothing is pushed, so a Lua caller gets no direct return value despite the getter-like name.
	/// The only way back to Lua in this code is the function in slot 2, which is handed to Util.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDefaultNavTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.GetDefaultNavTime(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCounterValue(IntPtr L)
	{
		// Exactly six arguments: a GameObject in slot 1, then five numbers in slots 2 to 6. The
		// numbers go to Util in stack order as arg1 to arg5, so reordering the Lua call reorders
		// what Util receives.
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The int cast truncates toward zero, so 3.7 becomes 3 and -2.5 becomes -2. A value
		// outside the int range produces an unspecified result in unchecked C#. The same
		// truncation applies to every (int)GetNumber read in this class.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
		Util.SetCounterValue(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCounterValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The int from Util is pushed as a Lua number, and returning 1 makes it the single result
		// of the Lua call.
		int o = Util.GetCounterValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetCounterValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is truncated to an int before Util sees it, so a fractional value passed from Lua
		// loses its fraction.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.ResetCounterValue(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// A GameObject and a Lua function are read and both are handed to Util. This wrapper itself
	/// registers nothing and keeps no reference to the function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddUICounterClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddUICounterClick(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Same shape as AddUICounterClick: the GameObject from slot 1 and the function from slot 2 go
	/// straight to Util.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTabClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddTabClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTabLabelText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is read as a Lua string and passed on without any checks here.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetTabLabelText(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTabSelect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Takes only the GameObject and pushes nothing back.
		Util.DoTabSelect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTabSelectTarget(IntPtr L)
	{
		// A count of 0 means Lua must call this with no arguments at all; the GameObject Util
		// returns is the only value pushed.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = Util.GetTabSelectTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// SetUIWidgetGray and SetUIWidgetNormal share one signature, a single GameObject and no
	/// result. They differ only in which Util method they call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIWidgetGray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetUIWidgetGray(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIWidgetNormal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetUIWidgetNormal(arg0);
		return 0;
	}

	/// <summary>
	/// The three SetSkeletonModel wrappers differ in arity. Gray and Normal take just the
	/// GameObject, while Dark also needs a boolean in slot 2, so calling Dark with one argument
	/// fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonModelGray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetSkeletonModelGray(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonModelDark(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The boolean is read by GetBoolean and handed to Util unchanged.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetSkeletonModelDark(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonModelNormal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetSkeletonModelNormal(arg0);
		return 0;
	}

	/// <summary>
	/// SetSkeletonAnimationStop and SetSkeletonAnimationNormal both take one GameObject, push
	/// nothing and return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonAnimationStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetSkeletonAnimationStop(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkeletonAnimationNormal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetSkeletonAnimationNormal(arg0);
		return 0;
	}

	/// <summary>
	/// SetButtonEnabled and GetButtonEnabled form a pair on the same GameObject. The setter takes a
	/// boolean in slot 2 and returns nothing; the getter takes only the object and pushes one
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetButtonEnabled(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButtonEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The bool result is pushed as a Lua boolean, and the single result is counted by
		// returning 1.
		bool o = Util.GetButtonEnabled(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDarkAll(IntPtr L)
	{
		// Takes a GameObject and a boolean, passes both to Util and pushes nothing.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetDarkAll(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPanelComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The number in slot 2 is truncated to an int before the call. Util's bool result is
		// pushed back, so Lua receives true or false.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = Util.AddPanelComponent(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovePanelComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Takes only the GameObject; unlike AddPanelComponent it pushes no result.
		Util.RemovePanelComponent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetUIDepth pushes the int that Util returns, and SetUIDepth below sends a truncated int
		// the other way.
		int o = Util.GetUIDepth(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetUIDepth(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourcesLoad(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// ResourcesLoad and ResourceLoad further down differ by one letter and in result type.
		// This one pushes a GameObject; the other pushes a UnityEngine.Object. A Lua call that
		// uses the wrong name gets the other Util method.
		UnityEngine.GameObject o = Util.ResourcesLoad(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAsset(IntPtr L)
	{
		// The path string and the function are passed to Util. Nothing is pushed, so a Lua caller
		// gets no loaded object directly from this call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.LoadAsset(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAssetList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// A Lua table and two Lua functions are read. The functions keep their stack order, slot 2
		// going to arg1 and slot 3 to arg2, so swapping them in Lua swaps them for Util.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		Util.LoadAssetList(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAssetArray(IntPtr L)
	{
		// Identical to LoadAssetList in arguments and result; only the Util target differs.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		Util.LoadAssetArray(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceLoad(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The pushed value is the UnityEngine.Object that Util returns, typed more broadly than
		// the GameObject from ResourcesLoad.
		UnityEngine.Object o = Util.ResourceLoad(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadResource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Takes a path string and a boolean, in that order.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.UnloadResource(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAllResource(IntPtr L)
	{
		// Needs no arguments and pushes nothing.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.UnloadAllResource();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIEventListenerClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Takes a GameObject and a function, passes both to Util and pushes nothing.
		Util.SetUIEventListenerClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WaitSecondsFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The delay in slot 1 is narrowed from double to float. The table from slot 2 and the
		// function from slot 3 are passed on as they are.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		Util.WaitSecondsFunc(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetCameraViewPort(IntPtr L)
	{
		// Zero arguments and no result; Lua must call it with nothing.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.ResetCameraViewPort();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceCameraUpdateTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// ForceCameraUpdateTransform and SetAnchorCamera below each take a single GameObject and
		// push nothing.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.ForceCameraUpdateTransform(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnchorCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetAnchorCamera(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListContentUpdate(IntPtr L)
	{
		// The following list wrappers all take the list GameObject in slot 1.
		// SetListContentUpdate, SetListContentClick, SetListPageIndexChanged, SetListDragStart and
		// SetListDragFinished each pair it with one Lua function from slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetListContentUpdate(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListContentClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetListContentClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListPageIndexChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetListPageIndexChanged(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The data arrives as a LuaTable reference, not as copied C# values, and goes straight to
		// Util.
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		Util.SetListData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListJumpTo(IntPtr L)
	{
		// SetListJumpTo and SetListScrollToIndex truncate slot 2 to an int, while SetListScrollTo
		// below narrows it to a float. Passing 2.5 gives 2 to the first two wrappers and 2.5 to
		// the third.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetListJumpTo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListScrollToIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetListScrollToIndex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListScrollTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetListScrollTo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListConstrainToNextCell(IntPtr L)
	{
		// SetListConstrainToNextCell, SetListDisableDragIfFits, SetListDisableDrag and
		// SetListEnabled all take the list object plus one boolean and push nothing.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetListConstrainToNextCell(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListDisableDragIfFits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetListDisableDragIfFits(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListCellTemplateName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The string in slot 2 is forwarded as read.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetListCellTemplateName(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetListCellData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 and slot 2 are both GameObjects, passed in that order. Util's LuaTable result is
		// pushed back as the single return value.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		LuaTable o = Util.GetListCellData(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetListCellDataIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Same two GameObject arguments as GetListCellData, but pushes an int instead of a table.
		int o = Util.GetListCellDataIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearListCells(IntPtr L)
	{
		// ClearListCells and ClearListDatas both take only the list object and push nothing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.ClearListCells(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearListDatas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.ClearListDatas(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetListCellNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetListCellNum pushes an int, and SetListCellNum below sends a truncated int from slot
		// 2.
		int o = Util.GetListCellNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListCellNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetListCellNum(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetListMaxPerLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Takes only the list object and pushes the int Util returns.
		int o = Util.GetListMaxPerLine(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListDisableDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetListDisableDrag(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListDragStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetListDragStart(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListDragFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetListDragFinished(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetListEnabled(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendHttpRequest(IntPtr L)
	{
		// Takes a string, a table and a function, passes them to Util in that order and pushes
		// nothing.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		Util.SendHttpRequest(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseHashtableToLuatable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject reads a .NET object that was pushed to Lua as userdata, with the expected
		// type given as Hashtable. The cast then types it for Util, and Util's LuaTable result is
		// pushed as the one return value.
		System.Collections.Hashtable arg0 = (System.Collections.Hashtable)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Hashtable));
		LuaTable o = Util.ParseHashtableToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseMonsterDictionaryToLuatable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Works the same way as ParseHashtableToLuatable, but the expected .NET type is a
		// dictionary from string to a list of ResMonster. The identical generic type has to appear
		// both in the typeof argument and in the cast.
		System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ResMonster>> arg0 = (System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<ResMonster>>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ResMonster>>));
		LuaTable o = Util.ParseMonsterDictionaryToLuatable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
