// Stand-in for uLua's LuaScriptMgr, static half: the calls the generated *Wrap classes make.
// CLR objects go to Lua as userdata holding an index into the manager's object list, so reading
// one back gives the same object, and the same live object always comes back as the same
// userdata. Each registered type gets a class table (its global, e.g. Battle) and a metatable for
// its objects; both look members up in the wrap's LuaMethod and LuaField entries and fall back
// to the base type's. A global or nested name is bound on first use through LuaBinder.Bind.
// Every C# function handed to Lua runs under a guard that turns a C# exception (luaL_error
// included) into a Lua error.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using LuaInterface;
using UnityEngine;

/// <summary>
/// A wrap's method entry: the name scripts use and the C# function behind it.
/// </summary>
public class LuaMethod
{
    public string name;
    public LuaCSFunction func;

    public LuaMethod(string str, LuaCSFunction f)
    {
        name = str;
        func = f;
    }
}

/// <summary>
/// A wrap's field entry: getter and setter (null for none) of the name scripts use.
/// </summary>
public class LuaField
{
    public string name;
    public LuaCSFunction getter;
    public LuaCSFunction setter;

    public LuaField(string str, LuaCSFunction g, LuaCSFunction s)
    {
        name = str;
        getter = g;
        setter = s;
    }
}

public partial class LuaScriptMgr
{
    const string Bootstrap = @"
local gc, eq, tostr, bind, bindtype = ...
local rawget, rawset, rawequal, setmetatable, getmetatable = rawget, rawset, rawequal, setmetatable, getmetatable
local type, error, tostring, pairs, gmatch = type, error, tostring, pairs, string.gmatch
local ERR = {}
local function check(first, ...)
  if rawequal(first, ERR) then error((...), 0) end
  return first, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
gc, eq, tostr, bind, bindtype = wrap(gc), wrap(eq), wrap(tostr), wrap(bind), wrap(bindtype)
local infos = setmetatable({}, {__mode = 'k'})
local paths = setmetatable({}, {__mode = 'k'})
local classes = {}
local clsmt = {}
local pending = {}
local function base_of(info)
  local b = info.base
  if not b then return nil end
  local c = classes[b]
  if c == nil then
    b = bindtype(b)
    info.base = b or false
    c = b and classes[b]
  end
  return c
end
local function find(cls, k)
  local info = infos[cls]
  while info ~= nil do
    local g = info.get[k]
    if g ~= nil then return nil, g end
    local b = base_of(info)
    if b == nil then return nil end
    local v = rawget(b, k)
    if v ~= nil then return v end
    info = infos[b]
  end
end
local function setter(cls, o, k, v, strict)
  local info = infos[cls]
  while info ~= nil do
    local s = info.set[k]
    if s ~= nil then s(o, k, v) return end
    if info.get[k] ~= nil then error(""field or property '"" .. tostring(k) .. ""' is read-only"", 3) end
    local b = base_of(info)
    info = b and infos[b]
  end
  if strict then error(""field or property '"" .. tostring(k) .. ""' does not exist"", 3) end
  rawset(o, k, v)
end
local function ensure(path)
  local t, up = _G, nil
  for part in gmatch(path, '[^%.]+') do
    up = up and (up .. '_' .. part) or part
    local n = rawget(t, part)
    if type(n) ~= 'table' then n = {} rawset(t, part, n) end
    if getmetatable(n) == nil then setmetatable(n, clsmt) end
    if paths[n] == nil then paths[n] = up end
    t = n
  end
  return t
end
local function lazy(t, k, name)
  local ns = bind(name)
  local v = rawget(t, k)
  if v == nil and ns then
    v = setmetatable({}, clsmt)
    paths[v] = name
    rawset(t, k, v)
  end
  return v
end
clsmt.__index = function(t, k)
  local n = pending[t]
  if n ~= nil then pending[t] = nil bind(n) return t[k] end
  local v, g = find(t, k)
  if g ~= nil then return g(t, k) end
  if v ~= nil then return v end
  local p = paths[t]
  if p ~= nil and type(k) == 'string' then return lazy(t, k, p .. '_' .. k) end
end
clsmt.__newindex = function(t, k, v) setter(t, t, k, v, false) end
local generic = {luanet = true, __gc = gc, __eq = eq, __tostring = tostr}
local function register(path, key, methods, get, set, base)
  local cls = ensure(path)
  local mt = {luanet = true, __gc = gc, __eq = eq, __tostring = tostr}
  for k, f in pairs(methods) do
    f = wrap(f)
    rawset(cls, k, f)
    if k:sub(1, 2) == '__' then mt[k] = f end
  end
  local g, s = {}, {}
  for k, f in pairs(get) do g[k] = wrap(f) end
  for k, f in pairs(set) do s[k] = wrap(f) end
  infos[cls] = {get = g, set = s, base = base or false}
  classes[key] = cls
  mt.__index = function(o, k)
    local v = rawget(cls, k)
    if v ~= nil then return v end
    local g
    v, g = find(cls, k)
    if g ~= nil then return g(o, k) end
    return v
  end
  mt.__newindex = function(o, k, v) setter(cls, o, k, v, true) end
  return mt
end
setmetatable(_G, {__index = function(t, k)
  if type(k) == 'string' then return lazy(t, k, k) end
end})
-- The string library already stands under the global name of the string wrap: its first miss binds it.
pending[string] = 'string'
setmetatable(string, clsmt)
local function getpath(path)
  local v = _G
  for part in gmatch(path, '[^%.]+') do
    local tv = type(v)
    if tv ~= 'table' and tv ~= 'userdata' then return nil end
    v = v[part]
  end
  return v
end
local function setpath(path, value)
  local parent, last = path:match('^(.*)%.([^%.]+)$')
  if parent == nil then _G[path] = value return end
  local t = getpath(parent)
  if t == nil then error(parent .. ' is not a table', 0) end
  t[last] = value
end
return ERR, wrap, register, generic, setmetatable({}, {__mode = 'v'}), getpath, setpath, debug.traceback
";

