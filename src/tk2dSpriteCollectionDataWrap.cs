/*
 * Exposes tk2dSpriteCollectionData to Lua scripts through LuaInterface. Register builds a table of
 * method callbacks and a table of getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib
 * under the Lua name tk2dSpriteCollectionData, with MonoBehaviour as the registered base type.
 * Each callback takes the Lua state, reads its arguments from fixed stack slots, calls the
 * matching C# member and returns the number of results it pushed. Property callbacks take the
 * target object from slot 1 and raise a Lua error when it is null, and setters take the new value
 * from slot 3. Instance methods fetch self with GetUnityObjectSelf, while the two Create functions
 * are static and read every argument from slot 1 onward.
 */
using System;
using LuaInterface;

public class tk2dSpriteCollectionDataWrap
{
	/// <summary>
	/// Set once when the class is first used. GetClassType pushes this same Type object on every
	/// call.
	/// </summary>
	private static Type classType = typeof(tk2dSpriteCollectionData);

	/// <summary>
	/// Must run before any Lua code indexes tk2dSpriteCollectionData, because the callbacks below
	/// can only be reached through the tables built here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the name Lua scripts call, so a callback can be renamed in C# freely, but
		// changing a string breaks scripts that use it. New is bound to a callback that always
		// raises an error, and __eq gives Lua a way to compare two wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSpriteIdByName", GetSpriteIdByName),
			new LuaMethod("GetSpriteDefinition", GetSpriteDefinition),
			new LuaMethod("InitDictionary", InitDictionary),
			new LuaMethod("IsValidSpriteId", IsValidSpriteId),
			new LuaMethod("InitMaterialIds", InitMaterialIds),
			new LuaMethod("CreateFromTexture", CreateFromTexture),
			new LuaMethod("CreateFromTexturePacker", CreateFromTexturePacker),
			new LuaMethod("ResetPlatformData", ResetPlatformData),
			new LuaMethod("UnloadTextures", UnloadTextures),
			new LuaMethod("New", _Createtk2dSpriteCollectionData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. A null setter makes the member read-only from
		// Lua, as for CURRENT_VERSION, Count, FirstValidDefinition, FirstValidDefinitionIndex and
		// inst.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CURRENT_VERSION", get_CURRENT_VERSION, null),
			new LuaField("version", get_version, set_version),
			new LuaField("materialIdsValid", get_materialIdsValid, set_materialIdsValid),
			new LuaField("needMaterialInstance", get_needMaterialInstance, set_needMaterialInstance),
			new LuaField("spriteDefinitions", get_spriteDefinitions, set_spriteDefinitions),
			new LuaField("premultipliedAlpha", get_premultipliedAlpha, set_premultipliedAlpha),
			new LuaField("material", get_material, set_material),
			new LuaField("materials", get_materials, set_materials),
			new LuaField("materialInsts", get_materialInsts, set_materialInsts),
			new LuaField("textureInsts", get_textureInsts, set_textureInsts),
			new LuaField("textures", get_textures, set_textures),
			new LuaField("pngTextures", get_pngTextures, set_pngTextures),
			new LuaField("materialPngTextureId", get_materialPngTextureId, set_materialPngTextureId),
			new LuaField("textureFilterMode", get_textureFilterMode, set_textureFilterMode),
			new LuaField("textureMipMaps", get_textureMipMaps, set_textureMipMaps),
			new LuaField("allowMultipleAtlases", get_allowMultipleAtlases, set_allowMultipleAtlases),
			new LuaField("spriteCollectionGUID", get_spriteCollectionGUID, set_spriteCollectionGUID),
			new LuaField("spriteCollectionName", get_spriteCollectionName, set_spriteCollectionName),
			new LuaField("assetName", get_assetName, set_assetName),
			new LuaField("loadable", get_loadable, set_loadable),
			new LuaField("invOrthoSize", get_invOrthoSize, set_invOrthoSize),
			new LuaField("halfTargetHeight", get_halfTargetHeight, set_halfTargetHeight),
			new LuaField("buildKey", get_buildKey, set_buildKey),
			new LuaField("dataGuid", get_dataGuid, set_dataGuid),
			new LuaField("managedSpriteCollection", get_managedSpriteCollection, set_managedSpriteCollection),
			new LuaField("hasPlatformData", get_hasPlatformData, set_hasPlatformData),
			new LuaField("spriteCollectionPlatforms", get_spriteCollectionPlatforms, set_spriteCollectionPlatforms),
			new LuaField("spriteCollectionPlatformGUIDs", get_spriteCollectionPlatformGUIDs, set_spriteCollectionPlatformGUIDs),
			new LuaField("Transient", get_Transient, set_Transient),
			new LuaField("Count", get_Count, null),
			new LuaField("FirstValidDefinition", get_FirstValidDefinition, null),
			new LuaField("FirstValidDefinitionIndex", get_FirstValidDefinitionIndex, null),
			new LuaField("inst", get_inst, null),
		};

