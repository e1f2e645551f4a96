/*
 * Exposes UnityEngine.GameObject to Lua. Register builds one array of method callbacks and one of
 * property getters and setters, then hands both, with the type and UnityEngine.Object as its base,
 * to LuaScriptMgr.RegisterLib under the name GameObject. Each callback reads its arguments from
 * the Lua stack and calls the matching GameObject member. It pushes any result and returns how
 * many values it pushed, as the Lua C API expects. Where a member has overloads, the callback
 * picks one by the argument count from lua_gettop, and by CheckTypes where two overloads take the
 * same count.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.GameObject to Lua under the global name "GameObject".
/// </summary>
public class GameObjectWrap
{
	/// <summary>
	/// Pushed by GetClassType. It is the only static state in the class, set once when the type is
	/// initialised and never written again.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.GameObject);

	/// <summary>
	/// Must run before Lua code uses GameObject. Every callback below is private, so these two
	/// arrays are its only route to Lua, and a callback left out of them cannot be reached from
	/// there.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New maps to _CreateGameObject and __eq maps to Lua_Eq, while the rest keep the
		// GameObject member's name. Lua therefore writes obj:SetActive(true), and the colon call
		// puts obj in stack slot 1 and true in slot 2.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CompareTag", CompareTag),
			new LuaMethod("SetActive", SetActive),
			new LuaMethod("SetActiveRecursively", SetActiveRecursively),
			new LuaMethod("AddComponent", AddComponent),
			new LuaMethod("GetComponent", GetComponent),
			new LuaMethod("GetComponents", GetComponents),
			new LuaMethod("GetComponentInChildren", GetComponentInChildren),
			new LuaMethod("GetComponentsInChildren", GetComponentsInChildren),
			new LuaMethod("GetComponentInParent", GetComponentInParent),
			new LuaMethod("SendMessage", SendMessage),
			new LuaMethod("SendMessageUpwards", SendMessageUpwards),
			new LuaMethod("BroadcastMessage", BroadcastMessage),
			new LuaMethod("Find", Find),
			new LuaMethod("FindWithTag", FindWithTag),
			new LuaMethod("FindGameObjectWithTag", FindGameObjectWithTag),
			new LuaMethod("FindGameObjectsWithTag", FindGameObjectsWithTag),
			new LuaMethod("New", _CreateGameObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter or null. Only isStatic, tag, layer and active
		// have setters, so the other nine are read-only as far as this table goes.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gameObject", get_gameObject, null),
			new LuaField("transform", get_transform, null),
			new LuaField("isStatic", get_isStatic, set_isStatic),
			new LuaField("tag", get_tag, set_tag),
			new LuaField("layer", get_layer, set_layer),
			new LuaField("activeSelf", get_activeSelf, null),
			new LuaField("activeInHierarchy", get_activeInHierarchy, null),
			new LuaField("active", get_active, set_active),
			new LuaField("renderer", get_renderer, null),
			new LuaField("collider", get_collider, null),
			new LuaField("camera", get_camera, null),
			new LuaField("animation", get_animation, null),
			new LuaField("particleSystem", get_particleSystem, null),
		};

		// UnityEngine.Object is named here as the base type; Lua_Eq casts both of its operands to
		// that same type.
		LuaScriptMgr.RegisterLib(L, "GameObject", typeof(UnityEngine.GameObject), regs, fields, typeof(UnityEngine.Object));
	}

	/// <summary>
	/// Chooses a constructor by argument count alone. With no arguments it makes an empty object;
	/// with one, a named object; with two, a name plus an array of System.Type whose components are
	/// added at creation, e.g. GameObject.New("Pad", {typeof-values}). The types are not tested
	/// before they are read, so a wrong value goes straight to GetLuaString or GetArrayObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameObject(IntPtr L)
	{
		// At the start of a callback the stack holds only the arguments, so lua_gettop gives their
		// count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UnityEngine.GameObject obj = new UnityEngine.GameObject();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.GameObject obj = new UnityEngine.GameObject(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Type[] arg1 = LuaScriptMgr.GetArrayObject<System.Type>(L, 2);
			UnityEngine.GameObject obj = new UnityEngine.GameObject(arg0, arg1);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// Three or more arguments end here, with a Lua error that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.New");
		}

		// Gives C# a return value on every path; it reports zero pushed values.
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes the cached System.Type as its one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All property callbacks follow this pattern. Slot 1 holds the object, which is cast directly
	/// to GameObject, so any other .NET type throws InvalidCastException. For a GameObject,
	/// gameObject is the object itself, so this getter pushes slot 1's object back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		// GameObject's overloaded == makes this true both for null and for an object that has
		// already been destroyed.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 gives no GameObject, so the error names an unknown member. Any
			// other kind of value, nil included, gets the nil-index message instead.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.gameObject);
		return 1;
	}

	/// <summary>
	/// Pushes the Transform component, which every GameObject has.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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

	/// <summary>
	/// Pushes the object's static flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isStatic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStatic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStatic on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isStatic);
		return 1;
	}

	/// <summary>
	/// Pushes the tag string. To test a tag without bringing it into Lua, use CompareTag below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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

	/// <summary>
	/// Pushes the layer index as a Lua number; set_layer writes it back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_layer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name layer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index layer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.layer);
		return 1;
	}

	/// <summary>
	/// The object's own flag. It can be true while activeInHierarchy is false, when a parent is
	/// inactive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activeSelf(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activeSelf");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activeSelf on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.activeSelf);
		return 1;
	}

	/// <summary>
	/// True only when the object and every one of its ancestors are active.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activeInHierarchy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activeInHierarchy");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activeInHierarchy on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.activeInHierarchy);
		return 1;
	}

	/// <summary>
	/// Reads GameObject.active, the same property that set_active writes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name active");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index active on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.active);
		return 1;
	}

	/// <summary>
	/// This getter and the four after it (collider, camera, animation, particleSystem) push a
	/// component property that is null when the object lacks that component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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

	/// <summary>
	/// Setters differ from getters only after the null check. The new value comes from slot 3 and
	/// slot 2 is never read, so the caller must put the object first and the value third. Nothing
	/// is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isStatic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStatic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStatic on a nil value");
			}
		}

		obj.isStatic = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Unity throws if the tag is not defined in the project.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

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

		obj.tag = LuaScriptMgr.GetLuaString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_layer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name layer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index layer on a nil value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero: 3.9 sets layer 3 and -0.5
		// sets layer 0.
		obj.layer = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_active(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name active");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index active on a nil value");
			}
		}

		obj.active = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Instance methods check the argument count first, counting self. With a count of 2,
	/// obj:CompareTag("Player") passes the check and obj:CompareTag() does not.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CompareTag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Sets activeSelf; activeSelf and activeInHierarchy then report the new state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActive(arg0);
		return 0;
	}

	/// <summary>
	/// Unlike SetActive, applies the flag to the object and to all of its children.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActiveRecursively(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActiveRecursively(arg0);
		return 0;
	}

	/// <summary>
	/// Both overloads take two arguments, so CheckTypes on slots 1 and 2 picks one. A System.Type
	/// is tried before a string. Any other pair of types, or any count other than 2, raises an
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Type)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			// The new component is pushed so Lua can keep using it.
			UnityEngine.Component o = obj.AddComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Component o = obj.AddComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.AddComponent");
		}

		return 0;
	}

	/// <summary>
	/// Picks its overload the same way as AddComponent. If the object has no such component, the
	/// null result is pushed as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Type)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.GetComponent");
		}

		return 0;
	}

	/// <summary>
	/// Chooses by count only. Two arguments return a new array through PushArray. Three arguments
	/// need slot 3 to be a List&lt;Component&gt;, which Unity fills in place; nothing is pushed, so
	/// Lua reads the results from that list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponents(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component[] o = obj.GetComponents(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			System.Collections.Generic.List<UnityEngine.Component> arg1 = (System.Collections.Generic.List<UnityEngine.Component>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Component>));
			obj.GetComponents(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.GetComponents");
		}

		return 0;
	}

	/// <summary>
	/// The optional third argument is includeInactive. Without it, Unity searches only the object
	/// and its active children.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInChildren(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component o = obj.GetComponentInChildren(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Component o = obj.GetComponentInChildren(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.GetComponentInChildren");
		}

		return 0;
	}

	/// <summary>
	/// Uses the same count rule as GetComponentInChildren but returns every match in an array
	/// through PushArray. A search with no matches gives an empty array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentsInChildren(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			UnityEngine.Component[] o = obj.GetComponentsInChildren(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.Component[] o = obj.GetComponentsInChildren(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.GetComponentsInChildren");
		}

		return 0;
	}

	/// <summary>
	/// Takes exactly self and a type, and searches the object and then its ancestors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentInParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.GetComponentInParent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Maps four overloads. Two arguments send the method name alone; four send the name, one
	/// argument and options. With three, the SendMessageOptions test runs first. If the branches
	/// were swapped, an options value could be sent as the message argument, should CheckTypes
	/// accept it as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessage(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SendMessage(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(UnityEngine.SendMessageOptions)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// GetNetObject returns object, so this cast unboxes the enum value.
			UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessage(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(object)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Slot 3 is passed on as the message's single parameter.
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.SendMessage(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessage(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.SendMessage");
		}

		return 0;
	}

	/// <summary>
	/// Picks its overload the same way as SendMessage. Unity calls the method on this object and
	/// then on each of its ancestors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessageUpwards(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SendMessageUpwards(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(UnityEngine.SendMessageOptions)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessageUpwards(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(object)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.SendMessageUpwards(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.SendMessageUpwards(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.SendMessageUpwards");
		}

		return 0;
	}

	/// <summary>
	/// Picks its overload the same way again. Unity calls the method on this object and on all of
	/// its children.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadcastMessage(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.BroadcastMessage(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(UnityEngine.SendMessageOptions)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.SendMessageOptions arg1 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.SendMessageOptions));
			obj.BroadcastMessage(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string), typeof(object)))
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.BroadcastMessage(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.GameObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.SendMessageOptions arg2 = (UnityEngine.SendMessageOptions)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.SendMessageOptions));
			obj.BroadcastMessage(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.BroadcastMessage");
		}

		return 0;
	}

	/// <summary>
	/// A static call, so slot 1 is the name and no self is read. When nothing matches, Unity
	/// returns null, which is pushed as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = UnityEngine.GameObject.Find(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// FindWithTag and FindGameObjectWithTag each return one active object that has the tag, or
	/// null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindWithTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = UnityEngine.GameObject.FindWithTag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGameObjectWithTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = UnityEngine.GameObject.FindGameObjectWithTag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns every active object with the tag in an array. A tag that is not defined in the
	/// project makes Unity throw instead of returning an empty array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindGameObjectsWithTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject[] o = UnityEngine.GameObject.FindGameObjectsWithTag(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Backs Lua's == for GameObject values. Each operand is cast with as, so a value that is not a
	/// UnityEngine.Object becomes null. The comparison then uses Unity's overloaded ==, under which
	/// a destroyed object equals null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// For example, comparing a destroyed GameObject with a plain Lua number gives destroyed ==
		// null, which is true. Two references to the same live object give true; two different
		// live objects give false.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
