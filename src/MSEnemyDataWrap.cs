/*
 * Exposes MSEnemyData objects to Lua scripts through the LuaInterface binding layer. Register
 * hands the runtime two tables, one of callable methods and one of named properties, each property
 * backed by a getter and an optional setter, and names MSGameObjectData as the base type. Every
 * property accessor takes its target object from Lua stack slot 1 and raises a Lua error when that
 * object is missing; setters read the new value from slot 3. Method wrappers check the argument
 * count, unwrap the object, forward the call to MSEnemyData and push any result back. The class
 * keeps no state apart from the cached type.
 */
using LuaInterface;

public class MSEnemyDataWrap
{
	/// <summary>
	/// The empty public constructor is never used by the static members below; each of them works
	/// only from the Lua state pointer it is given.
	/// </summary>
	public MSEnemyDataWrap(){}
	/// <summary>
	/// Cached once, when the class is first used, so GetClassType pushes the same Type object on
	/// every call.
	/// </summary>
	private static System.Type classType = typeof(MSEnemyData);
	/// <summary>
	/// Lua code can only reach the MSEnemyData library name and its members after this has run; L
	/// is the raw Lua state pointer and is passed through unchanged.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry maps a name visible in Lua to a static callback in this class. New is listed
		// so that a construction attempt from Lua reaches an explicit error, and __eq routes Lua
		// equality between wrapped objects through Lua_Eq.
		LuaMethod[] funcs =
		{  
			new LuaMethod("Update", new LuaInterface.LuaCSFunction(Update)),
			new LuaMethod("StartInvincibleMode", new LuaInterface.LuaCSFunction(StartInvincibleMode)),
			new LuaMethod("ChangeSkeletonAnimation", new LuaInterface.LuaCSFunction(ChangeSkeletonAnimation)),
			new LuaMethod("SetEnemyDead", new LuaInterface.LuaCSFunction(SetEnemyDead)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateMSEnemyData)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};
		 
		// Each field pairs a getter with a setter. Damage, EnableHit, MoveSpeed, MainTransform,
		// Sector, SearchTransform, State, AniName, IsLoop, Height, ReducePercent, Critical and
		// UpdateParent register no setter, so Lua has no assignment path for them here. Giving one
		// a setter means adding a matching set_ method that reads its value from slot 3.
		LuaField[] fields = 
		{		
			new LuaField("Side", new LuaInterface.LuaCSFunction(get_Side), new LuaInterface.LuaCSFunction(set_Side)),
			new LuaField("Info", new LuaInterface.LuaCSFunction(get_Info), new LuaInterface.LuaCSFunction(set_Info)),
			new LuaField("Level", new LuaInterface.LuaCSFunction(get_Level), new LuaInterface.LuaCSFunction(set_Level)),
			new LuaField("HP", new LuaInterface.LuaCSFunction(get_HP), new LuaInterface.LuaCSFunction(set_HP)),
			new LuaField("MaxHP", new LuaInterface.LuaCSFunction(get_MaxHP), new LuaInterface.LuaCSFunction(set_MaxHP)),
			new LuaField("Damage", new LuaInterface.LuaCSFunction(get_Damage), null),
			new LuaField("Cost", new LuaInterface.LuaCSFunction(get_Cost), new LuaInterface.LuaCSFunction(set_Cost)),
			new LuaField("EnableHit", new LuaInterface.LuaCSFunction(get_EnableHit), null),
			new LuaField("MoveSpeed", new LuaInterface.LuaCSFunction(get_MoveSpeed), null),
			new LuaField("IsFrozen", new LuaInterface.LuaCSFunction(get_IsFrozen), new LuaInterface.LuaCSFunction(set_IsFrozen)),
			new LuaField("IsZombie", new LuaInterface.LuaCSFunction(get_IsZombie), new LuaInterface.LuaCSFunction(set_IsZombie)),
			new LuaField("MainTransform", new LuaInterface.LuaCSFunction(get_MainTransform), null),
			new LuaField("Sector", new LuaInterface.LuaCSFunction(get_Sector), null),
			new LuaField("IgnoreSearch", new LuaInterface.LuaCSFunction(get_IgnoreSearch), new LuaInterface.LuaCSFunction(set_IgnoreSearch)),
			new LuaField("SearchTransform", new LuaInterface.LuaCSFunction(get_SearchTransform), null),
			new LuaField("State", new LuaInterface.LuaCSFunction(get_State), null),
			new LuaField("IgnoreTarget", new LuaInterface.LuaCSFunction(get_IgnoreTarget), new LuaInterface.LuaCSFunction(set_IgnoreTarget)),
			new LuaField("AniName", new LuaInterface.LuaCSFunction(get_AniName), null),
			new LuaField("IsLoop", new LuaInterface.LuaCSFunction(get_IsLoop), null),
			new LuaField("Height", new LuaInterface.LuaCSFunction(get_Height), null),
			new LuaField("ReducePercent", new LuaInterface.LuaCSFunction(get_ReducePercent), null),
			new LuaField("Critical", new LuaInterface.LuaCSFunction(get_Critical), null),
			new LuaField("UpdateParent", new LuaInterface.LuaCSFunction(get_UpdateParent), null),
		};