		// Both arrays are passed in a single call together with the MonoBehaviour base type, so
		// every method and field must already be in regs and fields at this point.
		LuaScriptMgr.RegisterLib(L, "tk2dSpriteCollectionData", typeof(tk2dSpriteCollectionData), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Backs Lua's New. It never creates an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createtk2dSpriteCollectionData(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so New always fails and the
		// return 0 below is never reached.
		LuaDLL.luaL_error(L, "tk2dSpriteCollectionData class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Exactly one value, the cached classType, is left on the stack for the caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CURRENT_VERSION(IntPtr L)
	{
		// CURRENT_VERSION is static, so unlike the other getters this one never reads slot 1 and
		// never raises the nil-object error.
		LuaScriptMgr.Push(L, tk2dSpriteCollectionData.CURRENT_VERSION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_version(IntPtr L)
	{
		// The indexed object is in slot 1, and GetLuaObject reads it back as a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The explicit cast throws InvalidCastException for an object of another type, so only a
		// matching instance or null reaches the check below.
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		// A null object has two causes, told apart by the Lua type of slot 1. A plain Lua table
		// gives the unknown-member message, and anything else, such as nil, gives the nil-index
		// message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index version on a nil value");
			}
		}

		// Reached only with a non-null obj, because luaL_error in both branches above raises a Lua
		// error instead of returning.
		LuaScriptMgr.Push(L, obj.version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_materialIdsValid(IntPtr L)
	{
		// Same guard as get_version. Every error text names this member, so a failing script
		// access can be traced to it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialIdsValid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialIdsValid on a nil value");
			}
		}

		// Reads the live field on each access. The wrapper keeps no copy, so a value changed in C#
		// shows up on the next Lua read.
		LuaScriptMgr.Push(L, obj.materialIdsValid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_needMaterialInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needMaterialInstance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needMaterialInstance on a nil value");
			}
		}

		// A boolean field (its setter reads GetBoolean), passed through the scalar Push.
		LuaScriptMgr.Push(L, obj.needMaterialInstance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteDefinitions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteDefinitions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteDefinitions on a nil value");
			}
		}

		// PushArray rather than Push, because the field is an array of tk2dSpriteDefinition. The
		// setter reads it back with GetArrayObject of that element type.
		LuaScriptMgr.PushArray(L, obj.spriteDefinitions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_premultipliedAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name premultipliedAlpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index premultipliedAlpha on a nil value");
			}
		}

