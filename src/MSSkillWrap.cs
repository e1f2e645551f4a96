/*
 * Exposes MSSkill objects to Lua scripts through the LuaInterface binding. Register builds one
 * table of method callbacks and one table of field getter and setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name MSSkill, with MonoBehaviour named as the parent
 * type. Lua calls each static callback with its arguments on the stack of state L. The callback
 * takes the MSSkill receiver from slot 1, converts the later slots to .NET values, calls the
 * matching MSSkill member, pushes any result and returns how many values it pushed. Every getter
 * and setter shares one guard that reports a null receiver as a Lua error, and the only shared
 * state is the cached class type.
 */
using System;
using LuaInterface;
/// <summary>
/// Holds no instance state. Every member is static and is reached only through the delegates that
/// Register hands to Lua.
/// </summary>
public class MSSkillWrap {
    public MSSkillWrap() {
    }
    
    /// <summary>
    /// Cached Type of MSSkill. GetClassType pushes this object to Lua unchanged, so scripts can get
    /// the type without a reflection lookup on each call.
    /// </summary>
    private static Type classType = typeof(MSSkill);
       
    /// <summary>
    /// Needs to run once for a Lua state before scripts use MSSkill. A name that is in neither
    /// table below has no route from Lua into MSSkill through this wrapper.
    /// </summary>
    public static void Register(IntPtr L) {
        // Each entry pairs the name Lua scripts use with the static callback that serves it. New
        // is bound to a callback that always raises an error, and __eq is the equality hook for
        // two wrapped values.
        LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("OnDestroy", OnDestroy),        
            new LuaMethod("InitSkill", InitSkill),        
            new LuaMethod("Fire", Fire),        
            new LuaMethod("GetDefaultTargetPosition", GetDefaultTargetPosition),        
            new LuaMethod("GenerateSkillBullet", GenerateSkillBullet),        
            new LuaMethod("ShowFireEffect", ShowFireEffect),        
            new LuaMethod("SetHitEffect", SetHitEffect),        
            new LuaMethod("PlayVoiceSound", PlayVoiceSound),        
            new LuaMethod("EFFECTSoundOn", EFFECTSoundOn),        
            new LuaMethod("PlaySound", PlaySound),        
            new LuaMethod("SearchTarget", SearchTarget),        
            new LuaMethod("SearchLeftRightTarget", SearchLeftRightTarget),        
            new LuaMethod("EnableFire", EnableFire),        
            new LuaMethod("ShowSkillEffect", ShowSkillEffect),        
            new LuaMethod("UpdateFrame", UpdateFrame),        
            new LuaMethod("New", _CreateMSSkill),        
            new LuaMethod("GetClassType", GetClassType),               
            new LuaMethod("__eq", Lua_Eq),
        };
        