		// Lua scripts reach the library through the name string. The trailing argument passes
		// MSGameObjectData to RegisterLib as the base type, alongside the two tables.
		LuaScriptMgr.RegisterLib(L, "MSEnemyData", typeof(MSEnemyData), funcs, fields, typeof(MSGameObjectData));
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMSEnemyData(System.IntPtr L)
	{
		// Lua scripts cannot build MSEnemyData through New: the call raises this error, so scripts
		// have to get instances that C# code has already pushed.
		LuaDLL.luaL_error(L, "MSEnemyData class does not have a constructor function");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns one value, the Type cached in classType, so Lua code can pass or compare the
		// runtime type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Side(System.IntPtr L)
	{
		// When Lua reads a property, slot 1 holds the indexed object. GetLuaObject returns it as a
		// plain object. A null result passes through the cast below as null, while an object of
		// some other type would make the cast throw.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		// Every accessor in this class opens with this same null check. It picks one of two
		// messages: a plain Lua table gets an unknown-member message, and any other value gets an
		// index-on-nil message.
		if(obj == null)
		{
			// lua_type reads slot 1 directly, because the managed lookup above returned null and
			// so cannot tell a table from nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 // luaL_error raises a Lua error carrying this message, so the script sees a
				 // lookup failure instead of a value.
				 LuaDLL.luaL_error(L, "unknown member name Side");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Side on a nil value");
			}
		}
		// The value goes out as ViewSide, the same type that set_Side asks GetNetObject for when
		// Lua assigns it back.
		LuaScriptMgr.Push(L, (ViewSide)obj.Side);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Info(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}
		// Info goes out through PushObject rather than Push. State is pushed the same way further
		// down.
		LuaScriptMgr.PushObject(L, obj.Info);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}
		// Each getter returns 1 because it leaves exactly one value, the property, on the stack
		// for Lua to read.
		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}
		// HP is read as stored. This wrapper does not compare it with MaxHP.
		LuaScriptMgr.Push(L, obj.HP);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MaxHP);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Damage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Damage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
			}
		}
		// Damage has only a getter, so reading it here is Lua's only access to it through this
		// wrapper.
		LuaScriptMgr.Push(L, obj.Damage);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Cost(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Cost);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnableHit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name EnableHit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableHit on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.EnableHit);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MoveSpeed(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MoveSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoveSpeed on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.MoveSpeed);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsFrozen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsFrozen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFrozen on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsFrozen);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsZombie(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsZombie");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsZombie on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsZombie);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MainTransform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MainTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MainTransform on a nil value");
			}
		}
		// MainTransform is pushed as the property returns it. No setter is registered, so Lua
		// cannot replace it through this wrapper.
		LuaScriptMgr.Push(L, obj.MainTransform);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sector(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Sector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Sector on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Sector);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IgnoreSearch(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IgnoreSearch);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SearchTransform(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name SearchTransform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SearchTransform on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.SearchTransform);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_State(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}
		// State uses PushObject like Info and is also getter-only in the field table.
		LuaScriptMgr.PushObject(L, obj.State);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IgnoreTarget(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IgnoreTarget);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AniName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name AniName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AniName on a nil value");
			}
		}
		// AniName is getter-only. The only animation call this wrapper exposes is
		// ChangeSkeletonAnimation.
		LuaScriptMgr.Push(L, obj.AniName);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsLoop(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsLoop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLoop on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsLoop);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Height(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ReducePercent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ReducePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReducePercent on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.ReducePercent);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Critical(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Critical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.Critical);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateParent(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name UpdateParent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UpdateParent on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.UpdateParent);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Side(System.IntPtr L)
	{
		// Setters repeat the getter's slot-1 lookup and messages, so a bad target is reported the
		// same way for reads and writes.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Side");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Side on a nil value");
			}
		}
		// Property assignment puts the new value in slot 3, after the object in slot 1 and the key
		// in slot 2. The value fetched as ViewSide is converted through int and back to ViewSide
		// before it is stored. The method returns 0 because an assignment hands nothing back to
		// Lua.
		obj.Side = (ViewSide)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(ViewSide));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Info(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
			}
		}
		// GetNetObject fetches slot 3 as MSEnemyInfo, and the result is cast straight to that type
		// before it is stored.
		obj.Info = (MSEnemyInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSEnemyInfo));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}
		// The (int) cast truncates the Lua number toward zero: 12.9 is stored as 12, and -1.5 as
		// -1.
		obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name HP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HP on a nil value");
			}
		}
		// HP gets the same truncating cast. This wrapper applies no range check, so it passes on
		// values above MaxHP or below zero as given.
		obj.HP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxHP(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MaxHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxHP on a nil value");
			}
		}
		// MaxHP is truncated the same way. Lowering it here does not touch the current HP in this
		// wrapper.
		obj.MaxHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Cost(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}
		// Cost follows the same integer conversion as Level and HP.
		obj.Cost = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsFrozen(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsFrozen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFrozen on a nil value");
			}
		}
		// GetBoolean turns slot 3 into a C# bool before it is stored. IsZombie, IgnoreSearch and
		// IgnoreTarget below are set the same way.
		obj.IsFrozen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsZombie(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsZombie");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsZombie on a nil value");
			}
		}
		obj.IsZombie = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IgnoreSearch(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IgnoreSearch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreSearch on a nil value");
			}
		}
		obj.IgnoreSearch = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IgnoreTarget(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MSEnemyData obj = (MSEnemyData)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IgnoreTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IgnoreTarget on a nil value");
			}
		}
		obj.IgnoreTarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		// The expected count of 1 covers only the object itself, which a colon call such as
		// enemy:Update() supplies.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches slot 1 as the method's target, with the type name passed
		// alongside it.
		MSEnemyData obj = (MSEnemyData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSEnemyData");
		obj.Update();
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartInvincibleMode(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSEnemyData obj = (MSEnemyData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSEnemyData");
		// The enumerator goes back to Lua as a value. This wrapper never advances it, so its steps
		// run only if the caller drives it, for example as a coroutine.
		System.Collections.IEnumerator o = obj.StartInvincibleMode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeSkeletonAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MSEnemyData obj = (MSEnemyData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSEnemyData");
		// The animation name comes from slot 2, after the object in slot 1. The bool that
		// MSEnemyData returns is pushed as the single result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.ChangeSkeletonAnimation(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnemyDead(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MSEnemyData obj = (MSEnemyData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSEnemyData");
		// Forwards straight to MSEnemyData with no arguments and returns nothing to Lua.
		obj.SetEnemyDead();
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Lua's __eq metamethod passes both operands, hence the count of 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's == operator, so a destroyed object equals null,
		// and two operands that both failed the cast compare as true. For example, comparing a
		// wrapped enemy with itself pushes true, and comparing it with a different enemy pushes
		// false.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
