/*
 * Exposes `SkillInterface` instances to Lua scripts through LuaInterface bindings. `Register`
 * builds a table of callable entries and a table of named fields, each field paired with a getter
 * and an optional setter, and passes both to `LuaScriptMgr.RegisterLib`. When Lua reads or writes
 * a field, the callback fetches the instance from stack slot 1 through `GetSkillInterface`, which
 * reports a Lua error when that slot holds no `SkillInterface`. Getters push one value and return
 * 1. Setters read the new value from slot 3 and return 0. Only `Bullet_Name` and `BulletName` have
 * setters; every other field is read-only from Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Static binding class with no instance state; its only field is the cached type object.
/// </summary>
public class SkillInterfaceWrap
{
    /// <summary>
    /// Cached once so `GetClassType` pushes the same `Type` on every call instead of evaluating
    /// `typeof` repeatedly.
    /// </summary>
    private static Type classType = typeof(SkillInterface);

    /// <summary>
    /// Fields and methods of `SkillInterface` are reachable from Lua only after this has run on the
    /// given Lua state `L`.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // `__eq` is a Lua metamethod, so comparing two wrapped `SkillInterface` values with `==`
        // in Lua calls `Lua_Eq` rather than comparing the raw userdata.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateSkillInterface),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Each entry maps a Lua-visible name to its getter and setter; a null setter leaves that
        // name without a write path from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Bullet_Name", get_Bullet_Name, set_Bullet_Name),
            new LuaField("BulletName", get_BulletName, set_BulletName),
            new LuaField("Skill", get_Skill, null),
            new LuaField("Speed", get_Speed, null),
            new LuaField("StartRotation", get_StartRotation, null),
            new LuaField("StartPosition", get_StartPosition, null),
            new LuaField("StartTrans", get_StartTrans, null),
            new LuaField("KeepAttackDamage", get_KeepAttackDamage, null),
            new LuaField("TargetTags", get_TargetTags, null),
            new LuaField("SourceTargetTags", get_SourceTargetTags, null),
            new LuaField("SourceObject", get_SourceObject, null),
            new LuaField("AttackType", get_AttackType, null),
            new LuaField("WeaponDieSkeleton", get_WeaponDieSkeleton, null),
            new LuaField("WeaponDieAni", get_WeaponDieAni, null),
            new LuaField("WeaponDieEffect", get_WeaponDieEffect, null),
            new LuaField("Damage", get_Damage, null),
            new LuaField("MinDamagePercent", get_MinDamagePercent, null),
            new LuaField("AttackerLevel", get_AttackerLevel, null),
            new LuaField("FireRate", get_FireRate, null),
            new LuaField("WeaponDamageCorrect", get_WeaponDamageCorrect, null),
            new LuaField("MaxDamagePercent", get_MaxDamagePercent, null),
            new LuaField("SkillPower", get_SkillPower, null),
            new LuaField("ReducePercent", get_ReducePercent, null),
            new LuaField("Critical", get_Critical, null),
            new LuaField("CriticalDamagePercent", get_CriticalDamagePercent, null),
            new LuaField("DebuffPercent", get_DebuffPercent, null),
            new LuaField("CurrentFloor", get_CurrentFloor, null),
            new LuaField("DebuffStatus", get_DebuffStatus, null),
            new LuaField("MSObjectType", get_MSObjectType, null),
            new LuaField("TargetTrans", get_TargetTrans, null),
            new LuaField("TargetPosition", get_TargetPosition, null),
            new LuaField("KeepAttackTime", get_KeepAttackTime, null),
            new LuaField("AreaSize", get_AreaSize, null),
        };

        // Registers under the global name `SkillInterface` and passes `MonoBehaviour` as the base
        // type alongside the method and field tables.
        LuaScriptMgr.RegisterLib(L, "SkillInterface", typeof(SkillInterface), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateSkillInterface(IntPtr L)
    {
        // Lua cannot construct instances; scripts only see `SkillInterface` objects already pushed
        // from C#.
        LuaDLL.luaL_error(L, "SkillInterface class does not have a constructor function");
        // No values are returned to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Gives Lua the `System.Type` of the wrapped class, the same object on every call.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// 取得第一个参数对应的SkillInterface，为空时报告Lua错误
    /// </summary>
    private static SkillInterface GetSkillInterface(IntPtr L, string memberName)
    {
        // Slot 1 is the instance being indexed. The direct cast means a non-null object of a
        // different type throws `InvalidCastException` instead of reaching the null check below.
        SkillInterface obj = (SkillInterface)LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            // The error text depends on what was actually in slot 1, so a script author can tell a
            // bad receiver from a missing one.
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            // A plain Lua table in slot 1 means a script indexed a table, not a wrapped object.
            // Reading `Speed` from one gives "unknown member name Speed".
            if (luaType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + memberName);
            else
                LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
        }

        // Callers dereference the result directly and rely on the error branch above to stop them
        // when it is null.
        return obj;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Bullet_Name(IntPtr L)
    {
        // The member name is used only to build the error message when slot 1 holds no instance.
        SkillInterface obj = GetSkillInterface(L, "Bullet_Name");
        // The `Push` overload is chosen at compile time from the property's declared type; one
        // return value tells Lua a single result is on the stack.
        LuaScriptMgr.Push(L, obj.Bullet_Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_BulletName(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "BulletName");
        // `BulletName` is bound as a separate member from `Bullet_Name`, each with its own getter
        // and setter, so Lua can read and write them independently.
        LuaScriptMgr.Push(L, obj.BulletName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Skill(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "Skill");
        LuaScriptMgr.Push(L, obj.Skill);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Speed(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "Speed");
        LuaScriptMgr.Push(L, obj.Speed);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StartRotation(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "StartRotation");
        LuaScriptMgr.Push(L, obj.StartRotation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StartPosition(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "StartPosition");
        LuaScriptMgr.Push(L, obj.StartPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_StartTrans(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "StartTrans");
        // Read-only from Lua: registered with a null setter, so this getter is its only access
        // path.
        LuaScriptMgr.Push(L, obj.StartTrans);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_KeepAttackDamage(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "KeepAttackDamage");
        LuaScriptMgr.Push(L, obj.KeepAttackDamage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TargetTags(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "TargetTags");
        // The property value is passed straight to `Push` with no conversion in this wrapper.
        LuaScriptMgr.Push(L, obj.TargetTags);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SourceTargetTags(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "SourceTargetTags");
        LuaScriptMgr.Push(L, obj.SourceTargetTags);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SourceObject(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "SourceObject");
        // Unlike the other getters, this one calls `PushObject` rather than `Push` to hand the
        // value to Lua.
        LuaScriptMgr.PushObject(L, obj.SourceObject);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AttackType(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "AttackType");
        LuaScriptMgr.Push(L, obj.AttackType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_WeaponDieSkeleton(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "WeaponDieSkeleton");
        LuaScriptMgr.Push(L, obj.WeaponDieSkeleton);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_WeaponDieAni(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "WeaponDieAni");
        LuaScriptMgr.Push(L, obj.WeaponDieAni);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_WeaponDieEffect(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "WeaponDieEffect");
        LuaScriptMgr.Push(L, obj.WeaponDieEffect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Damage(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "Damage");
        // Returns the current property value at the moment of the read; nothing is cached in the
        // wrapper.
        LuaScriptMgr.Push(L, obj.Damage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_MinDamagePercent(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "MinDamagePercent");
        LuaScriptMgr.Push(L, obj.MinDamagePercent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AttackerLevel(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "AttackerLevel");
        LuaScriptMgr.Push(L, obj.AttackerLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_FireRate(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "FireRate");
        LuaScriptMgr.Push(L, obj.FireRate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_WeaponDamageCorrect(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "WeaponDamageCorrect");
        LuaScriptMgr.Push(L, obj.WeaponDamageCorrect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_MaxDamagePercent(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "MaxDamagePercent");
        LuaScriptMgr.Push(L, obj.MaxDamagePercent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SkillPower(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "SkillPower");
        LuaScriptMgr.Push(L, obj.SkillPower);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ReducePercent(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "ReducePercent");
        LuaScriptMgr.Push(L, obj.ReducePercent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Critical(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "Critical");
        // Like every getter here, it returns exactly one result, so a Lua read of `Critical`
        // yields one value.
        LuaScriptMgr.Push(L, obj.Critical);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CriticalDamagePercent(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "CriticalDamagePercent");
        LuaScriptMgr.Push(L, obj.CriticalDamagePercent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_DebuffPercent(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "DebuffPercent");
        LuaScriptMgr.Push(L, obj.DebuffPercent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrentFloor(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "CurrentFloor");
        LuaScriptMgr.Push(L, obj.CurrentFloor);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_DebuffStatus(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "DebuffStatus");
        // `DebuffStatus` is exposed through the same pattern: fetch the instance, push the
        // property, return 1.
        LuaScriptMgr.Push(L, obj.DebuffStatus);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_MSObjectType(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "MSObjectType");
        LuaScriptMgr.Push(L, obj.MSObjectType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TargetTrans(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "TargetTrans");
        // As with the other getters, a wrong or missing receiver is handled inside
        // `GetSkillInterface` before the property is touched.
        LuaScriptMgr.Push(L, obj.TargetTrans);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TargetPosition(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "TargetPosition");
        LuaScriptMgr.Push(L, obj.TargetPosition);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_KeepAttackTime(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "KeepAttackTime");
        LuaScriptMgr.Push(L, obj.KeepAttackTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AreaSize(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "AreaSize");
        // Last of the read-only getters; its name here must match the string used in the `fields`
        // table for error messages to agree.
        LuaScriptMgr.Push(L, obj.AreaSize);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Bullet_Name(IntPtr L)
    {
        // Setters validate the receiver in the same way as getters, so an assignment on a nil
        // value produces the "attempt to index" error.
        SkillInterface obj = GetSkillInterface(L, "Bullet_Name");
        // Slot 1 holds the instance and slot 3 the assigned value; slot 2 is not read. `GetString`
        // converts whatever is in slot 3 to a string.
        obj.Bullet_Name = LuaScriptMgr.GetString(L, 3);
        // Assignment returns nothing to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_BulletName(IntPtr L)
    {
        SkillInterface obj = GetSkillInterface(L, "BulletName");
        // Writes only `BulletName`; `Bullet_Name` is unaffected by this setter.
        obj.BulletName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        // Exactly two operands are required, matching Lua's binary `==`.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // `as` yields null when the value is not a `UnityEngine.Object`, so non-Unity values and
        // nil both become null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses `UnityEngine.Object`'s overloaded `==`. When both operands are non-Unity values,
        // both are null and compare equal, so Lua receives true.
        bool equal = left == right;
        // The boolean is the metamethod's single result, which Lua uses as the outcome of `==`.
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
