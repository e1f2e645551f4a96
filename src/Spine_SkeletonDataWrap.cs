/// <summary>
/// Exposes Spine.SkeletonData to Lua scripts through the LuaScriptMgr binding layer. Register
/// builds a table of named callbacks and a table of property accessors, then hands both to
/// RegisterLib under the name "Spine.SkeletonData". Every callback receives only the Lua state
/// pointer and reads its inputs from the Lua stack. Property accessors find the target object at
/// slot 1, and setters read the new value from slot 3. Method wrappers check the argument count,
/// fetch self from slot 1 and any argument from slot 2, call the matching SkeletonData method and
/// push its result. Each callback returns how many values it left on the stack for Lua, so Register
/// must run on a state before scripts can use any of these names.
/// </summary>
public class Spine_SkeletonDataWrap
{
	/// <summary>
	/// Cached once per class and pushed by GetClassType, so scripts can get the .NET Type without a
	/// reflection lookup on each call.
	/// </summary>
	private static System.Type classType = typeof(Spine.SkeletonData);

	public static void Register(System.IntPtr L)
	{
		// The string on each entry is the name Lua code calls. "New" maps to the constructor
		// wrapper, and "__tostring" is the metamethod Lua's tostring uses. The ToString entry
		// calls SkeletonData.ToString on a checked self, while __tostring falls back to fixed text
		// when no object is bound.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddBone", AddBone),
			new LuaMethod("FindBone", FindBone),
			new LuaMethod("FindBoneIndex", FindBoneIndex),
			new LuaMethod("AddSlot", AddSlot),
			new LuaMethod("FindSlot", FindSlot),
			new LuaMethod("FindSlotIndex", FindSlotIndex),
			new LuaMethod("AddSkin", AddSkin),
			new LuaMethod("FindSkin", FindSkin),
			new LuaMethod("AddEvent", AddEvent),
			new LuaMethod("FindEvent", FindEvent),
			new LuaMethod("AddAnimation", AddAnimation),
			new LuaMethod("FindAnimation", FindAnimation),
			new LuaMethod("GetIndex", GetIndex),
			new LuaMethod("ToString", ToString),		
			new LuaMethod("New", _CreateSpine_SkeletonData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Bones and Slots get a null setter, so Lua can read them but not assign them. The other
		// five fields have both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Bones", get_Bones, null),
			new LuaField("Slots", get_Slots, null),
			new LuaField("Skins", get_Skins, set_Skins),
			new LuaField("DefaultSkin", get_DefaultSkin, set_DefaultSkin),
			new LuaField("Events", get_Events, set_Events),
			new LuaField("Animations", get_Animations, set_Animations),
		};

		LuaScriptMgr.RegisterLib(L, "Spine.SkeletonData", typeof(Spine.SkeletonData), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateSpine_SkeletonData(System.IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments. SkeletonData.New() gives 0 and builds an object, while New(x) gives 1 and
		// falls through to the error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Spine.SkeletonData obj = new Spine.SkeletonData();
			LuaScriptMgr.PushObject(L, obj);
			// One result is reported back to Lua: the new object that was just pushed.
			return 1;
		}

		// luaL_error raises a Lua error, and the return 0 after it is only reached if that call
		// comes back.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Spine.SkeletonData.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// The cached classType is pushed rather than calling typeof again.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed, which for a property read is the SkeletonData
		// userdata.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		// A null here means slot 1 gave no .NET object, so the member cannot be read and a Lua
		// error is raised instead.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			// The message depends on what was indexed. A plain Lua table gives "unknown member
			// name Name", and anything else, such as nil, gives the nil-index message.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is a string and goes through Push, while the collection and skin getters below use
		// PushObject.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Bones(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Bones");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Bones on a nil value");
			}
		}

