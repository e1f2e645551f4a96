// Stand-in for uLua's LuaScriptMgr: owns one Lua 5.1 state (LuaState), runs the game's .lua files
// from Assets/StreamingAssets/lua (LuaRoot), calls Lua functions by dotted name, and drives the
// Lua side's Update/LateUpdate/FixedUpdate. The static half (LuaScriptMgr.Stack.cs) is what the
// generated *Wrap classes call to read arguments, push results and register themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

public partial class LuaScriptMgr
{
    public static LuaScriptMgr Instance { get; private set; }

    /// <summary>
    /// Folder the scripts are read from; DoFile("Logic/Game") reads LuaRoot + "Logic/Game.lua",
    /// and require searches it. Defaults to Application.streamingAssetsPath + "/lua/".
    /// </summary>
    public static string LuaRoot
    {
        get { return luaRoot ?? Application.streamingAssetsPath + "/lua/"; }
        set { luaRoot = value; }
    }
    static string luaRoot;

    public LuaState lua;
    LuaFunction updateFunc;
    LuaFunction lateUpdateFunc;
    LuaFunction fixedUpdateFunc;

    public LuaScriptMgr()
    {
        Instance = this;
        lua = new LuaState();
        Init();
        string root = LuaRoot.Replace("\\", "/");
        if (!root.EndsWith("/")) root += "/";
        lua.DoString("package.path = ... .. '?.lua;' .. package.path".Replace("...", "'" + root.Replace("'", "\\'") + "'"), "LuaScriptMgr");
    }

    /// <summary>
    /// Runs Main.lua from LuaRoot and its global Main(), and picks up the global Update,
    /// LateUpdate and FixedUpdate functions the frame calls hand on to.
    /// </summary>
    public void Start()
    {
        if (File.Exists(FindFile("Main")))
        {
            DoFile("Main");
        }
        else
        {
            Debug.LogWarning("LuaScriptMgr: no Main.lua in " + LuaRoot);
        }
        updateFunc = lua.GetFunction("Update");
        lateUpdateFunc = lua.GetFunction("LateUpdate");
        fixedUpdateFunc = lua.GetFunction("FixedUpdate");
        if (IsFuncExists("Main"))
        {
            CallLuaFunction("Main");
        }
    }

    public void Update()
    {
        if (updateFunc != null) updateFunc.Call(Time.deltaTime);
    }

    public void LateUpate()
    {
        if (lateUpdateFunc != null) lateUpdateFunc.Call();
    }

    public void FixedUpdate()
    {
        if (fixedUpdateFunc != null) fixedUpdateFunc.Call(Time.fixedDeltaTime);
    }

    public void OnApplicationPause()
    {
        if (IsFuncExists("OnApplicationPause")) CallLuaFunction("OnApplicationPause");
    }

    public void OnApplicationResume()
    {
        if (IsFuncExists("OnApplicationResume")) CallLuaFunction("OnApplicationResume");
    }

    public void Destroy()
    {
        if (lua == null) return;
        updateFunc = lateUpdateFunc = fixedUpdateFunc = null;
        managers.Remove(lua.L);
        lastL = IntPtr.Zero;
        lua.Close();
        lua = null;
        if (Instance == this) Instance = null;
    }

    public void LuaGC()
    {
        LuaDLL.lua_gc(lua.L, LuaDLL.LUA_GCCOLLECT, 0);
    }

    /// <summary>
    /// The scripts are plain files under LuaRoot, so there is no bundle to unpack: the
    /// coroutine checks the folder, waits a frame as the asset load did and calls back.
    /// </summary>
    public IEnumerator LoadLuaBundle(Action callback)
    {
        if (!Directory.Exists(LuaRoot))
        {
            Debug.LogWarning("LuaScriptMgr: lua folder not found: " + LuaRoot);
        }
        yield return null;
        if (callback != null) callback();
    }

    public object[] DoString(string chunk)
    {
        return lua.DoString(chunk);
    }

    /// <summary>
    /// Runs a script by name relative to LuaRoot ("Main", "Logic/Game", "a.b" or with ".lua"),
    /// or by a path to an existing file. A missing file is logged and gives null.
    /// </summary>
    public object[] DoFile(string fileName)
    {
        string path = FindFile(fileName);
        if (!File.Exists(path))
        {
            Debug.LogError("LuaScriptMgr: lua file not found: " + fileName);
            return null;
        }
        return lua.DoBuffer(File.ReadAllBytes(path), "@" + path);
    }

    static string FindFile(string fileName)
    {
        if (File.Exists(fileName)) return fileName;
        string name = fileName;
        if (name.EndsWith(".lua", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
        return Path.Combine(LuaRoot, name.Replace('.', '/') + ".lua");
    }

    /// <summary>
    /// Calls the Lua function at a dotted path ("ViewEvent.Brocast") and returns its results
    /// (numbers as double, tables as LuaTable). Where there is no such function the error is
    /// logged and the result is null; an error inside the function throws LuaScriptException.
    /// </summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        LuaFunction func = lua.GetFunction(name);
        if (func == null)
        {
            Debug.LogError("Lua function " + name + " not exists");
            return null;
        }
        object[] results = func.Call(args);
        func.Dispose();
        return results;
    }

    public bool IsFuncExists(string name)
    {
        LuaFunction func = lua.GetFunction(name);
        if (func == null) return false;
        func.Dispose();
        return true;
    }
}