    static Dictionary<IntPtr, LuaScriptMgr> managers = new Dictionary<IntPtr, LuaScriptMgr>();
    static List<LuaScriptMgr> byId = new List<LuaScriptMgr>();
    static IntPtr lastL;
    static LuaScriptMgr lastMgr;
    // The delegates handed to native Lua live as long as the process, so their thunks stay valid.
    static Dictionary<LuaCSFunction, LuaCSFunction> guards = new Dictionary<LuaCSFunction, LuaCSFunction>();
    static Action<IntPtr, string> binderBind;
    static HashSet<string> namespaces;

    List<object> objects = new List<object>();
    Stack<int> freeSlots = new Stack<int>();
    Dictionary<object, int> objectSlots = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
    Dictionary<Type, int> typeKeys = new Dictionary<Type, int>();
    List<Type> keyTypes = new List<Type> { null };
    Dictionary<int, int> metatables = new Dictionary<int, int>();
    Dictionary<Type, int> metatableOf = new Dictionary<Type, int>();
    int errRef, wrapRef, registerRef, genericRef, cacheRef;

    void Init()
    {
        IntPtr L = lua.L;
        managers[L] = this;
        byId.Add(this);
        LuaDLL.lua_pushnumber(L, byId.Count - 1);
        LuaDLL.lua_setfield(L, LuaDLL.LUA_REGISTRYINDEX, "luanet_mgr");
        lastL = IntPtr.Zero;
        if (binderBind == null) FindBinder();
        // LuaBinder remembers bound names for the process; a new state starts with none bound.
        FieldInfo list = typeof(LuaScriptMgr).Assembly.GetType("LuaBinder")?.GetField("wrapList");
        if (list != null) ((System.Collections.IList)list.GetValue(null)).Clear();

        LuaDLL.luaL_loadbuffer(L, System.Text.Encoding.UTF8.GetBytes(Bootstrap), "luanet");
        LuaDLL.lua_pushcclosure(L, Guard(CollectObject), 0);
        LuaDLL.lua_pushcclosure(L, Guard(EqualObjects), 0);
        LuaDLL.lua_pushcclosure(L, Guard(ObjectToString), 0);
        LuaDLL.lua_pushcclosure(L, Guard(BindName), 0);
        LuaDLL.lua_pushcclosure(L, Guard(BindType), 0);
        LuaDLL.lua_call(L, 5, 8);
        lua.tracebackRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        lua.setpathRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        lua.getpathRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        cacheRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        genericRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        registerRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        wrapRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        errRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
    }

    static void FindBinder()
    {
        namespaces = new HashSet<string>();
        Assembly asm = typeof(LuaScriptMgr).Assembly;
        MethodInfo bind = asm.GetType("LuaBinder")?.GetMethod("Bind");
        if (bind != null) binderBind = (Action<IntPtr, string>)Delegate.CreateDelegate(typeof(Action<IntPtr, string>), bind);
        foreach (Type t in asm.GetTypes())
        {
            if (!t.Name.EndsWith("Wrap")) continue;
            string[] parts = t.Name.Split('_');
            for (int i = 1; i < parts.Length; i++)
            {
                namespaces.Add(string.Join("_", parts, 0, i));
            }
        }
    }

