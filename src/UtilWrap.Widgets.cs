/*
 * Exposes static UI helpers on Util to Lua scripts as native callbacks, each one called by Lua
 * with its arguments on the stack that L points to. Every wrapper runs in the same order: check
 * the argument count, read each argument from its 1-based stack slot and convert it to the C# type
 * the Util method expects, call that method, then push any result and return how many values were
 * pushed. Every wrapper except ActiveChildren takes a GameObject in slot 1. A wrapper returns 0
 * when Util returns nothing, and 1 after pushing a single string, int, float or bool. The wrappers
 * keep no state of their own, so the order of calls between them is set only by whatever Util
 * does.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class UtilWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as callable from native code as a
	/// LuaCSFunction. Ahead-of-time compiled Unity builds need it to produce an entry point that
	/// the Lua runtime can invoke. Every wrapper below carries the same attribute for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTweenAlphaEnabled(IntPtr L)
	{
		// The count is checked before any slot is read. Each later read can then treat slots 1 and
		// 2 as the caller's arguments and not as leftover stack contents.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Lua stack slots are 1-based, so slot 1 is the first argument. The explicit cast throws
		// InvalidCastException if GetUnityObject returns a non-GameObject. A null reference passes
		// the cast unchanged and reaches Util as null.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is read as a C# bool and passed as the second Util argument.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetTweenAlphaEnabled( arg0, arg1);
		// Under the Lua C function convention the return value is the number of results left on
		// the stack. Returning 0 gives the Lua caller no values back.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTweenerTime(IntPtr L)
	{
		// This wrapper takes three arguments: the object and two numbers, kept in the same order
		// for Util.SetTweenerTime.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Lua numbers arrive as double, and the cast rounds to the nearest float. For example, 0.1
		// becomes 0.100000001, which is close enough for timing values but not bit-exact.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 maps to the third Util parameter. Swapping slots 2 and 3 on the Lua side swaps
		// the two time values without any error.
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		Util.SetTweenerTime( arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddTweenAlphaFinishedFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetLuaFunction turns the Lua value in slot 2 into a LuaInterface.LuaFunction object.
		// That object is the C#-side handle Util receives for the script function.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddTweenAlphaFinishedFunc( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddTweenPositionFinishedFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same shape as the alpha variant: object in slot 1, Lua function in slot 2, both handed
		// straight to Util.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddTweenPositionFinishedFunc( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayTweenPostionFinishedFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The Lua function from slot 2 is passed unchanged to Util.PlayTweenPostionFinishedFunc,
		// using the spelling of that method as it stands.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.PlayTweenPostionFinishedFunc( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddTweenScaleFinishedFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 must hold a Lua function for GetLuaFunction to produce the handle passed to Util.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.AddTweenScaleFinishedFunc( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayForward_FinishedEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The forward and reverse finished-event wrappers below differ only in which Util method
		// receives the same two arguments.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.UITweenPlayForward_FinishedEvent( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayReverse_FinishedEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.UITweenPlayReverse_FinishedEvent( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayForwardOnceMore(IntPtr L)
	{
		// This one-argument wrapper reads only slot 1 and passes nothing else to Util.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.UITweenPlayForwardOnceMore( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayReverseOnceMore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Mirrors UITweenPlayForwardOnceMore: one object argument and no return value.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.UITweenPlayReverseOnceMore( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayForwardAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The (int) cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2. A double
		// outside the int range gives an unspecified value in an unchecked context.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.UITweenPlayForwardAll( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayReverseAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same truncation as the forward variant applies here, so Lua callers should pass whole
		// numbers.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.UITweenPlayReverseAll( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayForwardAll_OnFinishedDisableGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Two arguments, with slot 2 truncated to int before
		// Util.UITweenPlayForwardAll_OnFinishedDisableGo is called.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.UITweenPlayForwardAll_OnFinishedDisableGo( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UITweenPlayReverseAll_OnFinishedDisableGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Reverse counterpart of the wrapper above, with identical argument handling.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.UITweenPlayReverseAll_OnFinishedDisableGo( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UISetLightAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is narrowed from double to float before Util.UISetLightAll receives it.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.UISetLightAll( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLabelText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetLuaString reads slot 2 as a C# string for Util.SetLabelText.
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetLabelText( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLabelText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The string from Util is pushed onto the Lua stack as the value that the Lua call
		// returns.
		string o = Util.GetLabelText( arg0);
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that exactly one result, the pushed string, is on the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLabelHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The int height is pushed as a Lua number. A result of 120 therefore reads as 120 in the
		// script.
		int o = Util.GetLabelHeight( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLabelColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetColor reads slot 2 as a UnityEngine.Color value and hands it to Util.
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
		Util.SetLabelColor( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUIWidgetWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Width is truncated to int, so passing 100.7 from Lua sets 100.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetUIWidgetWidth( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUIWidgetHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Height uses the same truncation as width, so 64.99 becomes 64.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetUIWidgetHeight( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUIWidgetAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Alpha is narrowed to float and passed without any clamping in this wrapper.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetUIWidgetAlpha( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The name string from slot 2 goes to Util.SetSprite as is.
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetSprite( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpriteFillAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The fill amount from slot 2 is narrowed to float. This wrapper applies no range check.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetSpriteFillAmount( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpritePixelPerfect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// A single-object call with nothing returned to Lua.
		Util.SetSpritePixelPerfect( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpriteColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Color comes from slot 2 in the same way as in SetLabelColor.
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
		Util.SetSpriteColor( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpriteAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The string in slot 2 is handed to Util.SetSpriteAtlas unchanged.
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetSpriteAtlas( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Three arguments: the object, then two strings from slots 2 and 3 in that order.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		Util.SetTexture( arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TestGetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Takes only the object and returns nothing to Lua.
		Util.TestGetTexture( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetThumbTexture(IntPtr L)
	{
		// Four arguments are expected, and each has its own conversion below.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Slot 3 is truncated toward zero, so 3.5 becomes 3.
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Slot 4 supplies the boolean passed as the last Util argument.
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
		Util.SetThumbTexture( arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// One object argument, forwarded to Util.ClearTexture.
		Util.ClearTexture( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetProgressValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is narrowed to float for Util.SetProgressValue.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetProgressValue( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same float conversion as SetProgressValue, but routed to Util.SetSliderValue.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		Util.SetSliderValue( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMulSliderValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is a boolean flag that follows the float value from slot 2.
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		Util.SetMulSliderValue( arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToggleIsEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is read as a bool and forwarded to Util.SetToggleIsEnabled.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetToggleIsEnabled( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMuliSliderNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The count in slot 2 is truncated to int.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetMuliSliderNum( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToggleEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetToggleEnabled( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToggleEnabledSetActiveSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same arguments as SetToggleEnabled, routed to a different Util method.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetToggleEnabledSetActiveSprite( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetToggle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The bool result of Util.GetToggle is pushed as a Lua boolean, and the method returns 1.
		bool o = Util.GetToggle( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetToggleState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// One object argument, and nothing is returned to Lua.
		Util.ResetToggleState( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToggle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is the bool state passed to Util.SetToggle.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetToggle( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToggleSelect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Only the object in slot 1 is read.
		Util.SetToggleSelect( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddToggleChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Three arguments: the object, the Lua function in slot 2, and any value in slot 3.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// GetVarObject accepts a value of any type from slot 3. It reaches Util as System.Object
		// alongside the function handle.
		System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.AddToggleChange( arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ActiveChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is requested as a Transform, not a GameObject. If the returned object is not a
		// Transform, the cast throws InvalidCastException.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.ActiveChildren( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Forwards a single GameObject to Util.ResetPosition.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.ResetPosition( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetScrollViewDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 supplies the bool that Util.SetScrollViewDrag receives.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetScrollViewDrag( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScrollViewCenterOn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The second argument is a Transform, read with the same cast rules as slot 1.
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		Util.ScrollViewCenterOn( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCenterOnFinishedWithData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is the Lua function and slot 3 is an arbitrary value. Both are forwarded in that
		// order.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Util.AddCenterOnFinishedWithData( arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTableSortDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The Lua function in slot 2 is passed to Util.SetTableSortDelegate.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetTableSortDelegate( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGridSortDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same handling as SetTableSortDelegate, but for Util.SetGridSortDelegate.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Util.SetGridSortDelegate( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTableRepositionNow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// One object argument and no return value.
		Util.SetTableRepositionNow( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGridRepositionNow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Util.SetGridRepositionNow( arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGridColumnLimit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The int result is pushed, and 1 is returned to signal one value.
		int o = Util.GetGridColumnLimit( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGridCellHeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The float result is pushed as a Lua number. A float such as 40.5 converts to double
		// exactly.
		float o = Util.GetGridCellHeight( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GridAddChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Both slots are read as GameObjects. A wrong type in either slot makes its cast throw
		// before Util.GridAddChild runs.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		Util.GridAddChild( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetInputValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The text in slot 2 is passed to Util.SetInputValue.
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.SetInputValue( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInputValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The string from Util.GetInputValue is pushed and returned as the Lua call's result.
		string o = Util.GetInputValue( arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetInputCharacterLimit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The limit in slot 2 is truncated to int, so 10.9 becomes 10.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.SetInputCharacterLimit( arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UICameraRaycastReturnHitObjLayerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetVector3 reads slot 2 as a UnityEngine.Vector3 value.
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		// The Util result is a single string, which is pushed so that 1 can be returned.
		string o = Util.UICameraRaycastReturnHitObjLayerName( arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
