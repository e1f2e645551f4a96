/*
 * Exposes a set of static Util helpers to Lua scripts as LuaCSFunction callbacks. They cover slugs
 * and sectors, game progress, skeleton animation, component lookup, event broadcasts,
 * drag-and-drop, files, asset lookup, particles, network state and skills. Each callback checks
 * how many values Lua passed, reads them from the Lua stack by position starting at 1, converts
 * each to the C# type the Util method takes, calls it, and pushes any result back. The int it
 * returns is the number of values handed back to Lua, so 0 means nothing and 1 means one result.
 * BoardSlugGetOff is the one wrapper that chooses between two Util calls, by checking argument
 * types.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LuaInterface;

public partial class UtilWrap
{
    /// <summary>
    /// MonoPInvokeCallback marks the static method as a callback that native Lua code can invoke,
    /// which ahead-of-time Mono and IL2CPP builds need for reverse P/Invoke; every wrapper in this
    /// class carries it for the same reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BoardSlugGetOff(IntPtr L)
    {
        // The count is read by hand instead of through CheckArgsCount because both branches below
        // take three arguments and differ only in the type of the first one.
        int count = LuaDLL.lua_gettop(L);

        // Types are tested from stack index 1 and the branches are tried in order, so a first
        // argument that passes both tests always goes to this MSUnitObject branch. The third slot
        // is typed System.Object, so any Lua value passes that part of the test.
        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSUnitObject), typeof(LuaFunction), typeof(System.Object)))
        {
            // The plain cast depends on the CheckTypes test above having passed; reading the
            // object without that test could fail here.
            MSUnitObject arg0 = (MSUnitObject)LuaScriptMgr.GetLuaObject(L, 1);
            LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
            System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
            // The static type of arg0 decides which Util.BoardSlugGetOff C# binds to, which is why
            // each branch declares its own typed locals instead of sharing code.
            Util.BoardSlugGetOff(arg0, arg1, arg2);
            // Returning 0 tells Lua that this call produces no results.
            return 0;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSGameObject), typeof(LuaFunction), typeof(System.Object)))
        {
            MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetLuaObject(L, 1);
            LuaFunction arg1 = LuaScriptMgr.ToLuaFunction(L, 2);
            System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
            Util.BoardSlugGetOff(arg0, arg1, arg2);
            return 0;
        }
        // Reached when the argument count is not 3 or neither type pattern matched; luaL_error
        // raises a Lua error carrying this message back to the calling script.
        LuaDLL.luaL_error(L, "invalid arguments to method: Util.BoardSlugGetOff");
        // C# requires every path to return an int, so this return follows the error call.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetMSGameObjectCurSectorID(IntPtr L)
    {
        // The count passed here matches the number of stack reads that follow, 2 in this case.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // GetUnityObject is told the expected type, and the result is then cast to MSGameObject
        // for the Util call.
        MSGameObject arg0 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(MSGameObject));
        // Lua numbers reach C# as doubles, so the int cast drops any fractional part toward zero:
        // 3.7 becomes sector 3 and -1.5 becomes -1.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        Util.SetMSGameObjectCurSectorID(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GMessengerBroadcastOnChangeSlug(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The same truncation applies here, so Lua should pass whole numbers.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        Util.GMessengerBroadcastOnChangeSlug(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GMessengerBroadcastSlugChange(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        // The argument order is the int first and the MSGameObject second, the reverse of
        // SetMSGameObjectCurSectorID.
        MSGameObject arg1 = (MSGameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSGameObject));
        Util.GMessengerBroadcastSlugChange(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GMessengerBroadcastSlugChangeCount(IntPtr L)
    {
        // A count of 0 means Lua calls this with no arguments at all.
        LuaScriptMgr.CheckArgsCount(L, 0);
        Util.GMessengerBroadcastSlugChangeCount();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetCurGameProgress(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The progress value is truncated to an int like every other number read in this class, so
        // 2.9 is stored as 2.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        Util.SetCurGameProgress(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetGameStatusTimeScale(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // The float result is pushed as a Lua number and the method returns 1, the count of values
        // handed back.
        float o = Util.GetGameStatusTimeScale();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCurGameProgress(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // This is the reading side of SetCurGameProgress above, returned to Lua as a number.
        int o = Util.GetCurGameProgress();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BroadcastContinueGame(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        Util.BroadcastContinueGame();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int TestSpeedSetSpeed(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Boolean results such as this one are pushed as Lua booleans.
        bool o = Util.TestSpeedSetSpeed();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsAllSlugDead(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // IsAllSlugDead and IsSlugAllDead are exposed separately and each calls its own Util
        // member, so each Lua name reaches a different method.
        bool o = Util.IsAllSlugDead();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsSlugAllDead(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = Util.IsSlugAllDead();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AppearHandleSkeleton(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        // The second argument is read as a Lua string and sits after the int in the call.
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The GameObject that Util returns is pushed back to Lua as the single result.
        UnityEngine.GameObject o = Util.AppearHandleSkeleton(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int MasterAudioPlaySound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        Util.MasterAudioPlaySound(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadSkeletonAnimation(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        // Takes four arguments in this order: the target GameObject, two strings, and a Lua
        // callback function.
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        string arg2 = LuaScriptMgr.GetLuaString(L, 3);
        // Here the callback is read with GetLuaFunction, while BoardSlugGetOff reads its function
        // with ToLuaFunction.
        LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
        Util.LoadSkeletonAnimation(arg0, arg1, arg2, arg3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PreoadBundleRes(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        Util.PreoadBundleRes(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetSkeletonAnimationSkin(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The skin is chosen by the string in the second position.
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        Util.SetSkeletonAnimationSkin(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CheckAndUpdateVersion(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both strings are passed to Util in the order Lua supplied them.
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        Util.CheckAndUpdateVersion(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadLuaBundle(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        Util.LoadLuaBundle();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetComponents(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // A LuaTable result is pushed with the generic Push, so Lua receives it as the table
        // itself.
        LuaTable o = Util.GetComponents(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetComponentsInChildren(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // This works like GetComponents above, but calls Util.GetComponentsInChildren.
        LuaTable o = Util.GetComponentsInChildren(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int HasComponent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The answer goes back to Lua as a boolean, so scripts can test for a component without
        // fetching it.
        bool o = Util.HasComponent(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetComponentInChildren(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // Util returns a plain object here, so the wrapper has no static type to push by.
        object o = Util.GetComponentInChildren(arg0, arg1);
        // PushVarObject is used instead of Push because the value is typed only as object, and Lua
        // receives whatever it holds at run time.
        LuaScriptMgr.PushVarObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CheckResource(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The declared type is UnityEngine.Object, so any Unity object reference is accepted, not
        // only GameObjects.
        UnityEngine.Object arg0 = LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
        Util.CheckResource(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int FindGameObjectsWithTag(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // The tagged objects come back to Lua as a single LuaTable.
        LuaTable o = Util.FindGameObjectsWithTag(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BroadcastEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        Util.BroadcastEvent(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BroadcastEventTransform(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // The event name comes first and the Transform second.
        UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
        Util.BroadcastEventTransform(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int BroadcastEventString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // This is the two-string variant of BroadcastEvent; both strings are passed on in order.
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        Util.BroadcastEventString(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetFloatArray(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // GetArrayNumber<Single> reads the first Lua argument into a float array.
        float[] arg0 = LuaScriptMgr.GetArrayNumber<System.Single>(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The third argument arrives as a number and is cast to char, so Lua passes a character
        // code: 59 becomes ';'.
        char arg2 = (char)LuaScriptMgr.GetNumber(L, 3);
        Util.SetFloatArray(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetIntArray(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // SetIntArray reads its first argument exactly as SetFloatArray does, as a float array, so
        // Lua passes the same shape to both.
        float[] arg0 = LuaScriptMgr.GetArrayNumber<System.Single>(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        char arg2 = (char)LuaScriptMgr.GetNumber(L, 3);
        Util.SetIntArray(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ResizeUICamera(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // Takes no arguments and returns nothing to Lua.
        Util.ResizeUICamera();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetObjTypeName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The naming is reversed in this wrapper: o holds the input value read from Lua, and arg0
        // holds the string result.
        object o = LuaScriptMgr.GetVarObject(L, 1);
        string arg0 = Util.GetObjTypeName(o);
        LuaScriptMgr.Push(L, arg0);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsMonoenable(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The argument is fetched as a MonoBehaviour, so a component reference is expected rather
        // than a GameObject.
        UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.MonoBehaviour));
        bool o = Util.IsMonoenable(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int FindChildDeep(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The Transform that Util finds under arg0 by the given name is pushed back as the single
        // result.
        UnityEngine.Transform o = Util.FindChildDeep(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDragDropStartFunc(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The three drag-drop setters share this shape: a GameObject followed by a Lua function,
        // which Util attaches to it.
        LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        Util.SetDragDropStartFunc(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDragDropEndFunc(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        Util.SetDragDropEndFunc(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDragDropReleaseFunc(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
        Util.SetDragDropReleaseFunc(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDragDropItemEnabled(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // GetBoolean reads the on or off flag from the second position.
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        Util.SetDragDropItemEnabled(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDragDropSurfaceEnabled(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        Util.SetDragDropSurfaceEnabled(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateDirectory(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The path string is passed unchanged to Util.CreateDirectory.
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        Util.CreateDirectory(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateFile(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // The file contents come from Lua as an array of numbers, read into a byte array with the
        // same GetArrayNumber helper used for the float arrays.
        byte[] arg1 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);
        Util.CreateFile(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LastIndexOf(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The index Util computes is pushed back to Lua as a number.
        int o = Util.LastIndexOf(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSectorEnemyInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetArrayObject<GameObject> reads the Lua array argument into a GameObject array.
        UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 1);
        List<MSGameObject> o = Util.GetSectorEnemyInfo(arg0);
        // List results go out through PushObject rather than Push, which is used for LuaTable
        // results.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSectorSpawnInfo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 1);
        List<SpawnType> o = Util.GetSectorSpawnInfo(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetTotalSpwnerBySector(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The four sector queries below take the sector number first and the GameObject array
        // second.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
        List<SpawnType> o = Util.GetTotalSpwnerBySector(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetTotalEnemyBySector(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
        List<MSGameObject> o = Util.GetTotalEnemyBySector(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSpwnerEnemyNumBySector(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
        // This query and GetInitEnemyNumBySector return a single count instead of a list.
        int o = Util.GetSpwnerEnemyNumBySector(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetInitEnemyNumBySector(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        UnityEngine.GameObject[] arg1 = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 2);
        int o = Util.GetInitEnemyNumBySector(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int FindAssets(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The two search strings are passed in order, and the matches come back as a LuaTable.
        LuaTable o = Util.FindAssets(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GUIDToAssetPath(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // Takes one string and returns one string.
        string o = Util.GUIDToAssetPath(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadMainAssetAtPath(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // The loaded asset is returned as a UnityEngine.Object, pushed back as one result.
        UnityEngine.Object o = Util.LoadMainAssetAtPath(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayAnimator(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The int in the second position is handed to Util.PlayAnimator along with the GameObject.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        Util.PlayAnimator(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayParticalSystem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Play, pause and stop for particle systems each take just the GameObject and return
        // nothing to Lua.
        Util.PlayParticalSystem(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PauseParticalSystem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        Util.PauseParticalSystem(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int StopParticalSystem(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        Util.StopParticalSystem(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsMobileNetAvailable(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        // The three network checks below take no arguments, and each returns a single boolean.
        bool o = Util.IsMobileNetAvailable();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsMobileInWIFI(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = Util.IsMobileInWIFI();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IsMobileInCarrierNet(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        bool o = Util.IsMobileInCarrierNet();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetUIRenderQueue(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // The two ints are passed to Util in the order Lua supplied them, after the GameObject.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
        Util.SetUIRenderQueue(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ExecuteFollowBone(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Takes one GameObject and returns nothing to Lua.
        Util.ExecuteFollowBone(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetButtonScaleEnabled(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // As with the drag-drop toggles, the flag is read with GetBoolean from the second
        // position.
        bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
        Util.SetButtonScaleEnabled(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSkillByIndex(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        // Here the index comes first and the MSUnitObject second, the reverse of the object-first
        // order used by most wrappers.
        MSUnitObject arg1 = (MSUnitObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(MSUnitObject));
        Skill o = Util.GetSkillByIndex(arg0, arg1);
        // The Skill is pushed with PushObject, like the List results above.
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadAssistant(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        // LoadAssistant takes a string, while LoadAssistantByBuffId below takes a truncated int
        // id.
        Util.LoadAssistant(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadAssistantByBuffId(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
        Util.LoadAssistantByBuffId(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetChildByStartName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        string arg1 = LuaScriptMgr.GetLuaString(L, 2);
        // The child GameObject that Util picks by name prefix is pushed as the single result.
        UnityEngine.GameObject o = Util.GetChildByStartName(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PlayParticleEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
        // Takes one GameObject and returns nothing to Lua, like the particle-system wrappers.
        Util.PlayParticleEffect(arg0);
        return 0;
    }
}
