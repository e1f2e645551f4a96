/*
 * Gives Lua a fixed set of UnityEngine.KeyCode values. The static enums array pairs each Lua-side
 * name with a small callback that pushes one enum constant and reports one result. Register hands
 * that array to LuaScriptMgr.RegisterLib, with no property entries and no base type. KeyCode
 * members missing from the array can still be produced through IntToEnum, which converts a Lua
 * number into the enum. Nothing changes after the array is built, so every callback pushes the
 * same value on each call.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds the enum UnityEngine.KeyCode to Lua under the global name "KeyCode".
/// </summary>
public class KeyCodeWrap
{
	/// <summary>
	/// A static field initializer fills this array, and the runtime runs it before Register or any
	/// callback first touches the class, so the array is complete when RegisterLib reads it. Only
	/// the names listed here get a dedicated getter. Any other KeyCode member needs both a new line
	/// here and a matching getter below, or has to go through IntToEnum.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", GetNone),
		new LuaMethod("Backspace", GetBackspace),
		new LuaMethod("Tab", GetTab),
		new LuaMethod("Return", GetReturn),
		new LuaMethod("Escape", GetEscape),
		new LuaMethod("Space", GetSpace),
		new LuaMethod("Alpha0", GetAlpha0),
		new LuaMethod("Alpha1", GetAlpha1),
		new LuaMethod("Alpha2", GetAlpha2),
		new LuaMethod("Alpha3", GetAlpha3),
		new LuaMethod("Alpha4", GetAlpha4),
		new LuaMethod("Alpha5", GetAlpha5),
		new LuaMethod("Alpha6", GetAlpha6),
		new LuaMethod("Alpha7", GetAlpha7),
		new LuaMethod("Alpha8", GetAlpha8),
		new LuaMethod("Alpha9", GetAlpha9),
		new LuaMethod("A", GetA),
		new LuaMethod("B", GetB),
		new LuaMethod("C", GetC),
		new LuaMethod("D", GetD),
		new LuaMethod("E", GetE),
		new LuaMethod("F", GetF),
		new LuaMethod("G", GetG),
		new LuaMethod("H", GetH),
		new LuaMethod("I", GetI),
		new LuaMethod("J", GetJ),
		new LuaMethod("K", GetK),
		new LuaMethod("L", GetL),
		new LuaMethod("M", GetM),
		new LuaMethod("N", GetN),
		new LuaMethod("O", GetO),
		new LuaMethod("P", GetP),
		new LuaMethod("Q", GetQ),
		new LuaMethod("R", GetR),
		new LuaMethod("S", GetS),
		new LuaMethod("T", GetT),
		new LuaMethod("U", GetU),
		new LuaMethod("V", GetV),
		new LuaMethod("W", GetW),
		new LuaMethod("X", GetX),
		new LuaMethod("Y", GetY),
		new LuaMethod("Z", GetZ),
		new LuaMethod("UpArrow", GetUpArrow),
		new LuaMethod("DownArrow", GetDownArrow),
		new LuaMethod("RightArrow", GetRightArrow),
		new LuaMethod("LeftArrow", GetLeftArrow),
		new LuaMethod("Home", GetHome),
		new LuaMethod("End", GetEnd),
		new LuaMethod("PageUp", GetPageUp),
		new LuaMethod("PageDown", GetPageDown),
		new LuaMethod("Menu", GetMenu),
		new LuaMethod("Mouse0", GetMouse0),
		new LuaMethod("Mouse1", GetMouse1),
		new LuaMethod("Mouse2", GetMouse2),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		// Unlike the class wrappers, this overload receives only the library name, the enum type
		// and the method array.
		LuaScriptMgr.RegisterLib(L, "KeyCode", typeof(UnityEngine.KeyCode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNone(IntPtr L)
	{
		// Each getter below has this shape: push one constant and return 1, so Lua sees exactly
		// one result. Push is given the enum value itself, and how it is represented on the Lua
		// side is decided inside LuaScriptMgr.Push.
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBackspace(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Backspace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTab(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Tab);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReturn(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Return);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEscape(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Escape);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpace(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Space);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha0(IntPtr L)
	{
		// Alpha0 through Alpha9 are registered under the same spelling as the enum members, so a
		// lookup by name in Lua matches the C# name exactly.
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha1(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha2(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha3(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha4(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha5(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha5);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha6(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha6);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha7(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha7);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha8(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha8);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlpha9(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Alpha9);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetA(IntPtr L)
	{
		// Each of the letter getters A to Z pushes the enum member of the same single-letter name.
		// Lua names are case-sensitive, so scripts must use the upper-case spelling given in the
		// array.
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.A);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetB(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetD(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.E);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetF(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.F);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetG(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.G);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetH(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.H);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetI(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.I);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetJ(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.J);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetK(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.K);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.L);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetM(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.M);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetN(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.N);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetO(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.O);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.P);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQ(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Q);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.R);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetS(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.S);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetU(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.U);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetV(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.V);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetW(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.W);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetX(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.X);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetZ(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Z);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpArrow(IntPtr L)
	{
		// The four arrow getters each push their own constant. The array lists them in the order
		// up, down, right, left, which is also the order of the methods here.
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.UpArrow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDownArrow(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.DownArrow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRightArrow(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.RightArrow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLeftArrow(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.LeftArrow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHome(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Home);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnd(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.End);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPageUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.PageUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPageDown(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.PageDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMenu(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Menu);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouse0(IntPtr L)
	{
		// The mouse button constants belong to the same enum as the keyboard keys, so these values
		// can be passed wherever a KeyCode argument is read, such as InputWrap.GetKey.
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Mouse0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouse1(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Mouse1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMouse2(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.KeyCode.Mouse2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// No argument count check is made. lua_tonumber gives 0 when slot 1 is empty or holds
		// neither a number nor a numeric string, so IntToEnum() yields the enum value whose
		// underlying number is 0. The double is then truncated toward zero, so 5.8 becomes 5.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// C# allows any int to be cast to an enum, so a number that matches no named member still
		// produces a KeyCode value rather than an error. No range check is made.
		UnityEngine.KeyCode o = (UnityEngine.KeyCode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