		// Boolean, pushed as a single Lua value.
		LuaScriptMgr.Push(L, obj.premultipliedAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_material(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name material");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index material on a nil value");
			}
		}

		// The single Material goes through Push. The plural materials field below uses PushArray.
		LuaScriptMgr.Push(L, obj.material);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_materials(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materials");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materials on a nil value");
			}
		}

		// An array of Material, handed to Lua as a whole through PushArray.
		LuaScriptMgr.PushArray(L, obj.materials);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_materialInsts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialInsts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialInsts on a nil value");
			}
		}

		// Also a Material array, matching the element type its setter uses.
		LuaScriptMgr.PushArray(L, obj.materialInsts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureInsts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureInsts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureInsts on a nil value");
			}
		}

		// A Texture2D array, matching the setter's GetArrayObject of Texture2D.
		LuaScriptMgr.PushArray(L, obj.textureInsts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textures");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textures on a nil value");
			}
		}

		// The element type here is Texture, not Texture2D as in textureInsts. The setter converts
		// to Texture.
		LuaScriptMgr.PushArray(L, obj.textures);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pngTextures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pngTextures");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pngTextures on a nil value");
			}
		}

		// A TextAsset array, matching the element type in set_pngTextures.
		LuaScriptMgr.PushArray(L, obj.pngTextures);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_materialPngTextureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialPngTextureId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialPngTextureId on a nil value");
			}
		}

		// An Int32 array. Its setter uses GetArrayNumber rather than GetArrayObject because the
		// elements are numbers.
		LuaScriptMgr.PushArray(L, obj.materialPngTextureId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureFilterMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureFilterMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureFilterMode on a nil value");
			}
		}

		// The value is boxed as System.Enum before the call, so overload resolution picks the Push
		// that accepts that type instead of a numeric one.
		LuaScriptMgr.Push(L, (System.Enum)obj.textureFilterMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textureMipMaps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureMipMaps");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureMipMaps on a nil value");
			}
		}

		// Boolean field, read through the same guard as the others.
		LuaScriptMgr.Push(L, obj.textureMipMaps);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_allowMultipleAtlases(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowMultipleAtlases");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowMultipleAtlases on a nil value");
			}
		}

		// Boolean, with no conversion beyond Push.
		LuaScriptMgr.Push(L, obj.allowMultipleAtlases);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteCollectionGUID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionGUID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionGUID on a nil value");
			}
		}

		// String field. Its setter uses GetString on slot 3.
		LuaScriptMgr.Push(L, obj.spriteCollectionGUID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteCollectionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionName on a nil value");
			}
		}

		// String, pushed unchanged.
		LuaScriptMgr.Push(L, obj.spriteCollectionName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetName on a nil value");
			}
		}

		// String field. The setter mirrors it with GetString.
		LuaScriptMgr.Push(L, obj.assetName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loadable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loadable on a nil value");
			}
		}

		// Boolean, read directly from the live object.
		LuaScriptMgr.Push(L, obj.loadable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_invOrthoSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name invOrthoSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index invOrthoSize on a nil value");
			}
		}

		// A float field. Its setter narrows the Lua number with a float cast.
		LuaScriptMgr.Push(L, obj.invOrthoSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_halfTargetHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name halfTargetHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index halfTargetHeight on a nil value");
			}
		}

		// Float, pushed through the same scalar path as invOrthoSize.
		LuaScriptMgr.Push(L, obj.halfTargetHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buildKey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name buildKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index buildKey on a nil value");
			}
		}

		// Int32 field. The setter truncates the incoming Lua number to fit it.
		LuaScriptMgr.Push(L, obj.buildKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataGuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dataGuid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dataGuid on a nil value");
			}
		}

		// String field, exposed read-write.
		LuaScriptMgr.Push(L, obj.dataGuid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_managedSpriteCollection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name managedSpriteCollection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index managedSpriteCollection on a nil value");
			}
		}

		// Boolean field, writable through set_managedSpriteCollection.
		LuaScriptMgr.Push(L, obj.managedSpriteCollection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasPlatformData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasPlatformData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasPlatformData on a nil value");
			}
		}

		// Boolean field, writable through set_hasPlatformData.
		LuaScriptMgr.Push(L, obj.hasPlatformData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteCollectionPlatforms(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionPlatforms");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionPlatforms on a nil value");
			}
		}

		// A string array (the setter uses GetArrayString), so it goes through PushArray.
		LuaScriptMgr.PushArray(L, obj.spriteCollectionPlatforms);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spriteCollectionPlatformGUIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionPlatformGUIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionPlatformGUIDs on a nil value");
			}
		}

		// String array, handled like spriteCollectionPlatforms.
		LuaScriptMgr.PushArray(L, obj.spriteCollectionPlatformGUIDs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Transient(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Transient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Transient on a nil value");
			}
		}

		// Boolean, with a matching setter further down.
		LuaScriptMgr.Push(L, obj.Transient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// No setter is registered for Count, so Lua can read it but the field table gives no
		// callback for assigning it.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstValidDefinition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FirstValidDefinition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FirstValidDefinition on a nil value");
			}
		}

		// Uses PushObject, the same call GetSpriteDefinition uses for its tk2dSpriteDefinition
		// result. This member is read-only.
		LuaScriptMgr.PushObject(L, obj.FirstValidDefinition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstValidDefinitionIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FirstValidDefinitionIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FirstValidDefinitionIndex on a nil value");
			}
		}

		// Read-only int, pushed with the scalar Push.
		LuaScriptMgr.Push(L, obj.FirstValidDefinitionIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inst(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name inst");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index inst on a nil value");
			}
		}

		// Read-only, like Count. Its value is pushed with Push.
		LuaScriptMgr.Push(L, obj.inst);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_version(IntPtr L)
	{
		// Setters fetch the object from slot 1 and use the same null guard as the getters. The
		// value to assign sits in slot 3, and slot 2 is never read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index version on a nil value");
			}
		}

		// The slot-3 number is cast to Int32, so a fractional Lua number loses its fraction. For
		// example, 2.9 is stored as 2 and -2.9 as -2.
		obj.version = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because a setter leaves no result on the stack.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_materialIdsValid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialIdsValid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialIdsValid on a nil value");
			}
		}

		// GetBoolean converts slot 3 to the flag value.
		obj.materialIdsValid = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_needMaterialInstance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needMaterialInstance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needMaterialInstance on a nil value");
			}
		}

		// Boolean taken from slot 3, as in the other flag setters.
		obj.needMaterialInstance = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteDefinitions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteDefinitions");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteDefinitions on a nil value");
			}
		}

		// The field gets a new array reference built from slot 3. The previous array is no longer
		// held by obj.
		obj.spriteDefinitions = LuaScriptMgr.GetArrayObject<tk2dSpriteDefinition>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_premultipliedAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name premultipliedAlpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index premultipliedAlpha on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.premultipliedAlpha = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_material(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name material");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index material on a nil value");
			}
		}

		// GetUnityObject is given the Material type to convert slot 3. The result is cast to
		// Material before the assignment.
		obj.material = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Material));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_materials(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materials");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materials on a nil value");
			}
		}

		// Replaces the whole materials array. Single elements cannot be set through this callback.
		obj.materials = LuaScriptMgr.GetArrayObject<UnityEngine.Material>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_materialInsts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialInsts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialInsts on a nil value");
			}
		}

		// Whole-array replacement with Material elements.
		obj.materialInsts = LuaScriptMgr.GetArrayObject<UnityEngine.Material>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureInsts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureInsts");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureInsts on a nil value");
			}
		}

		// Element type is Texture2D, narrower than the Texture elements accepted by set_textures.
		obj.textureInsts = LuaScriptMgr.GetArrayObject<UnityEngine.Texture2D>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textures");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textures on a nil value");
			}
		}

		// Texture elements, matching get_textures.
		obj.textures = LuaScriptMgr.GetArrayObject<UnityEngine.Texture>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pngTextures(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pngTextures");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pngTextures on a nil value");
			}
		}

		// TextAsset elements taken from the slot-3 table.
		obj.pngTextures = LuaScriptMgr.GetArrayObject<UnityEngine.TextAsset>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_materialPngTextureId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name materialPngTextureId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index materialPngTextureId on a nil value");
			}
		}

		// GetArrayNumber builds the Int32 array from the numbers in slot 3.
		obj.materialPngTextureId = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureFilterMode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureFilterMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureFilterMode on a nil value");
			}
		}

		// GetNetObject returns object, and the cast to FilterMode unboxes it. Slot 3 must
		// therefore hold a value that GetNetObject can return as that enum.
		obj.textureFilterMode = (UnityEngine.FilterMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.FilterMode));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textureMipMaps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name textureMipMaps");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index textureMipMaps on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.textureMipMaps = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_allowMultipleAtlases(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name allowMultipleAtlases");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index allowMultipleAtlases on a nil value");
			}
		}

		// Boolean from slot 3, same pattern as the other flags.
		obj.allowMultipleAtlases = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteCollectionGUID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionGUID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionGUID on a nil value");
			}
		}

		// GetString reads slot 3 as the new GUID string.
		obj.spriteCollectionGUID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteCollectionName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionName on a nil value");
			}
		}

		// String from slot 3.
		obj.spriteCollectionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_assetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetName on a nil value");
			}
		}

		// String from slot 3, assigned unchanged.
		obj.assetName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loadable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loadable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loadable on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.loadable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_invOrthoSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name invOrthoSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index invOrthoSize on a nil value");
			}
		}

		// The float cast narrows the Lua number. For example, 0.1 is stored as the nearest
		// single-precision value, not exactly 0.1.
		obj.invOrthoSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_halfTargetHeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name halfTargetHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index halfTargetHeight on a nil value");
			}
		}

		// Narrowed to float in the same way as invOrthoSize.
		obj.halfTargetHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buildKey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name buildKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index buildKey on a nil value");
			}
		}

		// Int32 cast, so a fractional value is truncated toward zero. For example, 7.5 becomes 7.
		obj.buildKey = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataGuid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dataGuid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dataGuid on a nil value");
			}
		}

		// String from slot 3.
		obj.dataGuid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_managedSpriteCollection(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name managedSpriteCollection");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index managedSpriteCollection on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.managedSpriteCollection = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasPlatformData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hasPlatformData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hasPlatformData on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.hasPlatformData = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteCollectionPlatforms(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionPlatforms");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionPlatforms on a nil value");
			}
		}

		// GetArrayString converts the slot-3 table into the string array.
		obj.spriteCollectionPlatforms = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spriteCollectionPlatformGUIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spriteCollectionPlatformGUIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spriteCollectionPlatformGUIDs on a nil value");
			}
		}

		// Also read with GetArrayString, like spriteCollectionPlatforms.
		obj.spriteCollectionPlatformGUIDs = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Transient(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Transient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Transient on a nil value");
			}
		}

		// Boolean from slot 3.
		obj.Transient = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteIdByName(IntPtr L)
	{
		// The overload is chosen only by the number of values on the stack, and self counts as one
		// of them.
		int count = LuaDLL.lua_gettop(L);

		// Two values means self plus the name, as in collection:GetSpriteIdByName(name). This
		// calls the one-argument C# overload.
		if (count == 2)
		{
			// Method callbacks read self with GetUnityObjectSelf and pass the class name, whereas
			// the property callbacks use GetLuaObject and a cast.
			tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 o = obj.GetSpriteIdByName(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Three values means self, the name and a number. The number is cast to Int32 and
			// passed as the second argument of the two-parameter overload.
			tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 o = obj.GetSpriteIdByName(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count, such as 1 (self only) or 4, ends here and raises a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: tk2dSpriteCollectionData.GetSpriteIdByName");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteDefinition(IntPtr L)
	{
		// Requires exactly self plus the name string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		tk2dSpriteDefinition o = obj.GetSpriteDefinition(arg0);
		// PushObject, the same treatment the FirstValidDefinition getter gives a
		// tk2dSpriteDefinition.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDictionary(IntPtr L)
	{
		// Only self is expected, and the call pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		obj.InitDictionary();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsValidSpriteId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		// The id arrives as a Lua number and is cast to Int32 before the check. For example, 3.7
		// is tested as 3. The Boolean answer is pushed as the single result.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsValidSpriteId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMaterialIds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		// Takes self only and returns no values to Lua.
		obj.InitMaterialIds();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromTexture(IntPtr L)
	{
		// Static factory with no self. The five arguments are in slots 1 to 5: a Texture, a
		// tk2dSpriteCollectionSize, a string array, a Rect array and a Vector2 array.
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.Texture arg0 = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Texture));
		tk2dSpriteCollectionSize arg1 = (tk2dSpriteCollectionSize)LuaScriptMgr.GetNetObject(L, 2, typeof(tk2dSpriteCollectionSize));
		System.String[] arg2 = LuaScriptMgr.GetArrayString(L, 3);
		UnityEngine.Rect[] arg3 = LuaScriptMgr.GetArrayObject<UnityEngine.Rect>(L, 4);
		UnityEngine.Vector2[] arg4 = LuaScriptMgr.GetArrayObject<UnityEngine.Vector2>(L, 5);
		tk2dSpriteCollectionData o = tk2dSpriteCollectionData.CreateFromTexture(arg0, arg1, arg2, arg3, arg4);
		// The created collection is pushed with Push as the one result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromTexturePacker(IntPtr L)
	{
		// Also static: slot 1 is the size, slot 2 a string, and slot 3 the Texture.
		LuaScriptMgr.CheckArgsCount(L, 3);
		tk2dSpriteCollectionSize arg0 = (tk2dSpriteCollectionSize)LuaScriptMgr.GetNetObject(L, 1, typeof(tk2dSpriteCollectionSize));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Texture arg2 = (UnityEngine.Texture)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture));
		tk2dSpriteCollectionData o = tk2dSpriteCollectionData.CreateFromTexturePacker(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetPlatformData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		// Self only, with no result pushed.
		obj.ResetPlatformData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadTextures(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		tk2dSpriteCollectionData obj = (tk2dSpriteCollectionData)LuaScriptMgr.GetUnityObjectSelf(L, 1, "tk2dSpriteCollectionData");
		// The Boolean argument in slot 2 is passed straight to UnloadTextures.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.UnloadTextures(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Bound to __eq, so Lua passes the two operands in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object. If neither
		// operand is one, both sides are null and the comparison gives true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so this uses Unity's == operator, which also
		// treats a destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