        // Field accessors as name, getter and setter. Entries whose setter is null get no
        // assignment callback from this wrapper, so scripts can read them but this file gives no
        // way to write them.
        LuaField[] fields = new LuaField[]{    
            new LuaField("OnCoolDownFinish", get_OnCoolDownFinish, set_OnCoolDownFinish),
            new LuaField("PVPFloor", get_PVPFloor, set_PVPFloor),
            new LuaField("CoolTimeFactor", get_CoolTimeFactor, set_CoolTimeFactor),
            new LuaField("isBlueTeam", get_isBlueTeam, set_isBlueTeam),
            new LuaField("isCoolDown", get_isCoolDown, set_isCoolDown),
            new LuaField("Property", get_Property, set_Property),
            new LuaField("OwnerDamage", get_OwnerDamage, set_OwnerDamage),
            new LuaField("State", get_State, null),
            new LuaField("SourceObject", get_SourceObject, null),
            new LuaField("StopDirectingCamera", get_StopDirectingCamera, set_StopDirectingCamera),
            new LuaField("CoolTimeProgress", get_CoolTimeProgress, set_CoolTimeProgress),
            new LuaField("KeepAttackDamage", get_KeepAttackDamage, null),
            new LuaField("TargetTags", get_TargetTags, null),
            new LuaField("Speed", get_Speed, null),
            new LuaField("StartRotation", get_StartRotation, null),
            new LuaField("CriticalDamagePercent", get_CriticalDamagePercent, null),
            new LuaField("DebuffPercent", get_DebuffPercent, null),
            new LuaField("Damage", get_Damage, null),
            new LuaField("MinDamagePercent", get_MinDamagePercent, null),
            new LuaField("MaxDamagePercent", get_MaxDamagePercent, null),
            new LuaField("SkillPower", get_SkillPower, null),
            new LuaField("AttackerLevel", get_AttackerLevel, null),
            new LuaField("ReducePercent", get_ReducePercent, null),
            new LuaField("Critical", get_Critical, null),
            new LuaField("ObjectHP", get_ObjectHP, null),
            new LuaField("CoolTime", get_CoolTime, null),
            new LuaField("FireRate", get_FireRate, null),
            new LuaField("WeaponDamageCorrect", get_WeaponDamageCorrect, null),
            new LuaField("AttackType", get_AttackType, null),
            new LuaField("WeaponDieSkeleton", get_WeaponDieSkeleton, null),
            new LuaField("WeaponDieAni", get_WeaponDieAni, null),
            new LuaField("WeaponDieEffect", get_WeaponDieEffect, null),
            new LuaField("SourceTargetTags", get_SourceTargetTags, set_SourceTargetTags),
            new LuaField("CurrentFloor", get_CurrentFloor, null),
            new LuaField("DebuffStatus", get_DebuffStatus, null),
            new LuaField("MSObjectType", get_MSObjectType, set_MSObjectType),
            new LuaField("StartPosition", get_StartPosition, null),
            new LuaField("TargetPosition", get_TargetPosition, set_TargetPosition),
            new LuaField("TargetTrans", get_TargetTrans, set_TargetTrans),
            new LuaField("KeepAttackTime", get_KeepAttackTime, null),
            new LuaField("StartTrans", get_StartTrans, null),
            new LuaField("AreaSize", get_AreaSize, null),
        };
        
