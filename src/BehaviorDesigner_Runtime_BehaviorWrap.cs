/*
 * Exposes the BehaviorDesigner.Runtime.Behavior component to Lua scripts through LuaScriptMgr.
 * Register builds one table of method callbacks and one table of property getter and setter pairs,
 * then hands both to RegisterLib under the type's full name. Every callback reads the receiver
 * from stack slot 1 and any arguments from later slots, converts them to .NET types, calls the
 * matching Behavior member, pushes any result and returns how many values it pushed. Property
 * accessors raise a Lua error when the receiver is missing. The only shared mutable state is
 * luaEventHandlers: RegisterEvent fills it when given a Lua function and UnregisterEvent drains it
 * through TakeLuaEventHandler, so unregistering a Lua function finds its Action only if it was
 * registered earlier through this wrapper.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and two static fields; no state is kept per Behavior instance.
/// </summary>
public class BehaviorDesigner_Runtime_BehaviorWrap
{
	/// <summary>
	/// Must run against the given Lua state before any script refers to
	/// BehaviorDesigner.Runtime.Behavior; a callback below is reachable from Lua only if it is
	/// listed in one of the two tables built here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback. "New" is bound to a callback that
		// always raises an error, and "__tostring" and "__eq" are bound as metamethods, so
		// printing or comparing wrapped Behaviors in Lua goes through Lua_ToString and Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateBehaviorManager", CreateBehaviorManager),
			new LuaMethod("DisableBehavior", DisableBehavior),
			new LuaMethod("EnableBehavior", EnableBehavior),
			new LuaMethod("FindTasksWithName", FindTasksWithName),
			new LuaMethod("FindTaskWithName", FindTaskWithName),
			new LuaMethod("GetActiveTasks", GetActiveTasks),
			new LuaMethod("GetAllVariables", GetAllVariables),
			new LuaMethod("GetBehaviorSource", GetBehaviorSource),
			new LuaMethod("GetObject", GetObject),
			new LuaMethod("GetOwnerName", GetOwnerName),
			new LuaMethod("GetVariable", GetVariable),
			new LuaMethod("OnBehaviorEnded", OnBehaviorEnded),
			new LuaMethod("OnBehaviorRestarted", OnBehaviorRestarted),
			new LuaMethod("OnBehaviorStarted", OnBehaviorStarted),
			new LuaMethod("OnCollisionEnter", OnCollisionEnter),
			new LuaMethod("OnCollisionEnter2D", OnCollisionEnter2D),
			new LuaMethod("OnCollisionExit", OnCollisionExit),
			new LuaMethod("OnCollisionExit2D", OnCollisionExit2D),
			new LuaMethod("OnCollisionStay", OnCollisionStay),
			new LuaMethod("OnCollisionStay2D", OnCollisionStay2D),
			new LuaMethod("OnControllerColliderHit", OnControllerColliderHit),
			new LuaMethod("OnDisable", OnDisable),
			new LuaMethod("OnDrawGizmos", OnDrawGizmos),
			new LuaMethod("OnDrawGizmosSelected", OnDrawGizmosSelected),
			new LuaMethod("OnEnable", OnEnable),
			new LuaMethod("OnTriggerEnter", OnTriggerEnter),
			new LuaMethod("OnTriggerEnter2D", OnTriggerEnter2D),
			new LuaMethod("OnTriggerExit", OnTriggerExit),
			new LuaMethod("OnTriggerExit2D", OnTriggerExit2D),
			new LuaMethod("OnTriggerStay", OnTriggerStay),
			new LuaMethod("OnTriggerStay2D", OnTriggerStay2D),
			new LuaMethod("RegisterEvent", RegisterEvent),
			new LuaMethod("SaveResetValues", SaveResetValues),
			new LuaMethod("SendEvent", SendEvent),
			new LuaMethod("SetBehaviorSource", SetBehaviorSource),
			new LuaMethod("SetVariable", SetVariable),
			new LuaMethod("SetVariableValue", SetVariableValue),
			new LuaMethod("Start", Start),
			new LuaMethod("StartTaskCoroutine", StartTaskCoroutine),
			new LuaMethod("StopAllTaskCoroutines", StopAllTaskCoroutines),
			new LuaMethod("StopTaskCoroutine", StopTaskCoroutine),
			new LuaMethod("TaskCoroutineEnded", TaskCoroutineEnded),
			new LuaMethod("ToString", ToString),
			new LuaMethod("UnregisterEvent", UnregisterEvent),
			new LuaMethod("New", _CreateBehaviorDesigner_Runtime_Behavior),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a property name with its getter and setter. HasEvent passes null for
		// the setter, so it can be read but has no write callback. Adding a property means writing
		// both accessor methods and adding an entry here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gizmoViewMode", get_gizmoViewMode, set_gizmoViewMode),
			new LuaField("selected", get_selected, set_selected),
			new LuaField("showBehaviorDesignerGizmo", get_showBehaviorDesignerGizmo, set_showBehaviorDesignerGizmo),
			new LuaField("BehaviorDescription", get_BehaviorDescription, set_BehaviorDescription),
			new LuaField("BehaviorName", get_BehaviorName, set_BehaviorName),
			new LuaField("ExecutionStatus", get_ExecutionStatus, set_ExecutionStatus),
			new LuaField("ExternalBehavior", get_ExternalBehavior, set_ExternalBehavior),
			new LuaField("Group", get_Group, set_Group),
			new LuaField("HasEvent", get_HasEvent, null),
			new LuaField("HasInheritedVariables", get_HasInheritedVariables, set_HasInheritedVariables),
			new LuaField("LogTaskChanges", get_LogTaskChanges, set_LogTaskChanges),
			new LuaField("PauseWhenDisabled", get_PauseWhenDisabled, set_PauseWhenDisabled),
			new LuaField("ResetValuesOnRestart", get_ResetValuesOnRestart, set_ResetValuesOnRestart),
			new LuaField("RestartWhenComplete", get_RestartWhenComplete, set_RestartWhenComplete),
			new LuaField("StartWhenEnabled", get_StartWhenEnabled, set_StartWhenEnabled),
		};

		// The last argument names UnityEngine.MonoBehaviour as the base type handed to
		// RegisterLib, alongside the Behavior type and both tables.
		LuaScriptMgr.RegisterLib(L, "BehaviorDesigner.Runtime.Behavior", typeof(BehaviorDesigner.Runtime.Behavior), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each of these static methods as a callback called from native Lua
	/// code, which Mono's ahead-of-time compilation needs before it can pass a managed method to
	/// native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBehaviorDesigner_Runtime_Behavior(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return below exists only for
		// the C# compiler, and scripts cannot construct a Behavior through New.
		LuaDLL.luaL_error(L, "BehaviorDesigner.Runtime.Behavior class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached Type pushed by GetClassType; it is the same type that Register passes to RegisterLib.
	/// </summary>
	static Type classType = typeof(BehaviorDesigner.Runtime.Behavior);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returning 1 tells Lua that one value, the Type object, was pushed as the result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gizmoViewMode(IntPtr L)
	{
		// Every getter and setter below uses this receiver pattern: slot 1 holds the receiver,
		// GetLuaObject turns it into a .NET object and the cast gives the Behavior, which is null
		// when slot 1 holds no wrapped object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			// A null receiver gets one of two messages. A Lua table in slot 1 means a name was
			// looked up on a table that is not a wrapped Behavior. Anything else, such as nil, is
			// reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gizmoViewMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gizmoViewMode on a nil value");
			}
		}

		// Reached only with a non-null op, because both error branches end in luaL_error. One
		// value is pushed and 1 is returned.
		LuaScriptMgr.Push(L, op.gizmoViewMode);
		return 1;
	}

	/// <summary>
	/// Reads selected with the same receiver check as get_gizmoViewMode; set_selected is the
	/// matching write callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_selected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selected on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.selected);
		return 1;
	}

	/// <summary>
	/// Same receiver check; the gizmo flag is written back through set_showBehaviorDesignerGizmo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showBehaviorDesignerGizmo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showBehaviorDesignerGizmo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showBehaviorDesignerGizmo on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.showBehaviorDesignerGizmo);
		return 1;
	}

	/// <summary>
	/// Same receiver check; the string pushed here is replaced through set_BehaviorDescription,
	/// which reads slot 3 with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BehaviorDescription(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorDescription");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorDescription on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.BehaviorDescription);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BehaviorName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.BehaviorName);
		return 1;
	}

	/// <summary>
	/// Same receiver check; the TaskStatus enum value pushed here is written back through
	/// set_ExecutionStatus, which unboxes it from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExecutionStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExecutionStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExecutionStatus on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.ExecutionStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExternalBehavior(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExternalBehavior");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExternalBehavior on a nil value");
			}
		}

		// The ExternalBehavior reference is pushed as is; set_ExternalBehavior reads a replacement
		// with GetUnityObject.
		LuaScriptMgr.Push(L, op.ExternalBehavior);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Group(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Group");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
			}
		}

		// Group is an int on the .NET side; set_Group writes it back by truncating a Lua number.
		LuaScriptMgr.Push(L, op.Group);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasEvent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasEvent on a nil value");
			}
		}

		// HasEvent goes through PushArray rather than Push, unlike every other getter here, and it
		// has no setter in the fields table.
		LuaScriptMgr.PushArray(L, op.HasEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasInheritedVariables(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasInheritedVariables");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasInheritedVariables on a nil value");
			}
		}

		// Same receiver check; the bool is written back through set_HasInheritedVariables.
		LuaScriptMgr.Push(L, op.HasInheritedVariables);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogTaskChanges(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LogTaskChanges");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LogTaskChanges on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.LogTaskChanges);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PauseWhenDisabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PauseWhenDisabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PauseWhenDisabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.PauseWhenDisabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResetValuesOnRestart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResetValuesOnRestart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResetValuesOnRestart on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.ResetValuesOnRestart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RestartWhenComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestartWhenComplete");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestartWhenComplete on a nil value");
			}
		}

		// Same receiver check as the other getters; set_RestartWhenComplete writes this flag from
		// slot 3.
		LuaScriptMgr.Push(L, op.RestartWhenComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartWhenEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartWhenEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartWhenEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, op.StartWhenEnabled);
		return 1;
	}

	/// <summary>
	/// Setters use the getters' receiver check but read the new value from slot 3; slot 2 is not
	/// read here. Each returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gizmoViewMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gizmoViewMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gizmoViewMode on a nil value");
			}
		}

		// GetNetObject with the enum type fetches the value in slot 3, and the cast unboxes it to
		// GizmoViewMode.
		op.gizmoViewMode = (BehaviorDesigner.Runtime.Behavior.GizmoViewMode)LuaScriptMgr.GetNetObject(L, 3, typeof(BehaviorDesigner.Runtime.Behavior.GizmoViewMode));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_selected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name selected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index selected on a nil value");
			}
		}

		// GetBoolean converts slot 3 to a bool before it is stored.
		op.selected = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showBehaviorDesignerGizmo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name showBehaviorDesignerGizmo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index showBehaviorDesignerGizmo on a nil value");
			}
		}

		op.showBehaviorDesignerGizmo = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BehaviorDescription(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorDescription");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorDescription on a nil value");
			}
		}

		// GetString reads slot 3 as the new description text.
		op.BehaviorDescription = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BehaviorName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BehaviorName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BehaviorName on a nil value");
			}
		}

		op.BehaviorName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExecutionStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExecutionStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExecutionStatus on a nil value");
			}
		}

		// The new status is read from slot 3 as a TaskStatus object and unboxed, the same path
		// set_gizmoViewMode uses for its enum.
		op.ExecutionStatus = (BehaviorDesigner.Runtime.Tasks.TaskStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(BehaviorDesigner.Runtime.Tasks.TaskStatus));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExternalBehavior(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExternalBehavior");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExternalBehavior on a nil value");
			}
		}

		// ExternalBehavior is read with GetUnityObject, the reader this file uses for
		// UnityEngine.Object types, while enums go through GetNetObject.
		op.ExternalBehavior = (BehaviorDesigner.Runtime.ExternalBehavior)LuaScriptMgr.GetUnityObject(L, 3, typeof(BehaviorDesigner.Runtime.ExternalBehavior));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Group(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Group");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
			}
		}

		// GetNumber returns the Lua number as a double, and the cast truncates toward zero, so 2.9
		// becomes 2 and -1.5 becomes -1.
		op.Group = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasInheritedVariables(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasInheritedVariables");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasInheritedVariables on a nil value");
			}
		}

		// Same bool path as set_selected: slot 3 through GetBoolean.
		op.HasInheritedVariables = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LogTaskChanges(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LogTaskChanges");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LogTaskChanges on a nil value");
			}
		}

		op.LogTaskChanges = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PauseWhenDisabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PauseWhenDisabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PauseWhenDisabled on a nil value");
			}
		}

		op.PauseWhenDisabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResetValuesOnRestart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResetValuesOnRestart");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResetValuesOnRestart on a nil value");
			}
		}

		op.ResetValuesOnRestart = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RestartWhenComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RestartWhenComplete");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RestartWhenComplete on a nil value");
			}
		}

		// Same bool path from slot 3 as the other flag setters.
		op.RestartWhenComplete = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartWhenEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BehaviorDesigner.Runtime.Behavior op = (BehaviorDesigner.Runtime.Behavior)o;

		if (op == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartWhenEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartWhenEnabled on a nil value");
			}
		}

		op.StartWhenEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Unlike the ToString method below, this metamethod accepts a slot 1 that holds no wrapped
		// object; it returns a fixed label instead of raising an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// For example, calling tostring on a plain table such as the class table itself yields
			// "Table: BehaviorDesigner.Runtime.Behavior".
			LuaScriptMgr.Push(L, "Table: BehaviorDesigner.Runtime.Behavior");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateBehaviorManager(IntPtr L)
	{
		// Exactly zero arguments are required, so this is called without a receiver, as
		// Behavior.CreateBehaviorManager() with a dot; a colon call adds a receiver slot and fails
		// the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		BehaviorDesigner.Runtime.BehaviorManager o = BehaviorDesigner.Runtime.Behavior.CreateBehaviorManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableBehavior(IntPtr L)
	{
		// lua_gettop counts every slot, including the receiver, and the count selects the
		// overload: behavior:DisableBehavior() gives 1 and behavior:DisableBehavior(true) gives 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
			obj.DisableBehavior();
			return 0;
		}
		else if (count == 2)
		{
			BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.DisableBehavior(arg0);
			return 0;
		}
		else
		{
			// Any other count, such as 0 or 3, raises this error; the return after the if chain
			// exists only for the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.DisableBehavior");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableBehavior(IntPtr L)
	{
		// A count of 1 means only the receiver, as in behavior:EnableBehavior().
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.EnableBehavior();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindTasksWithName(IntPtr L)
	{
		// Two slots are required: the receiver and the task name, which is read as a string from
		// slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> o = obj.FindTasksWithName(arg0);
		// The List is pushed with PushObject, like the other list results in this file, while
		// HasEvent uses PushArray.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindTaskWithName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Whatever FindTaskWithName returns is pushed unchanged with PushObject.
		BehaviorDesigner.Runtime.Tasks.Task o = obj.FindTaskWithName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActiveTasks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		System.Collections.Generic.List<BehaviorDesigner.Runtime.Tasks.Task> o = obj.GetActiveTasks();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllVariables(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// The list of SharedVariable objects is pushed the same way as the task lists.
		System.Collections.Generic.List<BehaviorDesigner.Runtime.SharedVariable> o = obj.GetAllVariables();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBehaviorSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		BehaviorDesigner.Runtime.BehaviorSource o = obj.GetBehaviorSource();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Object o = obj.GetObject();
		// GetObject returns a UnityEngine.Object, which goes through Push instead of PushObject.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOwnerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string o = obj.GetOwnerName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVariable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The variable is looked up by the name in slot 2 and the result is pushed unchanged.
		BehaviorDesigner.Runtime.SharedVariable o = obj.GetVariable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBehaviorEnded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// OnBehaviorEnded, OnBehaviorRestarted and OnBehaviorStarted are invoked directly from Lua
		// and take only the receiver.
		obj.OnBehaviorEnded();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBehaviorRestarted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.OnBehaviorRestarted();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBehaviorStarted(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.OnBehaviorStarted();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Collision is read with GetNetObject, whereas the trigger callbacks read Collider
		// arguments with GetUnityObject; Collision is a plain class, not a UnityEngine.Object.
		UnityEngine.Collision arg0 = (UnityEngine.Collision)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision));
		obj.OnCollisionEnter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionEnter2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Collision2D is likewise not a UnityEngine.Object, so it also goes through GetNetObject.
		UnityEngine.Collision2D arg0 = (UnityEngine.Collision2D)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision2D));
		obj.OnCollisionEnter2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collision arg0 = (UnityEngine.Collision)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision));
		obj.OnCollisionExit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionExit2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collision2D arg0 = (UnityEngine.Collision2D)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision2D));
		obj.OnCollisionExit2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionStay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collision arg0 = (UnityEngine.Collision)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision));
		obj.OnCollisionStay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCollisionStay2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collision2D arg0 = (UnityEngine.Collision2D)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Collision2D));
		obj.OnCollisionStay2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnControllerColliderHit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// ControllerColliderHit is read with GetNetObject, like the collision types.
		UnityEngine.ControllerColliderHit arg0 = (UnityEngine.ControllerColliderHit)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.ControllerColliderHit));
		obj.OnControllerColliderHit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDisable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Calling this runs the component's OnDisable immediately; it is separate from Unity
		// calling OnDisable when the component is disabled.
		obj.OnDisable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrawGizmos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// The gizmo drawing callbacks take only the receiver and return nothing.
		obj.OnDrawGizmos();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrawGizmosSelected(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.OnDrawGizmosSelected();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.OnEnable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Collider derives from UnityEngine.Object, so it is read with GetUnityObject.
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
		obj.OnTriggerEnter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerEnter2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Collider2D also derives from UnityEngine.Object and uses the same reader.
		UnityEngine.Collider2D arg0 = (UnityEngine.Collider2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider2D));
		obj.OnTriggerEnter2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
		obj.OnTriggerExit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerExit2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collider2D arg0 = (UnityEngine.Collider2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider2D));
		obj.OnTriggerExit2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerStay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collider arg0 = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider));
		obj.OnTriggerStay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnTriggerStay2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		UnityEngine.Collider2D arg0 = (UnityEngine.Collider2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Collider2D));
		obj.OnTriggerStay2D(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterEvent(IntPtr L)
	{
		// Three slots are required: the receiver, the event name and the handler.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action arg1 = null;
		// The handler's Lua type picks the path: a System.Action object is used directly, while a
		// Lua function is wrapped in a new Action.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Action takes no parameters, so the Lua function is always called with none.
			arg1 = () =>
			{
				func.Call();
			};
			// The entry keeps this exact Action instance so UnregisterEvent can hand the same
			// delegate back; a new lambda over the same function would be a different delegate
			// object. Each call adds an entry, so registering one function twice leaves two
			// entries. Action objects passed in directly are never recorded.
			luaEventHandlers.Add(new object[] { obj, arg0, func, arg1 });
		}

		// Both paths end here with the name from slot 2 and the chosen Action.
		obj.RegisterEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveResetValues(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Takes only the receiver; nothing is read or pushed besides it.
		obj.SaveResetValues();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Only the event name is passed; this binding has no way to send argument values with the
		// event.
		obj.SendEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBehaviorSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// The BehaviorSource object in slot 2 is fetched with GetNetObject and cast.
		BehaviorDesigner.Runtime.BehaviorSource arg0 = (BehaviorDesigner.Runtime.BehaviorSource)LuaScriptMgr.GetNetObject(L, 2, typeof(BehaviorDesigner.Runtime.BehaviorSource));
		obj.SetBehaviorSource(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVariable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// SetVariable needs a SharedVariable object in slot 3, whereas SetVariableValue below
		// accepts any Lua value.
		BehaviorDesigner.Runtime.SharedVariable arg1 = (BehaviorDesigner.Runtime.SharedVariable)LuaScriptMgr.GetNetObject(L, 3, typeof(BehaviorDesigner.Runtime.SharedVariable));
		obj.SetVariable(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVariableValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetVarObject reads slot 3 as a plain object, so numbers, strings or wrapped objects all
		// reach SetVariableValue without a cast.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.SetVariableValue(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Runs the component's Start immediately from Lua.
		obj.Start();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTaskCoroutine(IntPtr L)
	{
		// The slot count, including the receiver, picks the overload:
		// behavior:StartTaskCoroutine(task, "Name") gives 3, and adding one more value gives 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
			BehaviorDesigner.Runtime.Tasks.Task arg0 = (BehaviorDesigner.Runtime.Tasks.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(BehaviorDesigner.Runtime.Tasks.Task));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			UnityEngine.Coroutine o = obj.StartTaskCoroutine(arg0, arg1);
			// The returned Coroutine is pushed with PushObject so Lua can keep it.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
			BehaviorDesigner.Runtime.Tasks.Task arg0 = (BehaviorDesigner.Runtime.Tasks.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(BehaviorDesigner.Runtime.Tasks.Task));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// The fourth slot is read as a plain object and passed as the extra argument.
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			UnityEngine.Coroutine o = obj.StartTaskCoroutine(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any count other than 3 or 4 raises this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: BehaviorDesigner.Runtime.Behavior.StartTaskCoroutine");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAllTaskCoroutines(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		obj.StopAllTaskCoroutines();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTaskCoroutine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The coroutine is identified only by the name in slot 2.
		obj.StopTaskCoroutine(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TaskCoroutineEnded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		// Slot 2 must hold a TaskCoroutine object and slot 3 its name string.
		BehaviorDesigner.Runtime.TaskCoroutine arg0 = (BehaviorDesigner.Runtime.TaskCoroutine)LuaScriptMgr.GetNetObject(L, 2, typeof(BehaviorDesigner.Runtime.TaskCoroutine));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.TaskCoroutineEnded(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// This method form needs a wrapped Behavior receiver in slot 1, unlike the __tostring
		// metamethod, which falls back to a fixed label.
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisterEvent(IntPtr L)
	{
		// Uses the same three-slot layout as RegisterEvent: receiver, event name and handler.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BehaviorDesigner.Runtime.Behavior obj = (BehaviorDesigner.Runtime.Behavior)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BehaviorDesigner.Runtime.Behavior");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// A Lua function is matched to the Action that RegisterEvent built for it, or wrapped in a
		// new parameterless Action if none is found. Any other value must already be a
		// System.Action object.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Returns the recorded Action and removes its entry, so each registration is taken
			// back once. For example, two RegisterEvent calls with one function leave two entries,
			// two UnregisterEvent calls take them in order, and a third finds none.
			arg1 = TakeLuaEventHandler(obj, arg0, func);

			if (arg1 == null)
			{
				// Reached when no entry matches, for example a function never registered through
				// this wrapper or one already taken back; this Action is a new delegate instance.
				arg1 = () =>
				{
					func.Call();
				};
			}
		}

		obj.UnregisterEvent(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Actions built by RegisterEvent for Lua functions, stored as receiver, event name, function
	/// and Action.
	/// </summary>
	static System.Collections.Generic.List<object[]> luaEventHandlers = new System.Collections.Generic.List<object[]>();

	/// <summary>
	/// Scans luaEventHandlers from the start and returns the Action of the first entry whose
	/// receiver, event name and Lua function all match; it returns null when none does.
	/// </summary>
	private static System.Action TakeLuaEventHandler(BehaviorDesigner.Runtime.Behavior obj, string name, LuaFunction func)
	{
		for (int i = 0; i < luaEventHandlers.Count; i++)
		{
			object[] entry = luaEventHandlers[i];

			// Casting to object turns the receiver test into a reference comparison and bypasses
			// UnityEngine.Object's overloaded ==. Names compare by string value, and functions
			// compare through LuaFunction.Equals.
			if ((object)entry[0] == (object)obj && (string)entry[1] == name && ((LuaFunction)entry[2]).Equals(func))
			{
				// The removal is followed at once by a return, so the shift of later entries never
				// affects the loop.
				luaEventHandlers.RemoveAt(i);
				return (System.Action)entry[3];
			}
		}

		return null;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Exactly two slots are required: the two operands of Lua's == operator.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object, so either
		// operand may end up null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so Unity's overloaded == applies. For
		// example, two values that are not Unity objects both become null and compare as true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