		// Bones is read-only from Lua, but this getter still hands the list object itself to the
		// script.
		LuaScriptMgr.PushObject(L, obj.Bones);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Slots(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Slots");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Slots on a nil value");
			}
		}

		// Slots follows the same pattern as Bones: the same null check and error messages, then
		// PushObject.
		LuaScriptMgr.PushObject(L, obj.Slots);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Skins(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Skins");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Skins on a nil value");
			}
		}

		// Skins is readable here and also replaceable through set_Skins.
		LuaScriptMgr.PushObject(L, obj.Skins);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DefaultSkin(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DefaultSkin");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DefaultSkin on a nil value");
			}
		}

		// DefaultSkin is pushed as a single Skin object rather than a list.
		LuaScriptMgr.PushObject(L, obj.DefaultSkin);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Events(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Events");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Events on a nil value");
			}
		}

		// Events follows the same pattern as Skins, with set_Events as its writable counterpart.
		LuaScriptMgr.PushObject(L, obj.Events);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Animations(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Animations");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Animations on a nil value");
			}
		}

		// Animations is pushed the same way, and set_Animations can replace it.
		LuaScriptMgr.PushObject(L, obj.Animations);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		// In a property assignment the stack holds object, key and value, so the target is read
		// from slot 1 here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// The assigned value sits at slot 3 after the object and the key name. GetString converts
		// it for the Name property, and the setter returns 0 because it pushes nothing.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Skins(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Skins");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Skins on a nil value");
			}
		}

		// The type argument tells GetNetObject which .NET type is wanted at slot 3, and the result
		// replaces the whole Skins list rather than changing its contents.
		obj.Skins = (System.Collections.Generic.List<Spine.Skin>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Spine.Skin>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DefaultSkin(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DefaultSkin");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DefaultSkin on a nil value");
			}
		}

		// A single Skin is read from slot 3 with the same pattern used for the list setters.
		obj.DefaultSkin = (Spine.Skin)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.Skin));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Events(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Events");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Events on a nil value");
			}
		}

		// The Events list is replaced as a whole by the value taken from slot 3.
		obj.Events = (System.Collections.Generic.List<Spine.EventData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Spine.EventData>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Animations(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.SkeletonData obj = (Spine.SkeletonData)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Animations");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Animations on a nil value");
			}
		}

		// Animations is replaced the same way as Skins and Events, so any list Lua held from
		// get_Animations is no longer the object's current list.
		obj.Animations = (System.Collections.Generic.List<Spine.Animation>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Spine.Animation>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Unlike the method wrappers, no self check runs here, so tostring on an unbound value
		// still yields a string.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// This fixed text is the fallback when slot 1 gives no object, so tostring never
			// raises an error through this path.
			LuaScriptMgr.Push(L, "Table: Spine.SkeletonData");
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddBone(System.IntPtr L)
	{
		// Two stack values are required: self plus the bone. A colon call such as data:AddBone(b)
		// passes exactly these two.
		LuaScriptMgr.CheckArgsCount(L, 2);
        // GetNetObjectSelf is given the registered type name and reads self from slot 1.
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        Spine.BoneData arg0 = (Spine.BoneData)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.BoneData));
        // Nothing is returned to Lua, matching the return 0 below.
        obj.AddBone(arg0);
        return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindBone(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // The lookup name is read from slot 2 with GetLuaString.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        Spine.BoneData o = obj.FindBone(arg0);
        // Whatever FindBone returns is pushed as an object. How a missing name is handled depends
        // on SkeletonData.FindBone.
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindBoneIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        int o = obj.FindBoneIndex(arg0);
        // The integer result goes through Push and reaches Lua as a number.
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddSlot(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // AddSlot mirrors AddBone, but expects a SlotData at slot 2.
        Spine.SlotData arg0 = (Spine.SlotData)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.SlotData));
        obj.AddSlot(arg0);
        return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSlot(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // FindSlot follows the FindBone pattern: read a name string, then push the found object.
        Spine.SlotData o = obj.FindSlot(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSlotIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Like FindBoneIndex, the slot index is pushed back as a number.
        int o = obj.FindSlotIndex(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddSkin(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // A Skin is read from slot 2 and passed on to SkeletonData.AddSkin.
        Spine.Skin arg0 = (Spine.Skin)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.Skin));
        obj.AddSkin(arg0);
        return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindSkin(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // The skin found by name is pushed through PushObject, the same path the DefaultSkin
        // getter uses.
        Spine.Skin o = obj.FindSkin(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // The EventData comes from slot 2, and the call pushes no result.
        Spine.EventData arg0 = (Spine.EventData)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.EventData));
        obj.AddEvent(arg0);
        return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // The event found by name is returned to Lua as an object.
        Spine.EventData o = obj.FindEvent(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // The Animation comes from slot 2 and is handed to AddAnimation.
        Spine.Animation arg0 = (Spine.Animation)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.Animation));
        obj.AddAnimation(arg0);
        return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindAnimation(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // The animation found by name is pushed back as an object, like the other Find wrappers.
        Spine.Animation o = obj.FindAnimation(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // GetIndex also takes a name string from slot 2, and its integer result is pushed as a
        // number.
        int o = obj.GetIndex(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		// Only self is expected here, so exactly one stack value must be present, as in
		// data:ToString().
		LuaScriptMgr.CheckArgsCount(L, 1);
        Spine.SkeletonData obj = (Spine.SkeletonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.SkeletonData");
        // This calls SkeletonData's own ToString on the checked self, unlike Lua_ToString's
        // fallback path.
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
	}
}
