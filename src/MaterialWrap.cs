/*
 * Exposes UnityEngine.Material to Lua scripts. Register lists callable methods and property-style
 * fields and passes them to LuaScriptMgr.RegisterLib under "Material". Each callback pulls its
 * arguments from the Lua stack by position, converts them to Unity or .NET types, forwards to the
 * Material instance, and returns how many results it pushed. Method calls take the material as
 * receiver in slot 1 and a shader property name in slot 2. Field getters read the instance from
 * slot 1, and field setters read the new value from slot 3. Unlike the component bindings, "New"
 * can build a material from a Shader or from another Material.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds UnityEngine.Material to Lua under the global name "Material".
/// </summary>
public class MaterialWrap
{
	/// <summary>
	/// The Type that GetClassType returns to scripts.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.Material);

	public static void Register(IntPtr L)
	{
		// The Set/Get pairs address shader properties by name, each for one value kind: Color,
		// float, int, Vector4, Texture, and texture offset or scale as Vector2.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CopyPropertiesFromMaterial", CopyPropertiesFromMaterial),
			new LuaMethod("HasProperty", HasProperty),
			new LuaMethod("SetColor", SetColor),
			new LuaMethod("GetColor", GetColor),
			new LuaMethod("SetFloat", SetFloat),
			new LuaMethod("GetFloat", GetFloat),
			new LuaMethod("SetInt", SetInt),
			new LuaMethod("GetInt", GetInt),
			new LuaMethod("SetVector", SetVector),
			new LuaMethod("GetVector", GetVector),
			new LuaMethod("SetTexture", SetTexture),
			new LuaMethod("GetTexture", GetTexture),
			new LuaMethod("SetTextureOffset", SetTextureOffset),
			new LuaMethod("GetTextureOffset", GetTextureOffset),
			new LuaMethod("SetTextureScale", SetTextureScale),
			new LuaMethod("GetTextureScale", GetTextureScale),
			new LuaMethod("New", _CreateMaterial),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Property-style access covers the main texture, its offset and scale, the color, the
		// render queue and the shader.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("renderQueue", get_renderQueue, set_renderQueue),
			new LuaField("color", get_color, set_color),
			new LuaField("mainTexture", get_mainTexture, set_mainTexture),
			new LuaField("mainTextureOffset", get_mainTextureOffset, set_mainTextureOffset),
			new LuaField("mainTextureScale", get_mainTextureScale, set_mainTextureScale),
			new LuaField("shader", get_shader, set_shader),
		};

		// UnityEngine.Object is given as the base type, not a component type.
		LuaScriptMgr.RegisterLib(L, "Material", typeof(UnityEngine.Material), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMaterial(IntPtr L)
	{
		// The argument count chooses the constructor overload. Both supported overloads take
		// exactly one argument.
		int count = LuaDLL.lua_gettop(L);

		// The Shader overload is checked first. For example, Material.New(someShader) takes this
		// branch and pushes a new material using that shader.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Shader)))
		{
			UnityEngine.Shader arg0 = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Shader));
			UnityEngine.Material obj = new UnityEngine.Material(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Material)))
		{
			// Here the single argument is another Material, and Material's copy constructor builds
			// the new instance from it.
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Material));
			UnityEngine.Material obj = new UnityEngine.Material(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count or type, including no arguments, is rejected with this
			// error.
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Material.New");
		}

		// Reached only after the error branch, so no value is pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_renderQueue(IntPtr L)
	{
		// The material indexed from Lua is in slot 1. Every getter and setter below repeats this
		// lookup and the same two-way null report.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// A table in slot 1 gives an unknown-member error instead of a nil-index error.
				LuaDLL.luaL_error(L, "unknown member name renderQueue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderQueue on a nil value");
			}
		}

		// renderQueue is an int and is pushed to Lua as a number.
		LuaScriptMgr.Push(L, obj.renderQueue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainTexture(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTexture");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTexture on a nil value");
			}
		}

		// The texture goes back as a Unity object reference.
		LuaScriptMgr.Push(L, obj.mainTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainTextureOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTextureOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTextureOffset on a nil value");
			}
		}

		// Offset and scale are Vector2 values and are pushed through the Vector2 overload of Push.
		LuaScriptMgr.Push(L, obj.mainTextureOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mainTextureScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTextureScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTextureScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mainTextureScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		// The shader is returned as a Unity object reference.
		LuaScriptMgr.Push(L, obj.shader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_renderQueue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderQueue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderQueue on a nil value");
			}
		}

		// GetNumber returns a double, and the cast truncates toward zero. For example, assigning
		// 2000.7 stores 2000, and -1.5 stores -1.
		obj.renderQueue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index color on a nil value");
			}
		}

		// The color is read from slot 3, the value of the assignment.
		obj.color = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mainTexture(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTexture");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTexture on a nil value");
			}
		}

		// The value in slot 3 must resolve to a Texture to become the main texture.
		obj.mainTexture = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mainTextureOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTextureOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTextureOffset on a nil value");
			}
		}

		// Offset and scale setters read slot 3 as a Vector2 and replace both components together.
		obj.mainTextureOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mainTextureScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainTextureScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainTextureScale on a nil value");
			}
		}

		obj.mainTextureScale = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Material obj = (UnityEngine.Material)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		// The value in slot 3 is read as a Shader and assigned to the material.
		obj.shader = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Shader));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyPropertiesFromMaterial(IntPtr L)
	{
		// Two arguments: the receiver material and the material whose properties are copied into
		// it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf resolves slot 1 as the receiver and is given the full type name.
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		UnityEngine.Material arg0 = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Material));
		obj.CopyPropertiesFromMaterial(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasProperty(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		// The shader property name comes from slot 2 as a string. HasProperty and every Get/Set
		// method below use this same slot.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The result is pushed as a Lua boolean, so scripts can test a name before reading or
		// writing it.
		bool o = obj.HasProperty(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		// The receiver, the property name and the color value make three arguments in total.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 3);
		obj.SetColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Color o = obj.GetColor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The Lua number is a double, and narrowing it to float can drop precision.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFloat(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float o = obj.GetFloat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The number is truncated to an int, so passing 3.9 sets the property to 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetInt(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Vector4 is read as a general .NET object from slot 3 and unboxed by the cast, unlike
		// Vector2 and Color, which have dedicated readers.
		UnityEngine.Vector4 arg1 = (UnityEngine.Vector4)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Vector4));
		obj.SetVector(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector4 o = obj.GetVector(arg0);
		// The Vector4 result goes out through PushValue, while the Vector2 getters use Push.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The texture argument in slot 3 is resolved as a Unity Texture before it is assigned to
		// the named property.
		UnityEngine.Texture arg1 = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture));
		obj.SetTexture(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The texture assigned to the named property is pushed back as a Unity object.
		UnityEngine.Texture o = obj.GetTexture(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextureOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The offset is read from slot 3 as a Vector2.
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetTextureOffset(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTextureOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector2 o = obj.GetTextureOffset(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextureScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The scale is also read from slot 3 as a Vector2.
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetTextureScale(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTextureScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = (UnityEngine.Material)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.Material");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector2 o = obj.GetTextureScale(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null through `as`, and Unity's == also counts a destroyed
		// material as null, so two such values compare equal.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
