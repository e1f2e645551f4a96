/*
 * Exposes IgnoreGameObjectManger to Lua through LuaInterface. Register builds a method table and a
 * read-only field table and hands both to LuaScriptMgr.RegisterLib under the Lua name
 * "IgnoreGameObjectManger". Each static callback reads its arguments from the Lua stack at L,
 * takes the managed instance from index 1, calls the matching member and returns the count of
 * values it pushed. Bad arguments are reported through luaL_error, and scripts cannot construct
 * the type, so they reach it through the Instance field.
 */
using System;
using LuaInterface;

public class IgnoreGameObjectMangerWrap
{
	public  IgnoreGameObjectMangerWrap()
    { }
	
	/// <summary>
	/// Pushed to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(IgnoreGameObjectManger);

	public static void Register(IntPtr L)
	{
		// The strings are the names scripts call. "New" is bound to a function that only raises an
		// error, and "__eq" installs Lua_Eq as the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Reset", Reset),
			new LuaMethod("IgnoreCameraBlockCollisions", IgnoreCameraBlockCollisions),
			new LuaMethod("IgnoreFloorCollisions", IgnoreFloorCollisions),
			new LuaMethod("GetFarStartWall", GetFarStartWall),
			new LuaMethod("GetFarLeftCameraBlockBySector", GetFarLeftCameraBlockBySector),
			new LuaMethod("GetFarRightCameraBlockBySector", GetFarRightCameraBlockBySector),
			new LuaMethod("New", _CreateIgnoreGameObjectManger),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every getter is paired with a null setter, so these fields are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
            new LuaField("Instance", get_Instance, null),
            new LuaField("Floors", get_Floors, null),
            new LuaField("CameraBlocks", get_CameraBlocks, null),
            new LuaField("Doors", get_Doors, null)
		};

		// MonoBehaviour is named as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "IgnoreGameObjectManger", typeof(IgnoreGameObjectManger), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIgnoreGameObjectManger(IntPtr L)
	{
		// In standard Lua, luaL_error raises an error and does not return, so the following return
		// is not reached.
		LuaDLL.luaL_error(L, "IgnoreGameObjectManger class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
        LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        // Index 1 is never read, so this works whether the field is read on the class table or on
        // an instance.
        LuaScriptMgr.Push(L, IgnoreGameObjectManger.Instance);
        return 1;
    }
	
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Floors(IntPtr L)
    {
		// When index 1 is not a managed instance, a table there means Floors was read on the class
		// table, which is reported as an unknown member. Any other value is reported as indexing
		// nil.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		IgnoreGameObjectManger o = (IgnoreGameObjectManger)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Floors");
            }
            else
            {
   				LuaDLL.luaL_error(L, "attempt to index Floors on a nil value");
        	}
		}
        
        // Reached only with a non-null instance, because luaL_error does not return. The array is
        // converted with PushArray rather than pushed as one object.
        LuaScriptMgr.PushArray(L, o.Floors);
		return 1;
    }
	
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CameraBlocks(IntPtr L)
    {
		// Uses the same null and table handling as get_Floors.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		IgnoreGameObjectManger o = (IgnoreGameObjectManger)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CameraBlocks");
            }
            else
            {
   				LuaDLL.luaL_error(L, "attempt to index CameraBlocks on a nil value");
        	}
		}
        
        LuaScriptMgr.PushArray(L, o.CameraBlocks);
		return 1;
    }
	
	
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Doors(IntPtr L)
    {
		// Uses the same null and table handling as get_Floors.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		IgnoreGameObjectManger o = (IgnoreGameObjectManger)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Doors");
            }
            else
            {
   				LuaDLL.luaL_error(L, "attempt to index Doors on a nil value");
        	}
		}
        
        LuaScriptMgr.PushArray(L, o.Doors);
		return 1;
    }
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// Exactly one argument, self, is required. GetUnityObjectSelf uses the class name string
		// in its error message.
		LuaScriptMgr.CheckArgsCount(L, 1);
		IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
		obj.Reset();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IgnoreCameraBlockCollisions(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Overloads are tried in order. An argument that passes both type checks goes to the
		// MSUnitObject overload, because that branch is tested first.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IgnoreGameObjectManger), typeof(MSUnitObject), typeof(bool)))
		{
			IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
			MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 2);
			// lua_toboolean uses Lua truthiness, where only nil and false give false.
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.IgnoreCameraBlockCollisions(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IgnoreGameObjectManger), typeof(MSGameObject), typeof(bool)))
		{
			IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
			MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.IgnoreCameraBlockCollisions(arg0, arg1);
			return 0;
		}
		
		// Reached when the argument count is not 3 or neither type list matches.
		LuaDLL.luaL_error(L, "invalid arguments to method: IgnoreGameObjectManger.IgnoreCameraBlockCollisions");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IgnoreFloorCollisions(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// As in IgnoreCameraBlockCollisions, the MSUnitObject check runs before the MSGameObject
		// check.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IgnoreGameObjectManger), typeof(MSUnitObject)))
		{
			IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
			MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.IgnoreFloorCollisions(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IgnoreGameObjectManger), typeof(MSGameObject)))
		{
			IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
			MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.IgnoreFloorCollisions(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: IgnoreGameObjectManger.IgnoreFloorCollisions");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFarStartWall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
		// The returned GameObject is pushed as is, so Lua may receive nil.
		UnityEngine.GameObject o = obj.GetFarStartWall();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFarLeftCameraBlockBySector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
		UnityEngine.GameObject o = obj.GetFarLeftCameraBlockBySector();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFarRightCameraBlockBySector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IgnoreGameObjectManger obj = (IgnoreGameObjectManger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IgnoreGameObjectManger");
		UnityEngine.GameObject o = obj.GetFarRightCameraBlockBySector();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
    {
        // Unity overloads == on UnityEngine.Object, so a destroyed object compares equal to null.
        // Values that are not Unity objects become null through the as cast, so two such values
        // compare equal.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
