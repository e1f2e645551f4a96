/*
 * Exposes UnityEngine.Component to Lua. Register hands LuaScriptMgr.RegisterLib two tables: one of
 * method callbacks and one of property getter/setter pairs. Each callback is a static function
 * that reads its arguments from the Lua stack of L, calls the engine member and pushes the result.
 * It returns the number of values it pushed. Methods with several engine overloads pick one by the
 * stack size from lua_gettop, and by LuaScriptMgr.CheckTypes where two overloads take the same
 * number of values.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Component to Lua under the global name "Component".
/// </summary>
public class ComponentWrap
{
	/// <summary>
	/// GetClassType pushes this back to Lua, so scripts can get the System.Type of Component, for
	/// example to pass to GetComponent.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Component);

	public static void Register(IntPtr L)
	{
		// The strings are the keys Lua scripts use. "__eq" is the key Lua consults for the ==
		// operator, so comparing two Component values runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CompareTag", CompareTag),
			new LuaMethod("GetComponent", GetComponent),
			new LuaMethod("GetComponents", GetComponents),
			new LuaMethod("GetComponentInChildren", GetComponentInChildren),
			new LuaMethod("GetComponentsInChildren", GetComponentsInChildren),
			new LuaMethod("GetComponentInParent", GetComponentInParent),
			new LuaMethod("SendMessage", SendMessage),
			new LuaMethod("SendMessageUpwards", SendMessageUpwards),
			new LuaMethod("BroadcastMessage", BroadcastMessage),
			new LuaMethod("New", _CreateComponent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with an optional setter. Only name and tag have setters here;
		// every other property is bound with a null setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gameObject", get_gameObject, null),
			new LuaField("transform", get_transform, null),
			new LuaField("name", get_name, set_name),
			new LuaField("tag", get_tag, set_tag),
			new LuaField("renderer", get_renderer, null),
			new LuaField("collider", get_collider, null),
			new LuaField("camera", get_camera, null),
			new LuaField("animation", get_animation, null),
			new LuaField("particleSystem", get_particleSystem, null),
		};

		// Registers the engine type together with UnityEngine.Object, the type Component derives
		// from.
		LuaScriptMgr.RegisterLib(L, "Component", typeof(UnityEngine.Component), regs, fields, typeof(UnityEngine.Object));
	}

	/// <summary>
	/// Bound to "New": Lua can't construct a Component, so this only raises a Lua error. The return
	/// after luaL_error exists because C# requires one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateComponent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.Component class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes one value, the stored System.Type, hence the return of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter: the Component is in stack slot 1. The == null test uses
	/// UnityEngine.Object's overloaded operator, so a destroyed component takes the error branch
	/// just like a missing one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			// The message depends on what slot 1 holds: a table gets "unknown member name", while
			// nil or any other value gets the "attempt to index ... on a nil value" wording.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameObject on a nil value");
			}
		}

		// Pushes the GameObject this component is attached to, as the single result.
		LuaScriptMgr.Push(L, obj.gameObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		// Same guard as get_gameObject. A live component always has a transform, since every
		// GameObject carries one.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name transform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index transform on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.transform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		// A Component's name is its GameObject's name, so this reads the object's name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tag(IntPtr L)
	{
		// The tag read here is the GameObject's tag, shared by all its components.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.tag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderer(IntPtr L)
	{
		// Legacy shortcut property: it yields null when the GameObject has no Renderer, and that
		// null is handed to Push unchanged.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.renderer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_collider(IntPtr L)
	{
		// Same pattern as get_renderer, for the attached Collider; null when there is none.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name collider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index collider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.collider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_camera(IntPtr L)
	{
		// Same pattern as get_renderer, for the attached Camera.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name camera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index camera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.camera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animation(IntPtr L)
	{
		// Same pattern as get_renderer, for the attached Animation component.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name animation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index animation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.animation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_particleSystem(IntPtr L)
	{
		// Same pattern as get_renderer, for the attached ParticleSystem.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name particleSystem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index particleSystem on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.particleSystem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		// Setter: the object is in slot 1 and the new value is read from slot 3; slot 2 is not
		// read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// Renaming a component renames its GameObject, so every component on it reports the new
		// name.
		obj.name = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Component obj = (UnityEngine.Component)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tag on a nil value");
			}
		}

		// The engine throws when the string is not a tag defined in the project's tag list.
		obj.tag = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTag(IntPtr L)
	{
		// Exactly two stack values: self and the tag to test. The engine comparison result is
		// pushed as a Lua boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CompareTag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		// lua_gettop counts self too, so a count of 2 means one script argument.
		int count = LuaDLL.lua_gettop(L);

		// The System.Type check runs before the string check. A second argument that passes
		// neither raises the error below.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Type)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			// Returns the first component of that type on the same GameObject, or null when there
			// is none.
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The string overload looks the component up by type name instead of by a Type object.
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.GetComponent");
		}

		// Reached only after luaL_error has raised its Lua error; the return satisfies the
		// compiler.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponents(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With two values, a new array is built and pushed through PushArray as one result.
		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component[] o = obj.GetComponents(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			System.Collections.Generic.List<UnityEngine.Component> arg1 = (System.Collections.Generic.List<UnityEngine.Component>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Component>));
			obj.GetComponents(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.GetComponents");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInChildren(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Searches this GameObject first and then its children.
		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component o = obj.GetComponentInChildren(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Component o = obj.GetComponentInChildren(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.GetComponentInChildren");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentsInChildren(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Pushes every match from this GameObject and its children as one array.
		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component[] o = obj.GetComponentsInChildren(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Component[] o = obj.GetComponentsInChildren(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.GetComponentsInChildren");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInParent(IntPtr L)
	{
		// Fixed at two values. Searches this GameObject and then its ancestors.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.GetComponentInParent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessage(IntPtr L)
	{
		// Four forms, chosen by count: name only; name plus options; name plus value; and name,
		// value, options. Each returns 0 because the engine method returns nothing.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SendMessage(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string), typeof(UnityEngine.SendMessageOptions)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessage(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string), typeof(object)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// GetVarObject hands the third Lua value over as an untyped object, which the engine
			// passes to the receiving method.
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.SendMessage(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessage(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.SendMessage");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessageUpwards(IntPtr L)
	{
		// Same count-based dispatch as SendMessage, but here the message travels to this
		// GameObject and its ancestors.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SendMessageUpwards(arg0);
			return 0;
		}
		else if (count == 3)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.SendMessageUpwards(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessageUpwards(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.SendMessageUpwards");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadcastMessage(IntPtr L)
	{
		// Same dispatch as SendMessage. The engine calls the named method on this GameObject and
		// all its children.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.BroadcastMessage(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string), typeof(UnityEngine.SendMessageOptions)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SendMessageOptions));
			obj.BroadcastMessage(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string), typeof(object)))
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.BroadcastMessage(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Component");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.BroadcastMessage(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Component.BroadcastMessage");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Both operands are cast with as, so one that isn't a UnityEngine.Object becomes null. The
		// == then uses UnityEngine.Object's operator: two Lua values wrapping the same component
		// give true, and a destroyed component compares equal to a null operand.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
