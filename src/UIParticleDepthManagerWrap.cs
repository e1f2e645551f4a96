/*
 * Exposes UIParticleDepthManager to Lua scripts. Register builds a table of static callbacks and
 * passes it to LuaScriptMgr.RegisterLib, with MonoBehaviour as the base class. Each callback reads
 * its arguments from the Lua stack at L, calls into the component, and returns how many values it
 * pushed back.
 */
using System;
using LuaInterface;

public class UIParticleDepthManagerWrap
    {
        public UIParticleDepthManagerWrap()
		{
		}
        
        private static Type classType = typeof(UIParticleDepthManager);

		public static void Register(IntPtr L)
        {
            LuaMethod[] methods = new LuaMethod[] 
			{
			new LuaMethod("ResetRenderQ", ResetRenderQ),
			new LuaMethod("ResetRenderQ_Automatic", ResetRenderQ_Automatic),
			new LuaMethod("New", _CreateUIParticleDepthManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
			};

			LuaField[] fields = new LuaField[] 
			{
	
			};

            LuaScriptMgr.RegisterLib(L, "UIParticleDepthManager", typeof(UIParticleDepthManager), methods, fields, typeof(UnityEngine.MonoBehaviour));
        }

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateUIParticleDepthManager(IntPtr L)
		{
			// New always raises a Lua error instead of creating an instance.
			LuaDLL.luaL_error(L, "UIParticleDepthManager class does not have a constructor function");
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
            LuaScriptMgr.Push(L, classType);
			
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ResetRenderQ(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Argument 1 is the self object, and GetUnityObjectSelf checks it against the given
			// type name.
			UIParticleDepthManager obj = (UIParticleDepthManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIParticleDepthManager");
			obj.ResetRenderQ();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ResetRenderQ_Automatic(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			UIParticleDepthManager obj = (UIParticleDepthManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIParticleDepthManager");
			obj.ResetRenderQ_Automatic();
			return 0;
		}
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int Lua_Eq(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Both operands are cast with as, so any non-Unity value becomes null.
			UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// This uses Unity's overloaded ==, so a destroyed object compares equal to null.
			bool o = lhs == rhs;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