    static LuaScriptMgr GetMgr(IntPtr L)
    {
        if (L == lastL) return lastMgr;
        LuaScriptMgr mgr;
        if (!managers.TryGetValue(L, out mgr))
        {
            // A coroutine's own stack: the registry it shares names the manager.
            LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, "luanet_mgr");
            mgr = byId[(int)LuaDLL.lua_tonumber(L, -1)];
            LuaDLL.lua_pop(L, 1);
        }
        lastL = L;
        lastMgr = mgr;
        return mgr;
    }

    static LuaCSFunction Guard(LuaCSFunction f)
    {
        lock (guards)
        {
            LuaCSFunction g;
            if (!guards.TryGetValue(f, out g))
            {
                g = delegate(IntPtr L)
                {
                    try
                    {
                        return f(L);
                    }
                    catch (Exception e)
                    {
                        // The Lua side of the guard (wrap in Bootstrap) raises the message.
                        LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, GetMgr(L).errRef);
                        LuaDLL.lua_pushstring(L, e is LuaScriptException ? e.Message : e.ToString());
                        return 2;
                    }
                };
                guards[f] = g;
            }
            return g;
        }
    }

    static int AbsIndex(IntPtr L, int idx)
    {
        return idx < 0 && idx > LuaDLL.LUA_REGISTRYINDEX ? LuaDLL.lua_gettop(L) + idx + 1 : idx;
    }

    static string TypeName(IntPtr L, int idx)
    {
        return LuaDLL.lua_type(L, idx).ToString().Substring(5).ToLower();
    }

    // ---- objects as userdata ----

    int TypeKey(Type t)
    {
        int key;
        if (!typeKeys.TryGetValue(t, out key))
        {
            key = keyTypes.Count;
            keyTypes.Add(t);
            typeKeys[t] = key;
        }
        return key;
    }

    /// <summary>
    /// Binds the wrap of a type by the names LuaBinder knows it under: the full name with
    /// underscores ("PathologicalGames_SpawnPool", "System_Object"), else the bare name of an
    /// engine or System type ("Transform", "Type"), and "string".
    /// </summary>
    void TryBind(IntPtr L, Type t)
    {
        if (binderBind == null) return;
        if (t == typeof(string))
        {
            binderBind(L, "string");
            return;
        }
        string full = (t.FullName ?? t.Name).Replace('.', '_').Replace('+', '_');
        if (full.IndexOf('`') >= 0 || full.IndexOf('[') >= 0) return;
        binderBind(L, full);
        string ns = t.Namespace;
        if (!metatables.ContainsKey(TypeKey(t)) && (ns == "UnityEngine" || (ns != null && ns.StartsWith("System"))))
        {
            binderBind(L, t.Name);
        }
    }

    int FindMetatable(IntPtr L, Type t)
    {
        int key = TypeKey(t), mt;
        if (!metatables.ContainsKey(key)) TryBind(L, t);
        return metatables.TryGetValue(key, out mt) ? mt : 0;
    }

    /// <summary>
    /// The metatable for objects of a type: its own wrap's, else the nearest base class's, an
    /// interface's (IEnumerator), System.Object's, or a bare one.
    /// </summary>
    int MetatableOf(IntPtr L, Type t)
    {
        int mt;
        if (metatableOf.TryGetValue(t, out mt)) return mt;
        for (Type c = t; c != null && c != typeof(object) && mt == 0; c = c.BaseType)
        {
            mt = FindMetatable(L, c);
        }
        foreach (Type i in t.GetInterfaces())
        {
            if (mt == 0) mt = FindMetatable(L, i);
        }
        if (mt == 0) mt = FindMetatable(L, typeof(object));
        if (mt == 0) mt = genericRef;
        metatableOf[t] = mt;
        return mt;
    }

    static void PushUserData(IntPtr L, object o)
    {
        if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
        {
            LuaDLL.lua_pushnil(L);
            return;
        }
        LuaScriptMgr mgr = GetMgr(L);
        int slot;
        bool byRef = !o.GetType().IsValueType;
        if (byRef && mgr.objectSlots.TryGetValue(o, out slot))
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.cacheRef);
            LuaDLL.lua_rawgeti(L, -1, slot);
            LuaDLL.lua_remove(L, -2);
            if (!LuaDLL.lua_isnil(L, -1)) return;
            LuaDLL.lua_pop(L, 1);
        }
        int mt = mgr.MetatableOf(L, o.GetType());
        if (mgr.freeSlots.Count > 0)
        {
            slot = mgr.freeSlots.Pop();
            mgr.objects[slot] = o;
        }
        else
        {
            slot = mgr.objects.Count;
            mgr.objects.Add(o);
        }
        if (byRef) mgr.objectSlots[o] = slot;
        IntPtr ud = LuaDLL.lua_newuserdata(L, (UIntPtr)4);
        Marshal.WriteInt32(ud, slot);
        LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mt);
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.cacheRef);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_rawseti(L, -2, slot);
        LuaDLL.lua_pop(L, 1);
    }

    /// <summary>
    /// The slot of a userdata made by PushUserData (its metatable carries the luanet mark), or -1.
    /// </summary>
    static int GetSlot(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA) return -1;
        idx = AbsIndex(L, idx);
        if (LuaDLL.lua_getmetatable(L, idx) == 0) return -1;
        LuaDLL.lua_pushstring(L, "luanet");
        LuaDLL.lua_rawget(L, -2);
        bool ours = !LuaDLL.lua_isnil(L, -1);
        LuaDLL.lua_pop(L, 2);
        return ours ? Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx)) : -1;
    }

    static int CollectObject(IntPtr L)
    {
        LuaScriptMgr mgr = GetMgr(L);
        int slot = GetSlot(L, 1);
        if (slot < 0) return 0;
        object o = mgr.objects[slot];
        int current;
        if (o != null && !o.GetType().IsValueType && mgr.objectSlots.TryGetValue(o, out current) && current == slot)
        {
            mgr.objectSlots.Remove(o);
        }
        mgr.objects[slot] = null;
        mgr.freeSlots.Push(slot);
        return 0;
    }

    static int EqualObjects(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, object.Equals(GetLuaObject(L, 1), GetLuaObject(L, 2)));
        return 1;
    }

    static int ObjectToString(IntPtr L)
    {
        object o = GetLuaObject(L, 1);
        LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
        return 1;
    }

    static int BindName(IntPtr L)
    {
        string name = LuaDLL.lua_tostring(L, 1);
        if (binderBind != null) binderBind(L, name);
        LuaDLL.lua_pushboolean(L, namespaces.Contains(name));
        return 1;
    }

    /// <summary>
    /// For a base type key: binds that type's wrap, or its nearest base's that has one, and gives
    /// back the key now registered (nil when none).
    /// </summary>
    static int BindType(IntPtr L)
    {
        LuaScriptMgr mgr = GetMgr(L);
        for (Type t = mgr.keyTypes[(int)LuaDLL.lua_tonumber(L, 1)]; t != null; t = t.BaseType)
        {
            if (mgr.FindMetatable(L, t) != 0)
            {
                LuaDLL.lua_pushnumber(L, mgr.TypeKey(t));
                return 1;
            }
        }
        LuaDLL.lua_pushnil(L);
        return 1;
    }

    // ---- registration ----

    static void PushFunctions(IntPtr L, IEnumerable<KeyValuePair<string, LuaCSFunction>> funcs)
    {
        LuaDLL.lua_newtable(L);
        foreach (KeyValuePair<string, LuaCSFunction> f in funcs)
        {
            if (f.Value == null) continue;
            LuaDLL.lua_pushstring(L, f.Key);
            LuaDLL.lua_pushcclosure(L, Guard(f.Value), 0);
            LuaDLL.lua_rawset(L, -3);
        }
    }

    static IEnumerable<KeyValuePair<string, LuaCSFunction>> Entries(LuaMethod[] regs, Func<LuaMethod, bool> pick)
    {
        foreach (LuaMethod m in regs ?? new LuaMethod[0])
        {
            if (pick(m)) yield return new KeyValuePair<string, LuaCSFunction>(m.name, m.func);
        }
    }

    static IEnumerable<KeyValuePair<string, LuaCSFunction>> Entries(LuaField[] fields, bool setters)
    {
        foreach (LuaField f in fields ?? new LuaField[0])
        {
            yield return new KeyValuePair<string, LuaCSFunction>(f.name, setters ? f.setter : f.getter);
        }
    }

    /// <summary>
    /// Makes the global table libName ("Battle", "Spine.Animation") with the wrap's methods, and
    /// the metatable for objects of type t; fields are read and written through the getters and
    /// setters (a null setter makes the field read-only); members not found are looked up in
    /// baseType's wrap.
    /// </summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        Register(L, libName, t, Entries(regs, m => true), Entries(fields, false), Entries(fields, true), baseType);
    }

    /// <summary>
    /// An enum's wrap: each entry but IntToEnum is read as a value (tk2dBaseSprite.Anchor.LowerLeft).
    /// Other members (ToString, Equals, ...) come from the wrap of System.Enum.
    /// </summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
    {
        if (t.IsEnum)
        {
            // The values are listed as functions; they read as values, IntToEnum stays a call.
            Register(L, libName, t, Entries(regs, m => m.name == "IntToEnum"), Entries(regs, m => m.name != "IntToEnum"),
                Entries((LuaField[])null, true), t.BaseType);
        }
        else
        {
            RegisterLib(L, libName, t, regs, null, null);
        }
    }

    static void Register(IntPtr L, string libName, Type t, IEnumerable<KeyValuePair<string, LuaCSFunction>> methods,
        IEnumerable<KeyValuePair<string, LuaCSFunction>> getters, IEnumerable<KeyValuePair<string, LuaCSFunction>> setters, Type baseType)
    {
        LuaScriptMgr mgr = GetMgr(L);
        int key = mgr.TypeKey(t);
        LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, mgr.registerRef);
        LuaDLL.lua_pushstring(L, libName);
        LuaDLL.lua_pushnumber(L, key);
        PushFunctions(L, methods);
        PushFunctions(L, getters);
        PushFunctions(L, setters);
        if (baseType == null || baseType == t) LuaDLL.lua_pushnil(L);
        else LuaDLL.lua_pushnumber(L, mgr.TypeKey(baseType));
        LuaDLL.lua_call(L, 6, 1);
        mgr.metatables[key] = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        mgr.metatableOf.Clear();
    }

    // ---- pushing ----

    /// <summary>
    /// Pushes a value by what it is: nil, boolean, number (any numeric type), string, table or
    /// function (LuaTable, LuaFunction, LuaCSFunction), Vector2/3, Quaternion and Color as
    /// tables {x,y,z} / {r,g,b,a}, arrays as 1-based tables, LuaStringBuffer as a string, a
    /// destroyed engine object as nil, and any other object as userdata.
    /// </summary>
    public static void Push(IntPtr L, object o)
    {
        if (o == null)
        {
            LuaDLL.lua_pushnil(L);
        }
        else if (o is string)
        {
            LuaDLL.lua_pushstring(L, (string)o);
        }
        else if (o is bool)
        {
            LuaDLL.lua_pushboolean(L, (bool)o);
        }
        else if (o is char)
        {
            LuaDLL.lua_pushnumber(L, (char)o);
        }
        else if (o is decimal || (o.GetType().IsPrimitive && !(o is IntPtr) && !(o is UIntPtr)))
        {
            LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
        }
        else if (o is LuaBase)
        {
            ((LuaBase)o).push(L);
        }
        else if (o is LuaCSFunction)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, GetMgr(L).wrapRef);
            LuaDLL.lua_pushcclosure(L, Guard((LuaCSFunction)o), 0);
            LuaDLL.lua_call(L, 1, 1);
        }
        else if (o is LuaStringBuffer)
        {
            LuaDLL.lua_pushbytes(L, ((LuaStringBuffer)o).buffer);
        }
        else if (o is Vector3)
        {
            Vector3 v = (Vector3)o;
            PushFields(L, "x", v.x, "y", v.y, "z", v.z);
        }
        else if (o is Vector2)
        {
            Vector2 v = (Vector2)o;
            PushFields(L, "x", v.x, "y", v.y);
        }
        else if (o is Quaternion)
        {
            Quaternion q = (Quaternion)o;
            PushFields(L, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
        }
        else if (o is Color)
        {
            Color c = (Color)o;
            PushFields(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
        }
        else if (o is Array)
        {
            PushArray(L, (Array)o);
        }
        else
        {
            PushUserData(L, o);
        }
    }

    /// <summary>
    /// Vector3, Vector2, Quaternion and Color reach Lua here as plain tables that hold only these
    /// fields and have no metatable. uLua builds them through its Lua-side Vector3, Vector2,
    /// Quaternion and Color classes, so the methods and operators of those classes work on them
    /// there, but not on these tables.
    /// </summary>
    static void PushFields(IntPtr L, params object[] pairs)
    {
        LuaDLL.lua_createtable(L, 0, pairs.Length / 2);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            LuaDLL.lua_pushnumber(L, (float)pairs[i + 1]);
            LuaDLL.lua_setfield(L, -2, (string)pairs[i]);
        }
    }

    /// <summary>
    /// Pushes an object as userdata (strings, numbers, booleans and Lua values as themselves).
    /// </summary>
    public static void PushObject(IntPtr L, object o)
    {
        if (o == null || o is string || o is LuaBase || o.GetType().IsPrimitive) Push(L, o);
        else PushUserData(L, o);
    }

    public static void PushValue(IntPtr L, object o)
    {
        Push(L, o);
    }

    public static void PushVarObject(IntPtr L, object o)
    {
        Push(L, o);
    }

    public static void PushArray(IntPtr L, Array array)
    {
        if (array == null)
        {
            LuaDLL.lua_pushnil(L);
            return;
        }
        LuaDLL.lua_createtable(L, array.Length, 0);
        for (int i = 0; i < array.Length; i++)
        {
            Push(L, array.GetValue(i));
            LuaDLL.lua_rawseti(L, -2, i + 1);
        }
    }

    // ---- reading ----

    /// <summary>
    /// Any Lua value as C#: null, bool, double, string, LuaTable, LuaFunction or the object a
    /// userdata holds.
    /// </summary>
    public static object GetVarObject(IntPtr L, int idx)
    {
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TBOOLEAN:
                return LuaDLL.lua_toboolean(L, idx);
            case LuaTypes.LUA_TNUMBER:
                return LuaDLL.lua_tonumber(L, idx);
            case LuaTypes.LUA_TSTRING:
                return LuaDLL.lua_tostring(L, idx);
            case LuaTypes.LUA_TTABLE:
                LuaDLL.lua_pushvalue(L, idx);
                return new LuaTable(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), GetMgr(L).lua);
            case LuaTypes.LUA_TFUNCTION:
                LuaDLL.lua_pushvalue(L, idx);
                return new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), GetMgr(L).lua);
            case LuaTypes.LUA_TUSERDATA:
                return GetLuaObject(L, idx);
            case LuaTypes.LUA_TLIGHTUSERDATA:
                return LuaDLL.lua_touserdata(L, idx);
            default:
                return null;
        }
    }

    /// <summary>
    /// The object a userdata holds; null for any other value.
    /// </summary>
    public static object GetLuaObject(IntPtr L, int idx)
    {
        int slot = GetSlot(L, idx);
        return slot < 0 ? null : GetMgr(L).objects[slot];
    }

    static void ArgError(IntPtr L, int idx, string expected)
    {
        LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, TypeName(L, idx)));
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count)
        {
            LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments ({1} expected)", n, count));
        }
    }

    /// <summary>
    /// Whether the arguments from begin on match the types, for choosing an overload: nil fits
    /// any reference type, numbers fit numeric types, tables fit LuaTable, vectors and arrays,
    /// functions fit LuaFunction, and a userdata fits what its object is.
    /// </summary>
    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        for (int i = 0; i < types.Length; i++)
        {
            if (!CheckType(L, types[i], begin + i)) return false;
        }
        return true;
    }

    static bool CheckType(IntPtr L, Type t, int idx)
    {
        if (t == typeof(object)) return true;
        Type u = Nullable.GetUnderlyingType(t) ?? t;
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TNIL:
            case LuaTypes.LUA_TNONE:
                return !t.IsValueType || u != t;
            case LuaTypes.LUA_TNUMBER:
                return (u.IsPrimitive && u != typeof(bool)) || u == typeof(decimal);
            case LuaTypes.LUA_TSTRING:
                return u == typeof(string) || u == typeof(LuaStringBuffer);
            case LuaTypes.LUA_TBOOLEAN:
                return u == typeof(bool);
            case LuaTypes.LUA_TTABLE:
                return u == typeof(LuaTable) || u == typeof(Vector3) || u == typeof(Vector2) || u == typeof(Quaternion)
                    || u == typeof(Color) || u == typeof(Bounds) || u.IsArray;
            case LuaTypes.LUA_TFUNCTION:
                return u == typeof(LuaFunction);
            case LuaTypes.LUA_TUSERDATA:
                object o = GetLuaObject(L, idx);
                return o == null ? !u.IsValueType : u.IsInstanceOfType(o);
            default:
                return false;
        }
    }

    /// <summary>
    /// The argument converted to t (numbers to any numeric type, tables to vectors, arrays,
    /// LuaTable); a value that doesn't fit raises a Lua error.
    /// </summary>
    public static object GetNetObject(IntPtr L, int idx, Type t)
    {
        if (t == typeof(object)) return GetVarObject(L, idx);
        Type u = Nullable.GetUnderlyingType(t) ?? t;
        LuaTypes lt = LuaDLL.lua_type(L, idx);
        if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE)
        {
            if (t.IsValueType && u == t) ArgError(L, idx, t.Name);
            return null;
        }
        if (lt == LuaTypes.LUA_TNUMBER && u.IsEnum) return Enum.ToObject(u, (long)LuaDLL.lua_tonumber(L, idx));
        if (lt == LuaTypes.LUA_TNUMBER && (u.IsPrimitive || u == typeof(decimal)) && u != typeof(bool))
        {
            double d = LuaDLL.lua_tonumber(L, idx);
            return u == typeof(char) ? (object)(char)d : Convert.ChangeType(d, u);
        }
        if (lt == LuaTypes.LUA_TTABLE)
        {
            if (u == typeof(Vector3)) return GetVector3(L, idx);
            if (u == typeof(Vector2)) return GetVector2(L, idx);
            if (u == typeof(Quaternion)) return GetQuaternion(L, idx);
            if (u == typeof(Color)) return GetColor(L, idx);
            if (u == typeof(Bounds)) return GetBounds(L, idx);
            if (u.IsArray) return GetArray(L, idx, u.GetElementType());
        }
        if (lt == LuaTypes.LUA_TNUMBER && u == typeof(string)) return LuaDLL.lua_tostring(L, idx);
        if (lt == LuaTypes.LUA_TSTRING && u == typeof(LuaStringBuffer)) return new LuaStringBuffer(LuaDLL.lua_tobytes(L, idx));
        object o = GetVarObject(L, idx);
        if (!u.IsInstanceOfType(o)) ArgError(L, idx, t.Name);
        return o;
    }

    public static UnityEngine.Object GetUnityObject(IntPtr L, int idx, Type t)
    {
        UnityEngine.Object o = (UnityEngine.Object)GetNetObject(L, idx, t);
        return o == null ? null : o;
    }

    public static object GetNetObjectSelf(IntPtr L, int idx, string type)
    {
        // A C# string goes to Lua as a Lua string, so that is the self of the string wrap's methods.
        object o = LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING ? LuaDLL.lua_tostring(L, idx) : GetLuaObject(L, idx);
        if (o == null)
        {
            LuaDLL.luaL_error(L, string.Format("expected a {0} object as self, got {1} (call methods with ':')", type, TypeName(L, idx)));
        }
        return o;
    }

    public static object GetUnityObjectSelf(IntPtr L, int idx, string type)
    {
        object o = GetNetObjectSelf(L, idx, type);
        if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
        {
            LuaDLL.luaL_error(L, string.Format("the {0} object has been destroyed", type));
        }
        return o;
    }

    public static string GetLuaString(IntPtr L, int idx)
    {
        switch (LuaDLL.lua_type(L, idx))
        {
            case LuaTypes.LUA_TNIL:
            case LuaTypes.LUA_TNONE:
                return null;
            case LuaTypes.LUA_TSTRING:
            case LuaTypes.LUA_TNUMBER:
                return LuaDLL.lua_tostring(L, idx);
            case LuaTypes.LUA_TBOOLEAN:
                return LuaDLL.lua_toboolean(L, idx) ? "true" : "false";
            case LuaTypes.LUA_TUSERDATA:
                object o = GetLuaObject(L, idx);
                return o == null ? null : o.ToString();
            default:
                ArgError(L, idx, "string");
                return null;
        }
    }

    public static string GetString(IntPtr L, int idx)
    {
        return GetLuaString(L, idx);
    }

    public static double GetNumber(IntPtr L, int idx)
    {
        if (LuaDLL.lua_isnumber(L, idx) != 0) return LuaDLL.lua_tonumber(L, idx);
        object o = GetLuaObject(L, idx);
        if (o is Enum || (o != null && o.GetType().IsPrimitive)) return Convert.ToDouble(o);
        ArgError(L, idx, "number");
        return 0;
    }

    public static bool GetBoolean(IntPtr L, int idx)
    {
        return LuaDLL.lua_toboolean(L, idx);
    }

    public static LuaFunction GetLuaFunction(IntPtr L, int idx)
    {
        LuaTypes lt = LuaDLL.lua_type(L, idx);
        if (lt != LuaTypes.LUA_TFUNCTION && lt != LuaTypes.LUA_TNIL && lt != LuaTypes.LUA_TNONE) ArgError(L, idx, "function");
        return ToLuaFunction(L, idx);
    }

    public static LuaFunction ToLuaFunction(IntPtr L, int idx)
    {
        return GetVarObject(L, idx) as LuaFunction;
    }

    public static LuaTable GetLuaTable(IntPtr L, int idx)
    {
        LuaTypes lt = LuaDLL.lua_type(L, idx);
        if (lt != LuaTypes.LUA_TTABLE && lt != LuaTypes.LUA_TNIL && lt != LuaTypes.LUA_TNONE) ArgError(L, idx, "table");
        return GetVarObject(L, idx) as LuaTable;
    }

    static float Field(IntPtr L, int idx, string name, float otherwise)
    {
        LuaDLL.lua_pushstring(L, name);
        LuaDLL.lua_rawget(L, idx);
        float v = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? (float)LuaDLL.lua_tonumber(L, -1) : otherwise;
        LuaDLL.lua_pop(L, 1);
        return v;
    }

    /// <summary>
    /// A value type from a table of its fields, or from a userdata holding one.
    /// </summary>
    static bool ValueFrom<T>(IntPtr L, ref int idx, string name, out T value)
    {
        value = default(T);
        idx = AbsIndex(L, idx);
        if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TTABLE) return true;
        object o = GetLuaObject(L, idx);
        if (o is T)
        {
            value = (T)o;
            return false;
        }
        ArgError(L, idx, name);
        return false;
    }

    public static Vector3 GetVector3(IntPtr L, int idx)
    {
        Vector3 v;
        if (ValueFrom(L, ref idx, "Vector3", out v)) v = new Vector3(Field(L, idx, "x", 0), Field(L, idx, "y", 0), Field(L, idx, "z", 0));
        return v;
    }

    public static Vector2 GetVector2(IntPtr L, int idx)
    {
        Vector2 v;
        if (ValueFrom(L, ref idx, "Vector2", out v)) v = new Vector2(Field(L, idx, "x", 0), Field(L, idx, "y", 0));
        return v;
    }

    public static Quaternion GetQuaternion(IntPtr L, int idx)
    {
        Quaternion q;
        if (ValueFrom(L, ref idx, "Quaternion", out q))
        {
            q = new Quaternion(Field(L, idx, "x", 0), Field(L, idx, "y", 0), Field(L, idx, "z", 0), Field(L, idx, "w", 1));
        }
        return q;
    }

    public static Color GetColor(IntPtr L, int idx)
    {
        Color c;
        if (ValueFrom(L, ref idx, "Color", out c))
        {
            c = new Color(Field(L, idx, "r", 0), Field(L, idx, "g", 0), Field(L, idx, "b", 0), Field(L, idx, "a", 1));
        }
        return c;
    }

    /// <summary>
    /// From a userdata, or a table {center = {x,y,z}, size = {x,y,z}} (or extents instead of size).
    /// </summary>
    public static Bounds GetBounds(IntPtr L, int idx)
    {
        Bounds b;
        if (ValueFrom(L, ref idx, "Bounds", out b))
        {
            LuaDLL.lua_pushstring(L, "center");
            LuaDLL.lua_rawget(L, idx);
            Vector3 center = GetVector3(L, -1);
            LuaDLL.lua_pushstring(L, "size");
            LuaDLL.lua_rawget(L, idx);
            bool hasSize = !LuaDLL.lua_isnil(L, -1);
            if (!hasSize)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_pushstring(L, "extents");
                LuaDLL.lua_rawget(L, idx);
            }
            Vector3 size = GetVector3(L, -1);
            LuaDLL.lua_pop(L, 2);
            b = new Bounds(center, hasSize ? size : size * 2);
        }
        return b;
    }

    /// <summary>
    /// A Type from GetClassType's userdata, or from a type name.
    /// </summary>
    public static Type GetTypeObject(IntPtr L, int idx)
    {
        if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING)
        {
            string name = LuaDLL.lua_tostring(L, idx);
            Type t = Type.GetType(name) ?? typeof(LuaScriptMgr).Assembly.GetType(name) ?? typeof(UnityEngine.Object).Assembly.GetType("UnityEngine." + name);
            if (t == null) LuaDLL.luaL_error(L, "type not found: " + name);
            return t;
        }
        return (Type)GetNetObject(L, idx, typeof(Type));
    }

    static Array GetArray(IntPtr L, int idx, Type elementType)
    {
        idx = AbsIndex(L, idx);
        if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE)
        {
            object o = GetNetObject(L, idx, elementType.MakeArrayType());
            return (Array)o;
        }
        int n = (int)LuaDLL.lua_objlen(L, idx);
        Array array = Array.CreateInstance(elementType, n);
        for (int i = 0; i < n; i++)
        {
            LuaDLL.lua_rawgeti(L, idx, i + 1);
            array.SetValue(GetNetObject(L, LuaDLL.lua_gettop(L), elementType), i);
            LuaDLL.lua_pop(L, 1);
        }
        return array;
    }

    public static T[] GetArrayNumber<T>(IntPtr L, int idx)
    {
        return (T[])GetArray(L, idx, typeof(T));
    }

    public static T[] GetArrayObject<T>(IntPtr L, int idx)
    {
        return (T[])GetArray(L, idx, typeof(T));
    }

    public static string[] GetArrayString(IntPtr L, int idx)
    {
        return (string[])GetArray(L, idx, typeof(string));
    }
}