        // Makes the registration under the global name MSSkill, passing the real MSSkill type and
        // MonoBehaviour as the parent type alongside both tables.
        LuaScriptMgr.RegisterLib(L, "MSSkill", typeof(MSSkill), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }
    
    
    /// <summary>
    /// MonoPInvokeCallback marks each static callback so native Lua code can call it under
    /// ahead-of-time compilation, where a managed method used as a native callback has to be static
    /// and tagged this way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateMSSkill(IntPtr L) {
        // Backs Lua's New. It always raises a Lua error, so scripts cannot build an MSSkill and
        // have to work with instances that come from the C# side.
        LuaDLL.luaL_error(L, "MSSkill class does not have a constructor function");
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L) {
        // Pushes the cached Type and reports one result, following the Lua C API rule that a
        // callback returns the number of values it pushed.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnCoolDownFinish(IntPtr L) {
		// Slot 1 holds the object the script indexed. For a getter that is the only slot this code
		// reads.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        // This null guard is shared word for word by every get_ and set_ callback in the file.
        // GetLuaObject gives null when slot 1 does not map to a .NET object, and the message is
        // picked from the Lua type of that slot.
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A plain Lua table in slot 1 means the name was looked up on a table that has no such
            // member, so it is reported as unknown. Anything else, nil included, is reported as
            // indexing a nil value.
            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnCoolDownFinish");
			else
			    LuaDLL.luaL_error(L, "attempt to index OnCoolDownFinish on a nil value");
		}
        // Pushes the current OnCoolDownFinish delegate. This may be a wrapper around a Lua
        // function that set_OnCoolDownFinish installed. Returns one result.
        LuaScriptMgr.Push(L, obj.OnCoolDownFinish);
        return 1;
    }    
    
    /// <summary>
    /// PVPFloor can be read and written. Its setter stores a Lua number truncated to int, so the
    /// value read back here is always whole.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PVPFloor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PVPFloor");
			else
			    LuaDLL.luaL_error(L, "attempt to index PVPFloor on a nil value");
		}
        LuaScriptMgr.Push(L, obj.PVPFloor);
        return 1;
    }    
    
    /// <summary>
    /// Unlike most getters, which use a typed Push overload, this one pushes CoolTimeFactor with
    /// PushObject. set_CoolTimeFactor expects the same GTimeFactor object back in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CoolTimeFactor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTimeFactor");
			else
			    LuaDLL.luaL_error(L, "attempt to index CoolTimeFactor on a nil value");
		}
        LuaScriptMgr.PushObject(L, obj.CoolTimeFactor);
        return 1;
    }    
    
    /// <summary>
    /// isBlueTeam makes a round trip as a Lua boolean. set_isBlueTeam converts slot 3 with
    /// GetBoolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isBlueTeam(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isBlueTeam");
			else
			    LuaDLL.luaL_error(L, "attempt to index isBlueTeam on a nil value");
		}
        LuaScriptMgr.Push(L, obj.isBlueTeam);
        return 1;
    }    
    
    /// <summary>
    /// isCoolDown can be written from Lua. Assigning it changes the flag directly, and this wrapper
    /// starts or stops no cooldown timing of its own.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isCoolDown(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isCoolDown");
			else
			    LuaDLL.luaL_error(L, "attempt to index isCoolDown on a nil value");
		}
        LuaScriptMgr.Push(L, obj.isCoolDown);
        return 1;
    }    
    
    /// <summary>
    /// Property is pushed with PushObject, and set_Property casts the value assigned back to
    /// MSSkillInfo.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Property(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Property");
			else
			    LuaDLL.luaL_error(L, "attempt to index Property on a nil value");
		}
        LuaScriptMgr.PushObject(L, obj.Property);
        return 1;
    }    
    
    /// <summary>
    /// OwnerDamage returns what set_OwnerDamage last stored, or whatever the C# side put there, as
    /// an integer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OwnerDamage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OwnerDamage");
			else
			    LuaDLL.luaL_error(L, "attempt to index OwnerDamage on a nil value");
		}
        LuaScriptMgr.Push(L, obj.OwnerDamage);
        return 1;
    }    
    
    /// <summary>
    /// State is registered with a null setter, so scripts can read the object pushed here but get
    /// no way to replace it through this wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_State(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name State");
			else
			    LuaDLL.luaL_error(L, "attempt to index State on a nil value");
		}
        LuaScriptMgr.PushObject(L, obj.State);
        return 1;
    }    
    
    /// <summary>
    /// SourceObject, like State, is pushed with PushObject and has no setter in the field table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SourceObject(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceObject");
			else
			    LuaDLL.luaL_error(L, "attempt to index SourceObject on a nil value");
		}
        LuaScriptMgr.PushObject(L, obj.SourceObject);
        return 1;
    }    
    
    /// <summary>
    /// StopDirectingCamera is a writable boolean. set_StopDirectingCamera is its only writer in
    /// this file.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopDirectingCamera(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StopDirectingCamera");
			else
			    LuaDLL.luaL_error(L, "attempt to index StopDirectingCamera on a nil value");
		}
        LuaScriptMgr.Push(L, obj.StopDirectingCamera);
        return 1;
    }    
    
    /// <summary>
    /// CoolTimeProgress can be written from Lua. Its setter narrows the incoming double to float,
    /// so a value read back may differ slightly from what was assigned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CoolTimeProgress(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTimeProgress");
			else
			    LuaDLL.luaL_error(L, "attempt to index CoolTimeProgress on a nil value");
		}
        LuaScriptMgr.Push(L, obj.CoolTimeProgress);
        return 1;
    }    
    
    /// <summary>
    /// From here to get_AreaSize, each getter backs a field registered without a setter, except
    /// SourceTargetTags, MSObjectType, TargetPosition and TargetTrans. The read-only ones only
    /// report values that the C# side computes or assigns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_KeepAttackDamage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KeepAttackDamage");
			else
			    LuaDLL.luaL_error(L, "attempt to index KeepAttackDamage on a nil value");
		}
        LuaScriptMgr.Push(L, obj.KeepAttackDamage);
        return 1;
    }    
    
    /// <summary>
    /// TargetTags is read-only here, while the related SourceTargetTags has its own setter further
    /// down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TargetTags(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTags");
			else
			    LuaDLL.luaL_error(L, "attempt to index TargetTags on a nil value");
		}
        LuaScriptMgr.Push(L, obj.TargetTags);
        return 1;
    }    
    
    /// <summary>
    /// Speed is pushed with the typed Push overload chosen by its static type, and no setter is
    /// registered for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Speed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Speed");
			else
			    LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
		}
        LuaScriptMgr.Push(L, obj.Speed);
        return 1;
    }    
    
    /// <summary>
    /// StartRotation has no setter, so a script that needs a different rotation has to pass one to
    /// the three-argument form of Fire.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartRotation(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartRotation");
			else
			    LuaDLL.luaL_error(L, "attempt to index StartRotation on a nil value");
		}
        LuaScriptMgr.Push(L, obj.StartRotation);
        return 1;
    }    
    
    /// <summary>
    /// CriticalDamagePercent is one of several damage-related values, from here to ReducePercent,
    /// that are only exposed for reading.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CriticalDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CriticalDamagePercent");
			else
			    LuaDLL.luaL_error(L, "attempt to index CriticalDamagePercent on a nil value");
		}
        LuaScriptMgr.Push(L, obj.CriticalDamagePercent);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DebuffPercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DebuffPercent");
			else
			    LuaDLL.luaL_error(L, "attempt to index DebuffPercent on a nil value");
		}
        LuaScriptMgr.Push(L, obj.DebuffPercent);
        return 1;
    }    
    
    /// <summary>
    /// Damage is read-only here. The separate OwnerDamage field is the one that scripts can assign.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Damage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Damage");
			else
			    LuaDLL.luaL_error(L, "attempt to index Damage on a nil value");
		}
        LuaScriptMgr.Push(L, obj.Damage);
        return 1;
    }    
    
    /// <summary>
    /// MinDamagePercent and the MaxDamagePercent getter below are both read-only and are pushed
    /// independently, so nothing in this wrapper keeps them ordered.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MinDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MinDamagePercent");
			else
			    LuaDLL.luaL_error(L, "attempt to index MinDamagePercent on a nil value");
		}
        LuaScriptMgr.Push(L, obj.MinDamagePercent);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MaxDamagePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxDamagePercent");
			else
			    LuaDLL.luaL_error(L, "attempt to index MaxDamagePercent on a nil value");
		}
        LuaScriptMgr.Push(L, obj.MaxDamagePercent);
        return 1;
    }    
    
    /// <summary>
    /// SkillPower is read-only here. It is read on each access and not cached by the wrapper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SkillPower(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SkillPower");
			else
			    LuaDLL.luaL_error(L, "attempt to index SkillPower on a nil value");
		}
        LuaScriptMgr.Push(L, obj.SkillPower);
        return 1;
    }    
    
    /// <summary>
    /// AttackerLevel is pushed as is, with no conversion besides the typed Push overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttackerLevel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackerLevel");
			else
			    LuaDLL.luaL_error(L, "attempt to index AttackerLevel on a nil value");
		}
        LuaScriptMgr.Push(L, obj.AttackerLevel);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ReducePercent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReducePercent");
			else
			    LuaDLL.luaL_error(L, "attempt to index ReducePercent on a nil value");
		}
        LuaScriptMgr.Push(L, obj.ReducePercent);
        return 1;
    }    
    
    /// <summary>
    /// Critical is read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Critical(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Critical");
			else
			    LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
		}
        LuaScriptMgr.Push(L, obj.Critical);
        return 1;
    }    
    
    /// <summary>
    /// ObjectHP is read fresh from the object on every access and cannot be assigned from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ObjectHP(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ObjectHP");
			else
			    LuaDLL.luaL_error(L, "attempt to index ObjectHP on a nil value");
		}
        LuaScriptMgr.Push(L, obj.ObjectHP);
        return 1;
    }    
    
    /// <summary>
    /// CoolTime is read-only here. CoolTimeProgress and isCoolDown are the cooldown-related values
    /// that scripts can set.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CoolTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTime");
			else
			    LuaDLL.luaL_error(L, "attempt to index CoolTime on a nil value");
		}
        LuaScriptMgr.Push(L, obj.CoolTime);
        return 1;
    }    
    
    /// <summary>
    /// FireRate is read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FireRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FireRate");
			else
			    LuaDLL.luaL_error(L, "attempt to index FireRate on a nil value");
		}
        LuaScriptMgr.Push(L, obj.FireRate);
        return 1;
    }    
    
    /// <summary>
    /// WeaponDamageCorrect is pushed with the typed Push overload and has no setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WeaponDamageCorrect(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDamageCorrect");
			else
			    LuaDLL.luaL_error(L, "attempt to index WeaponDamageCorrect on a nil value");
		}
        LuaScriptMgr.Push(L, obj.WeaponDamageCorrect);
        return 1;
    }    
    
    /// <summary>
    /// AttackType is read-only here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AttackType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AttackType");
			else
			    LuaDLL.luaL_error(L, "attempt to index AttackType on a nil value");
		}
        LuaScriptMgr.Push(L, obj.AttackType);
        return 1;
    }    
    
    /// <summary>
    /// WeaponDieSkeleton, WeaponDieAni and WeaponDieEffect are three read-only getters that share
    /// the same null guard and push pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WeaponDieSkeleton(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieSkeleton");
			else
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieSkeleton on a nil value");
		}
        LuaScriptMgr.Push(L, obj.WeaponDieSkeleton);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WeaponDieAni(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieAni");
			else
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieAni on a nil value");
		}
        LuaScriptMgr.Push(L, obj.WeaponDieAni);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WeaponDieEffect(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WeaponDieEffect");
			else
			    LuaDLL.luaL_error(L, "attempt to index WeaponDieEffect on a nil value");
		}
        LuaScriptMgr.Push(L, obj.WeaponDieEffect);
        return 1;
    }    
    
    /// <summary>
    /// Reads back the EObjectTags value that set_SourceTargetTags stores after unboxing it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SourceTargetTags(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceTargetTags");
			else
			    LuaDLL.luaL_error(L, "attempt to index SourceTargetTags on a nil value");
		}
        LuaScriptMgr.Push(L, obj.SourceTargetTags);
        return 1;
    }    
    
    /// <summary>
    /// CurrentFloor is read-only here, unlike PVPFloor, which scripts can assign.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CurrentFloor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentFloor");
			else
			    LuaDLL.luaL_error(L, "attempt to index CurrentFloor on a nil value");
		}
        LuaScriptMgr.Push(L, obj.CurrentFloor);
        return 1;
    }    
    
    /// <summary>
    /// DebuffStatus is read-only from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DebuffStatus(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DebuffStatus");
			else
			    LuaDLL.luaL_error(L, "attempt to index DebuffStatus on a nil value");
		}
        LuaScriptMgr.Push(L, obj.DebuffStatus);
        return 1;
    }    
    
    /// <summary>
    /// MSObjectType can be written. Its setter truncates the Lua number to int, so assigning 3.7
    /// reads back as 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MSObjectType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			else
			    LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
		}
        LuaScriptMgr.Push(L, obj.MSObjectType);
        return 1;
    }    
    
    /// <summary>
    /// StartPosition is read-only. Its counterpart TargetPosition can be set from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartPosition");
			else
			    LuaDLL.luaL_error(L, "attempt to index StartPosition on a nil value");
		}
        LuaScriptMgr.Push(L, obj.StartPosition);
        return 1;
    }    
    
    /// <summary>
    /// TargetPosition can be written through set_TargetPosition, which reads a Vector3 from the
    /// assigned Lua value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TargetPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
			    LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}
        LuaScriptMgr.Push(L, obj.TargetPosition);
        return 1;
    }    
    
    /// <summary>
    /// TargetTrans can be written through set_TargetTrans, which fetches slot 3 as a Transform.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TargetTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTrans");
			else
			    LuaDLL.luaL_error(L, "attempt to index TargetTrans on a nil value");
		}
        LuaScriptMgr.Push(L, obj.TargetTrans);
        return 1;
    }    
    
    /// <summary>
    /// KeepAttackTime is read-only, like KeepAttackDamage above.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_KeepAttackTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name KeepAttackTime");
			else
			    LuaDLL.luaL_error(L, "attempt to index KeepAttackTime on a nil value");
		}
        LuaScriptMgr.Push(L, obj.KeepAttackTime);
        return 1;
    }    
    
    /// <summary>
    /// StartTrans is read-only. Its counterpart TargetTrans has a setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartTrans");
			else
			    LuaDLL.luaL_error(L, "attempt to index StartTrans on a nil value");
		}
        LuaScriptMgr.Push(L, obj.StartTrans);
        return 1;
    }    
    
    /// <summary>
    /// AreaSize is the last getter in the field table, and no setter is registered for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AreaSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AreaSize");
			else
			    LuaDLL.luaL_error(L, "attempt to index AreaSize on a nil value");
		}
        LuaScriptMgr.Push(L, obj.AreaSize);
        return 1;
    }    
    
    /// <summary>
    /// Accepts either a Lua function or an existing CoolDownFinish delegate, and stores a delegate
    /// on the skill in both cases.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnCoolDownFinish(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OnCoolDownFinish");
			else
			    LuaDLL.luaL_error(L, "attempt to index OnCoolDownFinish on a nil value");
		}    
		
		// The assigned value is read from slot 3 and slot 2 is never read. Every setter in this
		// file uses the same slot for the new value.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);
		
		// A value that is not a Lua function is converted as a .NET object of the delegate type,
		// so a delegate that came from C# is stored unchanged.
		if (funcType != LuaTypes.LUA_TFUNCTION)  {
		    obj.OnCoolDownFinish = (MSSkill.CoolDownFinish)LuaScriptMgr.GetNetObject(L, 3, typeof(MSSkill.CoolDownFinish));
		}
		else
		{	
			// Wraps the Lua function in a delegate with no parameters. The closure holds the
			// LuaFunction reference for as long as the skill keeps the delegate, and any values
			// the Lua function returns are discarded by Call.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);			
			obj.OnCoolDownFinish = delegate()
			{
				func.Call();
			};
			       	    
		}
		
        // Setters push nothing, so they report zero results to Lua.
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PVPFloor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PVPFloor");
			else
			    LuaDLL.luaL_error(L, "attempt to index PVPFloor on a nil value");
		}    
        // Lua numbers arrive as double, and the int cast truncates toward zero, so 2.9 is stored
        // as 2 and -1.5 as -1.
        obj.PVPFloor = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CoolTimeFactor(IntPtr L) {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTimeFactor");
			else
			    LuaDLL.luaL_error(L, "attempt to index CoolTimeFactor on a nil value");
		}    
        // Expects a GTimeFactor object in slot 3, such as the one get_CoolTimeFactor pushes.
        // GetNetObject converts the slot to that type.
        obj.CoolTimeFactor = (GTimeFactor)LuaScriptMgr.GetNetObject(L, 3, typeof(GTimeFactor));
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isBlueTeam(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isBlueTeam");
			else
			    LuaDLL.luaL_error(L, "attempt to index isBlueTeam on a nil value");
		}    
        // GetBoolean converts slot 3 into the isBlueTeam flag.
        obj.isBlueTeam = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isCoolDown(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isCoolDown");
			else
			    LuaDLL.luaL_error(L, "attempt to index isCoolDown on a nil value");
		}    
        // Writes the flag straight onto the skill without any other step in this wrapper.
        obj.isCoolDown = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Property(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Property");
			else
			    LuaDLL.luaL_error(L, "attempt to index Property on a nil value");
		}    
        // Slot 3 has to hold an MSSkillInfo object, and the result of GetNetObject is cast to that
        // type before it is stored.
        obj.Property = (MSSkillInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(MSSkillInfo));
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OwnerDamage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OwnerDamage");
			else
			    LuaDLL.luaL_error(L, "attempt to index OwnerDamage on a nil value");
		}    
        // Uses the same truncation as set_PVPFloor, so 150.75 is stored as 150.
        obj.OwnerDamage = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_StopDirectingCamera(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StopDirectingCamera");
			else
			    LuaDLL.luaL_error(L, "attempt to index StopDirectingCamera on a nil value");
		}    
        // GetBoolean converts slot 3 into the camera flag.
        obj.StopDirectingCamera = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CoolTimeProgress(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CoolTimeProgress");
			else
			    LuaDLL.luaL_error(L, "attempt to index CoolTimeProgress on a nil value");
		}    
        // Narrows the Lua double to float, which keeps only about seven significant digits, so
        // 0.123456789 becomes roughly 0.1234568.
        obj.CoolTimeProgress = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_SourceTargetTags(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SourceTargetTags");
			else
			    LuaDLL.luaL_error(L, "attempt to index SourceTargetTags on a nil value");
		}    
        // GetNetObject returns the enum boxed as object. It is unboxed through int and then cast
        // back to EObjectTags before it is stored.
        obj.SourceTargetTags = (EObjectTags)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(EObjectTags));
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_MSObjectType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MSObjectType");
			else
			    LuaDLL.luaL_error(L, "attempt to index MSObjectType on a nil value");
		}    
        // Truncates to int the same way as PVPFloor and OwnerDamage.
        obj.MSObjectType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TargetPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetPosition");
			else
			    LuaDLL.luaL_error(L, "attempt to index TargetPosition on a nil value");
		}    
        // GetVector3 reads slot 3 as a Vector3 value.
        obj.TargetPosition = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TargetTrans(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
        MSSkill obj = (MSSkill)o;
		
        if(obj == null)		{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetTrans");
			else
			    LuaDLL.luaL_error(L, "attempt to index TargetTrans on a nil value");
		}    
        // GetUnityObject fetches slot 3 as a Transform before it is assigned.
        obj.TargetTrans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnDestroy(IntPtr L) {
        // The argument count includes the receiver, so 1 matches a call such as skill:OnDestroy()
        // with no further arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetUnityObjectSelf takes the receiver from slot 1 and is given the class name MSSkill to
        // use in its error reporting.
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        obj.OnDestroy();
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitSkill(IntPtr L) {
        // Expects exactly two slots: the receiver and the state object.
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is converted through GetNetObject and cast to IGBaseicState before InitSkill
        // receives it.
        IGBaseicState param0 = (IGBaseicState)LuaScriptMgr.GetNetObject(L, 2, typeof(IGBaseicState));
        obj.InitSkill(param0);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Fire(IntPtr L) {
        // Fire has several C# overloads. The one to call is picked from the argument count,
        // receiver included, and for two arguments also from the type in slot 2.
        int count = LuaDLL.lua_gettop(L);

        // Only the receiver is present, so the parameterless Fire runs.
        if (count == 1)
        {
            MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
            obj.Fire();
            return 0;
        } 
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSSkill), typeof(LuaInterface.LuaTable)))
        {
            // Reached when slot 2 is a Lua table, which GetVector3 reads as a position. This check
            // runs before the Transform and int checks, so a table always selects this overload.
            MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
            UnityEngine.Vector3 param0 = LuaScriptMgr.GetVector3(L, 2);
            obj.Fire(param0);
            return 0;
        } 
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSSkill), typeof(UnityEngine.Transform)))
        {
            // Reached when slot 2 holds a Transform. It is passed to the Transform overload of
            // Fire.
            MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
            UnityEngine.Transform param0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 2);
            obj.Fire(param0);
            return 0;
        } 
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MSSkill), typeof(int))) 
        {
            // Reached for a numeric slot 2. lua_tonumber gives a double and the cast truncates it,
            // so 2.8 calls Fire(2).
            MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
            System.Int32 param0 = (int)LuaDLL.lua_tonumber(L, 2);
            obj.Fire(param0);
            return 0;
        } 
        else if (count == 3)
        {
            // The three-argument form has no type check: slot 2 is read as a Vector3 and slot 3 as
            // a Quaternion.
            MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
            UnityEngine.Vector3 param0 = LuaScriptMgr.GetVector3(L, 2);
            UnityEngine.Quaternion param1 = LuaScriptMgr.GetQuaternion(L, 3);
            obj.Fire(param0,param1);
            return 0;
        }
            
        // Any other combination ends in this Lua error, for example four arguments or a string in
        // slot 2.
        LuaDLL.luaL_error(L, "invalid arguments to method: MSSkill.Fire");
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDefaultTargetPosition(IntPtr L) {
        // Only the receiver is accepted.
        LuaScriptMgr.CheckArgsCount(L, 1);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // The Vector3 that MSSkill computes is pushed back as the single result.
        UnityEngine.Vector3 o = obj.GetDefaultTargetPosition();
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GenerateSkillBullet(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is read as a string. The GameObject that GenerateSkillBullet returns is pushed
        // back to Lua as the single result.
        string param0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.GameObject o = obj.GenerateSkillBullet(param0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowFireEffect(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is read as a Vector3 and passed to ShowFireEffect.
        UnityEngine.Vector3 param0 = LuaScriptMgr.GetVector3(L, 2);
        obj.ShowFireEffect(param0);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetHitEffect(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is fetched as a GameObject before SetHitEffect receives it.
        UnityEngine.GameObject param0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        obj.SetHitEffect(param0);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayVoiceSound(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // The IEnumerator is handed to Lua as returned, and nothing in this callback advances it.
        System.Collections.IEnumerator o = obj.PlayVoiceSound();
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EFFECTSoundOn(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // The receiver is the only argument, and nothing is pushed back.
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        obj.EFFECTSoundOn();
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySound(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is fetched as a GameObject and passed to PlaySound.
        UnityEngine.GameObject param0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
        obj.PlaySound(param0);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SearchTarget(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 3);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Slot 2 is narrowed from double to float and slot 3 is read as a boolean. The resulting
        // list of IGSearchObject is pushed with PushObject.
        System.Single param0 = (float)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean param1 = LuaScriptMgr.GetBoolean(L, 3);
        System.Collections.Generic.List<IGSearchObject> o = obj.SearchTarget(param0,param1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SearchLeftRightTarget(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 4);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // The MSDirection in slot 2 arrives boxed and is unboxed through int, the same way as in
        // set_SourceTargetTags. Slots 3 and 4 follow as a float and a boolean.
        MSDirection param0 = (MSDirection)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(MSDirection));
        System.Single param1 = (float)LuaScriptMgr.GetNumber(L, 3);
        System.Boolean param2 = LuaScriptMgr.GetBoolean(L, 4);
        System.Collections.Generic.List<IGSearchObject> o = obj.SearchLeftRightTarget(param0,param1,param2);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableFire(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // Pushes the boolean that EnableFire returns and reports one result.
        System.Boolean o = obj.EnableFire();
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowSkillEffect(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes only the receiver and returns no values to Lua.
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        obj.ShowSkillEffect();
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateFrame(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MSSkill obj = (MSSkill)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MSSkill");
        // The Lua double is narrowed to float before UpdateFrame receives it, so a step such as
        // 0.016 arrives as the nearest float.
        float param0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.UpdateFrame(param0);
        return 0;
    }    
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L) {
        // Backs Lua's equality hook, so it always receives exactly the two compared operands.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as operator gives null for anything that is not a UnityEngine.Object, so such an
        // operand compares as null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's overloaded ==. Two references to the same object compare
        // equal, and a destroyed Unity object compares equal to null.
        bool o = obj1==obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
