/*
 * Bridges script-side calls into the C# game systems through static methods, most of which forward
 * to singletons such as SettingsDataHandler, BattleTeamManager, CharacterManager, Battle,
 * GameStatus and MissionManager. Incoming Lua tables are walked with their dictionary enumerators
 * and turned into C# objects, lists or reflected property and field values. Numbers and enum names
 * arrive as ints or strings and are cast or parsed with Enum.Parse before being stored. Many
 * operations come in pairs: one overload works on MSGameObject through components and StateType,
 * the other on MSUnitObject subclasses through Motion, Controller and StateID. The spawner,
 * trigger, map and cloud initializers expect their components to already sit on the given
 * GameObject or add them on demand.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using LuaInterface;

/// <summary>
/// 称"临时工"。
/// 
/// Util是公共类，市面上很多同名的Util脚本。
/// 应对市面上的"混淆"，为保证最小改动原则，所以导致这个有"临时"意味的脚本出现。
/// 
/// ！！该类中包含的函数，只能被Lua 调用，严禁 C# 调用。
/// ！！该类中的函数都是 static
/// </summary>
public class TempUtil
{
    #region Settings

    //重置当前玩家的配置信息
    public static void SettingDataReset(string accountId)
    {
        // Only the side effects of GetSelfSettingData for this account are relied on; any value it
        // returns is discarded.
        SettingsDataHandler.GetSelfSettingData(accountId);
    }

    /// <summary>
    /// This and the following five settings accessors forward straight to
    /// SettingsDataHandler.Instance, so that instance must already exist when they are called.
    /// </summary>
    public static void SettingsDataHandler_SetBgm(bool on)
    {
        SettingsDataHandler.Instance.SetBgm(on);
    }
    public static void SettingsDataHandler_SetEffect(bool on)
    {
        SettingsDataHandler.Instance.SetEffect(on);
    }
    public static void SettingsDataHandler_SetPush(bool on)
    {
        SettingsDataHandler.Instance.SetPush(on);
    }
    public static bool SettingsDataHandler_GetBGMState()
    {
        return SettingsDataHandler.Instance.GetBGMState();
    }
    public static bool SettingsDataHandler_GetEffectState()
    {
        return SettingsDataHandler.Instance.GetEffectState();
    }
    public static bool SettingsDataHandler_GetPushState()
    {
        return SettingsDataHandler.Instance.GetPushState();
    }
    #endregion

    /// <summary>
    /// 重置关卡选人中的主英雄以及伙伴
    /// </summary>
    public static void ResetFightTeamInfo()
    {
        // Forwards to the BattleTeamManager singleton with no extra work.
        BattleTeamManager.GetInstance.ResetFightTeamInfo();
    }

    /// <summary>
    /// Bit mask for Physics.Raycast built from the index of the "DetectRayGround" layer; for
    /// example, a layer index of 8 gives 1 &lt;&lt; 8 = 256, so rays only consider colliders on
    /// that single layer.
    /// </summary>
    private static int s_groundLayerMask = (1 << LayerMask.NameToLayer("DetectRayGround"));

    /// <summary>
    /// 读取指定的阵容信息
    /// </summary>
    /// <param name="data"></param>
    public static void LoadBattleTeamData(LuaInterface.LuaTable data)
    {
        // Appends one BattleTeamManagerMemberInfo per table entry to FightTeam. It does not clear
        // FightTeam, so members from earlier calls remain unless the list is emptied elsewhere.
        LuaInterface.LuaTable memberData = data;
        IDictionaryEnumerator memberItertor = memberData.GetEnumerator();
        memberItertor.Reset();
        while(memberItertor.MoveNext())
        {
            LuaInterface.LuaTable tb = memberItertor.Value as LuaInterface.LuaTable;
            // MemberGID must print as plain integer text; a value such as "3.5" or a missing key
            // makes int.Parse or ToString throw and stops the loop partway, leaving earlier
            // members already added.
            int gid = int.Parse(tb["MemberGID"].ToString());
            string isHero = tb["IsHero"].ToString();
            bool isHeroValue = false;
            // Only the exact text "True" counts as a hero; this matches a boolean rendered by
            // .NET's ToString, while "true", "1" or any other value gives false.
            if(isHero == "True")
            {
                isHeroValue = true;
            }
            else
            {
                isHeroValue = false;
            }
            BattleTeamManager.GetInstance.FightTeam.Add(new BattleTeamManagerMemberInfo(gid, isHeroValue));
        }
    }

    /// <summary>
    /// 让C#中的角色列表替代Lua中的角色列表
    /// </summary>
    /// <returns></returns>
    public static LuaInterface.LuaTable GetCharacterList()
    {
        // Builds a fresh Lua table that references the same C# character objects rather than
        // copies, so changes made from Lua act on the live objects.
        LuaInterface.LuaTable characterListTable = LuaScriptMgr.Instance.lua.NewTable();
        for (int i = 0; i < CharacterManager.Instance.CharacterList.Count; i++)
        {
            // Lua sequences start at 1, so list index i goes to key i+1; three characters give
            // keys 1, 2 and 3, and an empty list gives an empty table.
            characterListTable[i+1] = CharacterManager.Instance.CharacterList[i];
        }
        return characterListTable;
    }
    
    /// <summary>
    /// 让C#中的宠物列表替代Lua的宠物列表，确保Lua和C#中指向的脚本是同一个
    /// </summary>
    /// <returns></returns>
    public static LuaInterface.LuaTable GetSlugList()
    {
        // Same 1-based conversion as GetCharacterList, applied to CharacterManager.SlugList.
        LuaInterface.LuaTable slugList = LuaScriptMgr.Instance.lua.NewTable();
        for (int i = 0; i < CharacterManager.Instance.SlugList.Count; i++)
        {
            slugList[i + 1] = CharacterManager.Instance.SlugList[i];
        }
        return slugList;
    }
    /// <summary>
    /// 清空已有的宠物管理列表
    /// </summary>
    public static void ClearSlugList()
    {
        // Clears Battle.Instance.ReadySlugs only; CharacterManager.SlugList, which
        // AddSlug(MSGameObject) and FindSlugByConfig use, is left untouched.
        Battle.Instance.ReadySlugs.Clear();
    }
    /// <summary>
    /// 填充新的宠物信息
    /// </summary>
    public static void AddSlug(MSGameObject go)
    {
        // Adds to CharacterManager.SlugList, the list searched by FindSlugByConfig and walked by
        // EnableAllSlugsTeleport.
        CharacterManager.Instance.SlugList.Add(go);
    }

    /// <summary>
    /// 填充新的宠物信息
    /// </summary>
    public static void AddSlug(GameObject go)
    {
        // Objects without a SlugObject component are ignored silently; the others join
        // Battle.Instance.ReadySlugs, the list searched by FindSlugByConfigNew.
        SlugObject slugObject = go.GetComponent<SlugObject>();
        if (slugObject == null)
        {
            return;
        }
        Battle.Instance.ReadySlugs.Add(slugObject);
    }


    /// <summary>
    /// 获取当前的宠物
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static MSGameObject FindSlugByConfig(int cfg)
    {
        // List.Find returns the first slug whose ID equals cfg, or null when none matches.
        return CharacterManager.Instance.SlugList.Find(rhs => { return rhs.ID == cfg; });
    }

    /// <summary>
    /// 获取当前的宠物
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public static MSUnitObject FindSlugByConfigNew(int cfg)
    {
        // Searches ReadySlugs instead of SlugList; returns the first match by ID, or null.
        return Battle.Instance.ReadySlugs.Find(rhs => { return rhs.ID == cfg; });
    }

    public static void SetGameStatusProgress(int s)
    {
        // The int is cast to the enum without any range check, so any integer is stored, including
        // ones with no named member.
        GUnitySingleton<GameStatus>.instance.CurInGameProgress = (GameStatus.InGameProgress)s;
    }

    public static int GetGameStatusProgress()
    {
        // Returns the underlying integer of the enum, the same value SetGameStatusProgress
        // expects.
        return (int)(GUnitySingleton<GameStatus>.instance.CurInGameProgress);
    }

    public static void SetGameStartState(bool s)
    {
        // Writes the flag directly onto the GameStatus singleton.
        GUnitySingleton<GameStatus>.instance.IsStartGamePlayState = s;
    }

    /// <summary>
    /// 开启或禁用UI摄像机，主要是其input参数
    /// </summary>
    /// <param name="_enable">If set to <c>true</c> enable ui camera.</param>
    public static void EnableUICamera(bool _enable)
    {
        // Iterates up to list.size rather than the buffer length, because the buffer of NGUI's
        // list can hold more slots than live cameras.
        for(int i = 0; i < UICamera.list.size; ++i)
        {           
            UICamera.list.buffer[i].useController = _enable;
            UICamera.list.buffer[i].useKeyboard = _enable;
            UICamera.list.buffer[i].useMouse = _enable;
            UICamera.list.buffer[i].useTouch = _enable;
        }
        // After every camera is switched, the new state is broadcast under "EnableUICamera" so
        // listeners can follow the same toggle.
        GMessenger<bool>.Broadcast("EnableUICamera", _enable);
    }

    
    public static void EnableLocomotion(MSGameObject _target, bool _enable)
    {
        // Searches children including inactive ones, but only the first Locomotion found is
        // toggled; an object with none is left unchanged.
        Locomotion[] _locomotion = _target.GetComponentsInChildren<Locomotion>(true);
        if(_locomotion.Length<=0)
            return;
        _locomotion[0].enabled = _enable;            
    }

    /// <summary>
    /// The typed overloads below all route to EnableLocomotionCommon, which works through the
    /// unit's Motion rather than a searched component.
    /// </summary>
    public static void EnableLocomotion(HeroObject hero, bool isEnable)
    {
        EnableLocomotionCommon(hero, isEnable);
    }

    public static void EnableLocomotion(SlugObject slug, bool isEnable)
    {
        EnableLocomotionCommon(slug, isEnable);
    }

    public static void EnableLocomotion(MonsterObject monster, bool isEnable)
    {
        EnableLocomotionCommon(monster, isEnable);
    }

    public static void EnableLocomotion(ItemObject item, bool isEnable)
    {
        EnableLocomotionCommon(item, isEnable);
    }

    /// <summary>
    /// Calls OnEnable or OnDisable on Motion directly instead of setting an enabled flag; a unit
    /// with no Motion is left as it is.
    /// </summary>
    public static void EnableLocomotionCommon(MSUnitObject unit, bool isEnable)
    {
        if (unit.Motion == null)
        {
            return;
        }
        if (isEnable)
        {
            unit.Motion.OnEnable();
        }
        else
        {
            unit.Motion.OnDisable();
        }
    }

    /// <summary>
    /// 启禁用骨骼动画组件
    /// </summary>
    /// <param name="_subject"></param>
    /// <param name="_enable"></param>
    public static void EnableSkeletonAnimation(MSGameObject _subject,bool _enable)
    {
        // Sets enabled on every SkeletonAnimation in ModelList, pausing or resuming all of the
        // object's skeletal models together.
        for (int i = 0; i < _subject.ModelList.Count; i++)
        {
            _subject.ModelList[i].enabled = _enable;
        }        
    }

    /// <summary>
    /// 启禁用骨骼动画组件
    /// </summary>
    /// <param name="_subject"></param>
    /// <param name="_enable"></param>
    public static void EnableSkeletonAnimationNew(MSUnitObject _subject, bool _enable)
    {
        // Same toggle as EnableSkeletonAnimation, for the MSUnitObject model list.
        for (int i = 0; i < _subject.ModelList.Count; i++)
        {
            _subject.ModelList[i].enabled = _enable;
        }
    }

    /// <summary>
    /// 获取当前战斗阵容Id
    /// </summary>
    /// <returns></returns>
    public static int getBattleTeamId()
    {
        // Forwards to MSUtil with no extra logic.
        return MSUtil.getBattleTeamId();
    }


    /// <summary>
    /// 用于拷贝Lua中的对象到c#中
    /// </summary>
    /// <param name="_src"></param>
    /// <param name="tar"></param>
    public static void CopyDataFrom(object _src, object tar)
    {
        // _src must be a LuaTable; for each key/value pair, public properties of tar whose names
        // match the key ignoring case get the value converted to the property type. The key cast
        // sits outside the try block, so a non-string key such as an array index throws out of the
        // method.
        IDictionaryEnumerator _itor = (_src as LuaInterface.LuaTable).GetEnumerator();
        PropertyInfo[] pros = tar.GetType().GetProperties();
        while (_itor.MoveNext())
        {
            // Every value is turned into text first, then converted back by type; a Lua number 5
            // becomes "5" and is then parsed into an int, float or other numeric property.
            string value = _itor.Value.ToString();
            for (int i = 0; i < pros.Length; ++i)
            {
                if (string.Equals(pros[i].Name, (string)_itor.Key, StringComparison.OrdinalIgnoreCase))
                {
                    // Conversion errors are swallowed, leaving that property unchanged: "5.5" into
                    // an int or "1" into a bool throws and is skipped, while "true" into a bool
                    // succeeds because Convert.ToBoolean ignores case.
                    try
                    {
                        Type type = pros[i].PropertyType;
                        // Empty strings never overwrite a property, and property types outside
                        // this list, such as enums or nested objects, are skipped.
                        if (type == typeof(short) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToInt16(value), null);
                        else if (type == typeof(ushort) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToUInt16(value), null);
                        else if (type == typeof(int) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToInt32(value), null);
                        else if (type == typeof(uint) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToUInt32(value), null);
                        else if (type == typeof(long) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToInt64(value), null);
                        else if (type == typeof(ulong) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToUInt64(value), null);
                        else if (type == typeof(float) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToSingle(value), null);
                        else if (type == typeof(double) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToDouble(value), null);
                        else if (type == typeof(byte) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToByte(value), null);
                        else if (type == typeof(sbyte) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToSByte(value), null);
                        else if (type == typeof(bool) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, Convert.ToBoolean(value), null);
                        else if (type == typeof(string) && !string.IsNullOrEmpty(value))
                            pros[i].SetValue(tar, value, null);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// 用于拷贝Lua中的对象到c#中
    /// </summary>
    /// <param name="_src"></param>
    /// <param name="tar"></param>
    public static void CopyFieldDataFrom(object _src, object tar)
    {
        // Field counterpart of CopyDataFrom: matches public instance fields of tar by name
        // ignoring case, with the same string round trip, empty-string skipping and silently
        // ignored conversion failures.
        IDictionaryEnumerator _itor = (_src as LuaInterface.LuaTable).GetEnumerator();
        FieldInfo[] fields = tar.GetType().GetFields();
        while (_itor.MoveNext())
        {
            // As in CopyDataFrom, the value is stringified before being parsed back into the
            // field's type.
            string value = _itor.Value.ToString();
            for (int i = 0; i < fields.Length; ++i)
            {
                // The key is cast to string outside the try block, so a table with non-string keys
                // aborts the copy with an exception.
                if (string.Equals(fields[i].Name, (string)_itor.Key, StringComparison.OrdinalIgnoreCase))
                {
                    // A failed conversion only skips this field; any fields already written stay
                    // set.
                    try
                    {
                        Type type = fields[i].FieldType;
                        if (type == typeof(short) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToInt16(value));
                        else if (type == typeof(ushort) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToUInt16(value));
                        else if (type == typeof(int) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToInt32(value));
                        else if (type == typeof(uint) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToUInt32(value));
                        else if (type == typeof(long) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToInt64(value));
                        else if (type == typeof(ulong) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToUInt64(value));
                        else if (type == typeof(float) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToSingle(value));
                        else if (type == typeof(double) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToDouble(value));
                        else if (type == typeof(byte) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToByte(value));
                        else if (type == typeof(sbyte) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToSByte(value));
                        else if (type == typeof(bool) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, Convert.ToBoolean(value));
                        else if (type == typeof(string) && !string.IsNullOrEmpty(value))
                            fields[i].SetValue(tar, value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
    /// <summary>
    /// 启用当前场景中正在显示的宠物的传送
    /// </summary>
    public static void EnableAllSlugsTeleport()
    {
        // Walks CharacterManager.SlugList and sets EnableTeleport on each slug whose controller is
        // a SlugController; null entries and other controller types are skipped.
        for (int i = 0; i < CharacterManager.Instance.SlugList.Count; i++)
        {
            if (null == CharacterManager.Instance.SlugList[i])
            {
                continue;
            }
            SlugController control = CharacterManager.Instance.SlugList[i].Controller as SlugController;
            if(control != null)
            {
                control.EnableTeleport = true;
            }
        }
    }
    /// <summary>
    /// 启用对象控制器
    /// </summary>
    /// <param name="_subject"></param>
    public static void EnableController(MSGameObject _subject, MonoBehaviour _caller = null)
    {
        // A null subject is a no-op; otherwise the optional caller is passed through to
        // ResumeController.
        if (null != _subject)
            _subject.ResumeController(_caller);
    }

    /// <summary>
    /// 禁用对象控制器
    /// </summary>
    /// <param name="_subject"></param>
    public static void DisableController(MSGameObject _subject, MonoBehaviour _caller = null)
    {
        // Mirror of EnableController, passing the caller through to PauseController.
        if (null != _subject)
            _subject.PauseController(_caller);
    }

    /// <summary>
    /// Steers the subject toward a target x coordinate, then forces the Move state; the forced
    /// action runs even when no Locomotion component is present.
    /// </summary>
    public static void MoveToPoint(MSGameObject _subject,float _point, MonoBehaviour _caller = null)
    {
        if (null == _subject)
            return;

        // Only a Locomotion on the subject's own GameObject is used, unlike EnableLocomotion which
        // searches its children.
        Locomotion _locomotion = _subject.GetComponent<Locomotion>();
        if (null != _locomotion)
        {            
            // Movement speed is refreshed from the object's data before each move, so speed
            // changes take effect on the next call.
            _locomotion.moveSpeed = _subject.GameObjectData.MoveSpeed;
            // Direction is chosen by comparing the target with Center.x: with Center.x = 3, a
            // target of 5 moves Right and a target of 1 moves Left.
            if (_point < _subject.Center.position.x)
            {
                _locomotion.Move(MSDirection.Left, _caller);
            }                
            else if (_subject.Center.position.x < _point)
            {
                _locomotion.Move(MSDirection.Right, _caller);
            }                
            else
            {
                // When the target equals the current x, the object keeps moving in the direction
                // it already faces.
                _locomotion.Move(_subject.CurDirection, _caller);
            }                
        }

        _subject.DoForceAction(StateType.Move, _caller);        
    }

    /// <summary>
    /// Unit version of MoveToPoint: uses Motion and GetMoveSpeed, then forces StateID.Move through
    /// the Controller, which is not null-checked and must exist.
    /// </summary>
    public static void MoveToPointUnit(MSUnitObject unit, float _point)
    {
        if (unit == null)
        {
            return;
        }

        if (unit.Motion != null)
        {
            unit.Motion.moveSpeed = unit.GetMoveSpeed();
            // Same rule as above: target left of Center.x moves Left, right of it moves Right, and
            // an equal x keeps CurDirection.
            if (_point < unit.Center.position.x)
            {
                unit.Motion.Move(MSDirection.Left);
            }
            else if (unit.Center.position.x < _point)
            {
                unit.Motion.Move(MSDirection.Right);
            }
            else
            {
                unit.Motion.Move(unit.CurDirection);
            }
        }

        // The state change happens even when Motion is null, so the unit enters Move without any
        // locomotion being started.
        unit.Controller.DoForceAction(StateID.Move);
    }

    /// <summary>
    /// The typed overloads below null-check their argument and then defer to MoveToPointUnit.
    /// </summary>
    public static void MoveToPoint(HeroObject hero, float _point)
    {
        if (hero == null)
        {
            return;
        }        
        MoveToPointUnit(hero, _point);
    }

    public static void MoveToPoint(SlugObject slug, float _point)
    {
        if (slug == null)
        {
            return;
        }        
        MoveToPointUnit(slug, _point);
    }

    public static void MoveToPoint(MonsterObject monster, float _point)
    {
        if (monster == null)
        {
            return;
        }        
        MoveToPointUnit(monster, _point);
    }

    /// <summary>
    /// This and the following overloads forward to the matching MSUtil.IsParachuting.
    /// </summary>
    public static bool IsParachuting(MSGameObject _subject)
    {
        return MSUtil.IsParachuting(_subject);
    }

    public static bool IsParachuting(HeroObject hero)
    {
        return MSUtil.IsParachuting(hero);
    }

    public static bool IsParachuting(SlugObject slug)
    {
        return MSUtil.IsParachuting(slug);
    }

    public static bool IsParachuting(MonsterObject monster)
    {
        return MSUtil.IsParachuting(monster);
    }

    /// <summary>
    /// 当前角色是否已经到达靠边的位置
    /// 靠左移动的，会与目标位置比<， 而靠右的则比较 >
    /// </summary>
    /// <param name="_subject"></param>
    /// <returns></returns>
    public static bool IsReachTargetPosition(MSGameObject _subject,float _targetPosX)
    {
        // Reached means already past the target in the facing direction: facing Left needs x <
        // target, facing Right needs x > target. With x = 10 and target 8, facing Right gives true
        // and facing Left gives false. An exact match, or a direction with neither flag, gives
        // false.
        if (MSDirectionExtensions.HasValue(_subject.CurDirection, MSDirection.Left))
        {
            // Reads CachedTrans.position, whereas MoveToPoint compares against Center.position, so
            // the two can disagree when the center point is offset from the root.
            if (_subject.CachedTrans.position.x < _targetPosX)
            {
                return true;
            }
        }
        else if (MSDirectionExtensions.HasValue(_subject.CurDirection, MSDirection.Right))
        {
            if (_targetPosX < _subject.CachedTrans.position.x)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsReachTargetPosition(MSUnitObject unit, float _targetPosX)
    {
        // Same past-the-target test as the MSGameObject overload, applied to the unit's
        // CachedTrans.
        if (MSDirectionExtensions.HasValue(unit.CurDirection, MSDirection.Left))
        {
            if (unit.CachedTrans.position.x < _targetPosX)
            {
                return true;
            }
        }
        else if (MSDirectionExtensions.HasValue(unit.CurDirection, MSDirection.Right))
        {
            if (unit.CachedTrans.position.x > _targetPosX)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    /// <param name="_subject"></param>
    public static void Stop(MSGameObject _subject)
    {
        // Without a Locomotion on the subject, the method returns before touching the state, so
        // the object keeps its current action.
        Locomotion _locomotion = _subject.GetComponent<Locomotion>();
        if (null == _locomotion)
            return;

        // Locomotion is halted before the forced Stand, so the state change does not happen while
        // the mover is still active.
        _locomotion.Stop();
        _subject.DoForceAction(StateType.Stand);
    }

    public static void Stop(MSUnitObject unit)
    {
        // Units without Motion are left untouched, including their state; otherwise Motion stops
        // and StateID.Stand is forced through the Controller.
        if (unit.Motion == null)
        {
            return;
        }
        unit.Motion.Stop();
        unit.Controller.DoForceAction(StateID.Stand);
    }

    /// <summary>
    /// 向下发射射线，检测是否接触地面
    /// </summary>
    /// <param name="_rayStartPos"></param>
    /// <param name="_rayLength"></param>
    /// <returns></returns>
    public static bool IsOnGroundCollision(Vector3 _rayStartPos, float _rayLength)
    {
        // Casts straight down for _rayLength units on the ground mask. A hit only counts if that
        // collider is tagged "Ground"; Raycast reports just the nearest hit, so an untagged
        // collider on the layer hides any ground below it.
        Ray _ray = new Ray(_rayStartPos, Vector3.down);
        RaycastHit _hit;
        if (Physics.Raycast(_ray.origin, _ray.direction, out _hit, _rayLength, s_groundLayerMask) && _hit.collider.CompareTag("Ground"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 向上、左上、右上发射射线，检测上方是否有地面阻挡
    /// </summary>
    /// <param name="_rayStartPos"></param>
    /// <param name="_rayLength"></param>
    /// <returns></returns>
    public static bool IsUpResistCollision(Vector3 _rayStartPos, float _rayLength)
    {
        // Tests three rays in turn, straight up, then up-left and up-right at 45 degrees in the XY
        // plane, returning true on the first that hits a "Ground"-tagged collider on the ground
        // mask.
        RaycastHit _hit;
        Ray _ray = new Ray(_rayStartPos, Vector3.up);
        if (Physics.Raycast(_ray.origin, _ray.direction, out _hit, _rayLength, s_groundLayerMask) && _hit.collider.CompareTag("Ground"))
        {
            return true;
        }

        // The diagonal directions are not normalized here; only the layer mask and tag rules above
        // decide whether a hit counts.
        _ray = new Ray(_rayStartPos, new Vector3(-1f, 1f, 0f));
        if (Physics.Raycast(_ray.origin, _ray.direction, out _hit, _rayLength, s_groundLayerMask) && _hit.collider.CompareTag("Ground"))
        {
            return true;
        }

        _ray = new Ray(_rayStartPos, new Vector3(1f, 1f, 0f));
        if (Physics.Raycast(_ray.origin, _ray.direction, out _hit, _rayLength, s_groundLayerMask) && _hit.collider.CompareTag("Ground"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 将某游戏对象的RanderQueue设置为_renderQueue
    /// </summary>
    /// <param name="_gameObject"></param>
    /// <param name="_renderQueue"></param>
    public static void SetRenderQueue(GameObject _gameObject, int _renderQueue)
    {
        // Sets the render queue on every active renderer under the object; a null object is a
        // no-op.
        if (null == _gameObject)
        {
            return;
        }

        // Passing false excludes renderers on inactive children.
        Renderer[] _renders = _gameObject.GetComponentsInChildren<Renderer>(false);

        if (null == _renders)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            // Renderers without a material are skipped rather than throwing.
            if (null == _renders[i].sharedMaterial)
            {
                continue;
            }

            // Changing sharedMaterial edits the material asset itself, so every other renderer
            // using that material gets the new queue too, and only the first material slot of each
            // renderer is affected.
            _renders[i].sharedMaterial.renderQueue = _renderQueue;
        }
    }


    public static MSGameObject FindHero()
    {
        // Returns the first character whose GameObject has the "Hero" tag, or null when
        // CharacterManager is missing or no character has that tag.
        return CharacterManager.Instance == null ? null : CharacterManager.Instance.CharacterList.Find(rhs => rhs.gameObject.CompareTag("Hero"));
    }

    //通过Hero的Database ID
    public static MSGameObject FindHeroById(int id)
    {
        // Matches on ID and returns the first hit, or null when there is no manager or no match.
        return CharacterManager.Instance == null ? null : CharacterManager.Instance.CharacterList.Find(rhs => rhs.ID == id);
    }

    /// <summary>
    /// 搜索当前出战的宠物对象
    /// </summary>
    /// <returns></returns>
    public static MSGameObject FindActiveSlug()
    {
        // Null-guards the manager, then delegates the search to CharacterManager.FindActiveSlug.
        return CharacterManager.Instance == null ? null : CharacterManager.Instance.FindActiveSlug();
    }

    /// <summary>
    /// 在UI面板上创建剧情展现提示框
    /// </summary>
    /// <returns></returns>
    public static UIStoryTellingDialogue CreateUIStoryTellingDialogue()
    {
        // Loads the prefab, instantiates a clone and returns its UIStoryTellingDialogue component;
        // each call creates a new instance.
        GameObject resource = GResourceManager.Load("UI/InGame/StoryTellingDialogue") as GameObject;
        resource = UnityEngine.Object.Instantiate(resource) as GameObject;
        return resource.GetComponent<UIStoryTellingDialogue>();
    }

    /// <summary>
    /// 设置游戏状态类型
    /// </summary>
    public static void SetGameStatus(int s)
    {
        // Integer cast to GameStateType with no validation, as with SetGameStatusProgress.
        InstanceManager.GetInstance.GameState = (GameStateType)s;
    }

    public static void SetModelDirection(MSGameObject Owner, string dir)
    {
        // Enum.Parse is case-sensitive here and throws ArgumentException for unknown names; it
        // also accepts numeric text such as "1".
        MSDirection Direction = (MSDirection)Enum.Parse(typeof(MSDirection), dir);
        Owner.CurDirection = Direction;
    }
    /// <summary>
    /// 设置对象朝向，并翻转骨骼动画
    /// </summary>
    public static void UpdateModelDirection(MSGameObject Owner, string dir)
    {
        // Sets the direction as SetModelDirection does, then mirrors the skeletons so the visuals
        // match.
        MSDirection Direction = (MSDirection)Enum.Parse(typeof(MSDirection), dir);
        Owner.CurDirection = Direction;
        // Left is checked first and sets FlipX true; Right sets it false; any other value only
        // updates CurDirection and leaves the flip alone.
        if (MSDirectionExtensions.HasValue(Direction, MSDirection.Left))
        {
            for (int i = 0; i < Owner.ModelList.Count; i++)
            {
                // Models without a skeleton, for example ones not yet initialized, are skipped.
                if (Owner.ModelList[i].skeleton != null)
                {
                    Owner.ModelList[i].skeleton.FlipX = true;
                }
            }
        }
        else if (MSDirectionExtensions.HasValue(Direction, MSDirection.Right))
        {
            for (int i = 0; i < Owner.ModelList.Count; i++)
            {
                if (Owner.ModelList[i].skeleton != null)
                {
                    Owner.ModelList[i].skeleton.FlipX = false;
                }
            }
        }
    }

    /// <summary>
    /// 初始化敌人数据的相关脚本
    /// </summary>
    /// <param name="data"></param>
    public static void ApplyUpdateUpComponentByAttackType(MSEnemyData data)
    {
        // Keeps the UpdateUpDirectionByAngle component present exactly when the enemy's attack
        // type is Shot: it is added if missing, and for any other type an existing one is
        // destroyed.
        UpdateUpDirectionByAngle UpD = data.Owner.ComponentsObject.GetComponent<UpdateUpDirectionByAngle>();
        if (data.Info.AttackType == AttackType.Shot)
        {
            if (UpD == null)
            {
                data.Owner.ComponentsObject.AddComponent<UpdateUpDirectionByAngle>();
            }
        }
        else if (UpD != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so the component can still be
            // found during the rest of this frame.
            GameObject.Destroy(UpD);
        }
    }

    public static bool LoadUpperSkeletonAnimation(MSSlugData data, string defaultPath, string animationPath)
    {
        // The bool cast uses Unity's object truth test, so this fails both when Owner is not an
        // MSSlugObject, since the as-cast gives null, and when the object has been destroyed.
        if (!(bool)((data.Owner as MSSlugObject)))
        {
            return false;
        }
        SkeletonAnimation model = (data.Owner as MSSlugObject).UpperModel;
        if (model == null)
        {
            return false;
        }
        // The current animation name is cleared, then the skin and skeleton data are replaced, so
        // the model rebuilds from the new asset instead of resuming the old animation.
        model._animationName = null;
        model.initialSkinName = data.SkinName;
        // The asset path is plain concatenation: "A/" plus "B" loads "A/B", so any separator must
        // already be included in one of the two strings.
        model.skeletonDataAsset = Resource.Load<SkeletonDataAsset>(defaultPath + animationPath);
        // Update is called right away so the change shows without waiting for the next frame.
        model.Update();
        return true;
    }

    public static void SetUpperAnimPos(MSSlugObject Owner, MSSlugInfo Info)
    {
        SkeletonAnimation UpperModel = Owner.UpperModel;
        if (UpperModel != null)
        {
            // Only the local z of the upper model changes: -1 when IsUpper is true, otherwise 1,
            // which places it in front of or behind its siblings along z. x and y are kept.
            Vector3 mPos = UpperModel.transform.localPosition;
            if (Info.IsUpper == true)
            {
                mPos.z = -1;
            }
            else
            {
                mPos.z = 1;
            }
            UpperModel.transform.localPosition = mPos;
        }
    }

    public static void SetObjectTag(MSGameObject go, string tag)
    {
        // Converts the tag string through EObjectTagsExtensions and stores it on the object's
        // data.
        go.GameObjectData.ObjectTag = EObjectTagsExtensions.ConvertTag(tag);
    }

    public static bool SetupLift(MSGameObject go, MSLiftData info)
    {
        // Copies the in and out types from the lift data, then calls InitEnableBlockFall, which
        // must come after both are set. The method returns true whether or not a LiftController
        // was found.
        LiftController lc = go.GetComponentInChildren<LiftController>();
        if (lc != null)
        {
            lc.InPutType = info.Info.InPutType;
            lc.OutPutType = info.Info.OutPutType;
            lc.InitEnableBlockFall();
        }
        return true;
    }

    public static TriggerType InitTrigger(GameObject go, int sector, int waveID, string EnemyList, int Type, bool TriggerCan, float TriggerLPosX, float TriggerLPosY, float TriggerLPosZ, int additionalIndex)
    {
        // The GameObject must already carry a TriggerType; the component is configured in place
        // and returned.
        TriggerType spawn = go.GetComponent<TriggerType>();
        spawn.sector = sector;
        if (!string.IsNullOrEmpty(EnemyList))
        {
            // EnemyList is split on single spaces, so doubled or trailing spaces produce empty
            // entries that make Convert.ToInt32 throw a FormatException. An empty or null list
            // leaves EnemyIndex as it was.
            string[] enmeys = EnemyList.Split(' ');
            spawn.EnemyIndex = new int[enmeys.Length];
            for (int i = 0; i < enmeys.Length; i++)
            {
                int enmeyIndex = Convert.ToInt32(enmeys[i]);
                // Indices at or above 10000000 are shifted by additionalIndex: with
                // additionalIndex 100, "5 10000002" becomes [5, 10000102].
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                spawn.EnemyIndex[i] = enmeyIndex;
            }
        }
        // The Type int is cast straight to Trigger_Type without validation.
        spawn.Type = (TriggerType.Trigger_Type)Type;
        spawn.TriggerBoxCan = TriggerCan;
        // This sets the trigger box's world position, not its local position, despite the
        // parameter names.
        spawn.TriggerBox.transform.position = new Vector3(TriggerLPosX, TriggerLPosY, TriggerLPosZ);
        return spawn;
    }

    public static void InitSpanwer(GameObject go, int sector, int waveID, string SpawnList, string SpawnListTime, string EnemyList, float DelayTime, float spawnTime, string Type, bool TriggerCan, float TriggerLPosX, float TriggerLPosY, float TriggerLPosZ, int CamLPosX, int CamLPosY, int additionalIndex)
    {
        // Configures an existing SpawnType from three space-separated lists plus timings; each
        // list is only rebuilt when its string is non-empty, otherwise its previous array is kept.
        SpawnType spawn = go.GetComponent<SpawnType>();
        spawn.sector = sector;
        if (!string.IsNullOrEmpty(SpawnList))
        {
            string[] spawnList = SpawnList.Split(' ');
            spawn.SpawnEnemyIndex = new int[spawnList.Length];
            for (int i = 0; i < spawnList.Length; i++)
            {
                // Same offset rule as InitTrigger: entries at or above 10000000 get
                // additionalIndex added.
                int enmeyIndex = Convert.ToInt32(spawnList[i]);
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                spawn.SpawnEnemyIndex[i] = enmeyIndex;
            }
        }
        if (!string.IsNullOrEmpty(SpawnListTime))
        {
            string[] enmeys = SpawnListTime.Split(' ');
            spawn.SpawnEnemyTime = new float[enmeys.Length];
            for (int i = 0; i < enmeys.Length; i++)
            {
                // Times are parsed with the invariant culture, so "0.5" always uses a dot as the
                // decimal mark whatever the device locale.
                spawn.SpawnEnemyTime[i] = Convert.ToSingle(enmeys[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        if (!string.IsNullOrEmpty(EnemyList))
        {
            string[] enmeys = EnemyList.Split(' ');
            spawn.EnemyIndex = new int[enmeys.Length];
            for (int i = 0; i < enmeys.Length; i++)
            {
                // EnemyList gets the same offset rule as SpawnList.
                int enmeyIndex = Convert.ToInt32(enmeys[i]);
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                spawn.EnemyIndex[i] = enmeyIndex;
            }
        }
        spawn.DelayTime = DelayTime;
        spawn.StartDelayTime = spawnTime;
        // Unlike InitTrigger, Type arrives as a name and is parsed case-sensitively; unknown names
        // throw.
        spawn.Type = (SpawnType.Spawn_Type)Enum.Parse(typeof(SpawnType.Spawn_Type), Type);
        spawn.TriggerBoxCan = TriggerCan;
        spawn.TriggerBox.transform.position = new Vector3(TriggerLPosX, TriggerLPosY, TriggerLPosZ);
        // The CamLPosX and CamLPosY arguments are stored into MaxAuto and parachute respectively.
        spawn.MaxAuto = CamLPosX;
        spawn.parachute = CamLPosY;
    }

    public static void InitSpanwerCar(GameObject go, int sector, string SpawnList, string SpawnListTime, string EnemyList, float spawnTime, bool TriggerCan, float TriggerLPosX, float TriggerLPosY, float TriggerLPosZ, int additionalIndex)
    {
        // Car version of InitSpanwer: it fills the same lists on a SpawnCar, has no delay or type
        // settings, and calls Prepare at the end.
        SpawnCar spawn = go.GetComponent<SpawnCar>();
        spawn.sector = sector;
        if (!string.IsNullOrEmpty(SpawnList))
        {
            string[] spawnList = SpawnList.Split(' ');
            spawn.SpawnEnemyIndex = new int[spawnList.Length];
            for (int i = 0; i < spawnList.Length; i++)
            {
                // Offset rule as above: entries at or above 10000000 get additionalIndex added.
                int enmeyIndex = Convert.ToInt32(spawnList[i]);
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                spawn.SpawnEnemyIndex[i] = enmeyIndex;
            }
        }
        if (!string.IsNullOrEmpty(SpawnListTime))
        {
            string[] enmeys = SpawnListTime.Split(' ');
            spawn.SpawnEnemyTime = new float[enmeys.Length];
            for (int i = 0; i < enmeys.Length; i++)
            {
                // Invariant culture again, so decimal spawn times parse the same on every locale.
                spawn.SpawnEnemyTime[i] = Convert.ToSingle(enmeys[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        if (!string.IsNullOrEmpty(EnemyList))
        {
            string[] enmeys = EnemyList.Split(' ');
            spawn.EnemyIndex = new int[enmeys.Length];
            for (int i = 0; i < enmeys.Length; i++)
            {
                // EnemyList is parsed with the same offset rule.
                int enmeyIndex = Convert.ToInt32(enmeys[i]);
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                spawn.EnemyIndex[i] = enmeyIndex;
            }
        }
        spawn.StartDelayTime = spawnTime;
        spawn.TriggerBoxCan = TriggerCan;
        spawn.TriggerBox.transform.position = new Vector3(TriggerLPosX, TriggerLPosY, TriggerLPosZ);
        // Prepare runs only after every list, time and trigger value has been assigned, so it sees
        // the complete configuration.
        spawn.Prepare();
    }

    /// <summary>
    /// This and the following string-to-enum setters all use case-sensitive Enum.Parse, which
    /// throws ArgumentException for unknown names and also accepts numeric text.
    /// </summary>
    public static void SetEnmeyAttackType(MSEnemyInfo info, string type)
    {
        info.AttackType = (AttackType)Enum.Parse(typeof(AttackType), type);
    }



    public static void SetEnmeyZombiesAppearType(MSEnemyInfo info, string type)
    {
        // Same parse rule, stored into ZombiesAppearType.
        info.ZombiesAppearType = (ZombiesAppearType)Enum.Parse(typeof(ZombiesAppearType), type);
    }

    public static void SetEnmeyAIType(MSEnemyInfo info, string type)
    {
        // Same parse rule, stored into AIType.
        info.AIType = (EnemyAIType)Enum.Parse(typeof(EnemyAIType), type);
    }

    public static void SetNPCAIType(MSNPCInfo info, string type)
    {
        // Same parse rule, for the NPC AI type.
        info.AIType = (NPCAIType)Enum.Parse(typeof(NPCAIType), type);
    }

    public static void SetEnmeyStartDir(MSEnemyInfo info, string type)
    {
        // Same parse rule, for the enemy's starting direction.
        info.StartDirection = (MSDirection)Enum.Parse(typeof(MSDirection), type);
    }

    public static void SetNPCStartDir(MSNPCInfo info, string type)
    {
        // Same parse rule, for the NPC's starting direction.
        info.StartDirection = (MSDirection)Enum.Parse(typeof(MSDirection), type);
    }

    public static void SetNPCFreeType(MSNPCInfo info, string type)
    {
        // Same parse rule, for the NPC's free type.
        info.FreeType = (NPCFreeType)Enum.Parse(typeof(NPCFreeType), type);
    }

    public static void SetItemTriggerType(MSItemInfo info, string type)
    {
        // Both this setter and SetItemValidObject parse into ValidObjectType but store into
        // different fields.
        info.TriggerObject = (ValidObjectType)Enum.Parse(typeof(ValidObjectType), type);
    }

    public static void SetItemValidObject(MSItemInfo info, string type)
    {
        // Same parse rule, stored into ValidObject.
        info.ValidObject = (ValidObjectType)Enum.Parse(typeof(ValidObjectType), type);
    }

    public static void SetMonsterDir(ResMonster info, string type)
    {
        // Same parse rule, for the monster's starting direction.
        info.StartDirection = (MSDirection)Enum.Parse(typeof(MSDirection), type);
    }

    public static void SetLiftIn(MSLiftInfo info, string type)
    {
        // Lift in and out types both parse into BlockWall.
        info.InPutType = (BlockWall)Enum.Parse(typeof(BlockWall), type);
    }

    public static void SetLiftOut(MSLiftInfo info, string type)
    {
        // Same parse rule, stored into OutPutType.
        info.OutPutType = (BlockWall)Enum.Parse(typeof(BlockWall), type);
    }

    /// <summary>
    /// Reuses or adds a MapManager, then allocates a fresh background array of bgCount null slots;
    /// any backgrounds already set are dropped, and a negative count throws.
    /// </summary>
    public static void InitMapManager(GameObject go, bool YMove, int bgCount)
    {
        if (go == null) return;
        MapManager mapController = go.GetComponent<MapManager>();
        if (mapController == null) mapController = go.AddComponent<MapManager>();

        mapController.YMove = YMove;
        // The slots are filled afterwards by AddMapManagerBg, one call per index.
        mapController.Background = new MapManager.MoveBackgorund[bgCount];
    }

    public static void AddMapManagerBg(GameObject go, int i, Transform t, float px, float py, float pz, float spd)
    {
        // Requires InitMapManager to have run on the same object first, with i below the bgCount
        // it was given; it overwrites slot i.
        MapManager mapController = go.GetComponent<MapManager>();
        mapController.Background[i] = new MapManager.MoveBackgorund { obTran = t, firstPos = new Vector3(px, py, pz), Speed = spd };
    }

    public static void AddCloundManager(GameObject go, LuaInterface.LuaTable data)
    {
        if (go == null) return;
        if (data == null) return;
        // Reuses the existing CloundManager or adds one, then registers one cloud per table entry.
        CloundManager cm = go.AddMissingComponent<CloundManager>();
        if (cm == null) return;
        IDictionaryEnumerator dictItr = data.GetEnumerator();
        dictItr.Reset();
        while (dictItr.MoveNext())
        {
            LuaTable tb = (LuaTable)dictItr.Value;
            GameObject startPos = null;
            GameObject endPos = null;
            GameObject obTran = null;
            float spd = 0;
            // Every field must be a Lua string; a numeric Speed stored as a number fails this cast
            // and throws.
            string obStartPos = (string)tb["StartPos"];
            string obEndPos = (string)tb["EndPos"];
            string obtran = (string)tb["ObTran"];
            string speed = (string)tb["Speed"];
            // Names are looked up as child paths under go; a missing child passes null to
            // addClound instead of stopping the loop.
            if (go.transform.Find(obStartPos) != null)
            {
                startPos = go.transform.Find(obStartPos).gameObject;
            }
            if (go.transform.Find(obEndPos) != null)
            {
                endPos = go.transform.Find(obEndPos).gameObject;
            }
            if (go.transform.Find(obtran) != null)
            {
                obTran = go.transform.Find(obtran).gameObject;
            }
            // An empty Speed means 0; otherwise float.Parse uses the current culture.
            if (!string.IsNullOrEmpty(speed))
            {
                spd = float.Parse(speed);
            }
            cm.addClound(startPos, endPos, obTran, spd);
        }

    }

    public static void SetMissionClearTargets(IMissionClearTarget ct, string ids, int additionalIndex)
    {
        // An empty or null id string leaves targetIDs unchanged; otherwise the array is replaced
        // by the parsed ids.
        if (!string.IsNullOrEmpty(ids))
        {
            string[] _ids = ids.Split(' ');
            ct.targetIDs = new int[_ids.Length];
            for (int i = 0; i < _ids.Length; i++)
            {
                // Same offset rule as the spawners: ids at or above 10000000 have additionalIndex
                // added, so 10000001 with 50 becomes 10000051.
                int enmeyIndex = Convert.ToInt32(_ids[i]);
                if (enmeyIndex >= 10000000)
                {
                    enmeyIndex += additionalIndex;
                }
                ct.targetIDs[i] = enmeyIndex;
            }
        }
    }

    /// <summary>
    /// Casts the int to StateType for the MSGameObject path; the typed overloads below cast to
    /// StateID and go through each unit's Controller.
    /// </summary>
    public static void DoForceAction(MSGameObject go, int st)
    {
        go.DoForceAction((StateType)st);
    }

    public static void DoForceAction(HeroObject hero, int stateID)
    {
        // The hero's Controller is used without a null check.
        hero.Controller.DoForceAction((StateID)stateID);
    }

    public static void DoForceAction(SlugObject slug, int stateID)
    {
        // Same StateID path for slugs.
        slug.Controller.DoForceAction((StateID)stateID);
    }

    public static void DoForceAction(MonsterObject monster, int stateID)
    {
        // Same StateID path for monsters.
        monster.Controller.DoForceAction((StateID)stateID);
    }

    public static float GetMissionData()
    {
        // The play timer is stopped before it is read, so calling this also ends timing for the
        // mission.
        MissionManager._instance.StopPlayTime();
        return MissionManager._instance.GetPlayTime();
    }

    public static void SetSlugData(MSSlugData data, int gId)
    {
        BagSlugInfo slugInfo = new BagSlugInfo();
        // Asks the script-side GoodsInfoManager for this slug's bag data; when nothing comes back,
        // the default BagSlugInfo is still passed to SetSlugData.
        object[] vals = Util.CallMethod("GoodsInfoManager", "GetBagSlugInfo", gId);
        if (vals != null && vals.Length > 0 && vals[0] != null)
        {
            LuaInterface.LuaTable bagSlugInfo = vals[0] as LuaInterface.LuaTable;
            // Each value must print as text that parses; a missing key or bad format throws, and
            // SetSlugData is never reached.
            slugInfo.gId = int.Parse(bagSlugInfo["gId"].ToString());
            slugInfo.configId = int.Parse(bagSlugInfo["configId"].ToString());
            slugInfo.level = int.Parse(bagSlugInfo["level"].ToString());
            slugInfo.exp = int.Parse(bagSlugInfo["exp"].ToString());
            slugInfo.breakLevel = int.Parse(bagSlugInfo["breakLevel"].ToString());
            LuaInterface.LuaTable temp = bagSlugInfo["cardAttr"] as LuaInterface.LuaTable;
            slugInfo.hp = float.Parse(temp["hp"].ToString());
            slugInfo.damage = float.Parse(temp["damage"].ToString());
            slugInfo.defence = float.Parse(temp["defence"].ToString());
            slugInfo.crit = float.Parse(temp["crit"].ToString());
            // The table keys damageAddition and damageDerate map onto the fields damageAddtion and
            // damageRedution.
            slugInfo.damageAddtion = float.Parse(temp["damageAddition"].ToString());
            slugInfo.damageRedution = float.Parse(temp["damageDerate"].ToString());
            slugInfo.power = float.Parse(temp["power"].ToString());
            slugInfo.critRate = float.Parse(temp["critRate"].ToString());
            LuaInterface.LuaTable skills = bagSlugInfo["skills"] as LuaInterface.LuaTable;
            // Each skill entry becomes one SkillData; entries that are not tables or have no id
            // are skipped, but a present id requires level and exp as well.
            IDictionaryEnumerator slugItertor = skills.GetEnumerator();
            slugItertor.Reset();
            while (slugItertor.MoveNext())
            {
                LuaInterface.LuaTable skilldata = slugItertor.Value as LuaInterface.LuaTable;
                if (skilldata != null)
                {
                    if (skilldata["id"] != null)
                    {
                        int skillId = int.Parse(skilldata["id"].ToString());
                        int skillLevel = int.Parse(skilldata["level"].ToString());
                        int skillExp = int.Parse(skilldata["exp"].ToString());
                        HeroSlugSkillData.SkillData sd = new HeroSlugSkillData.SkillData();
                        sd.skillId = skillId;
                        sd.level = skillLevel;
                        sd.exp = skillExp;
                        slugInfo.skillDataList.Add(sd);
                    }
                }
            }
        }
        // Runs on both paths, so the slug data is always overwritten, even with defaults.
        data.SetSlugData(slugInfo);
    }
    /// <summary>
    /// 给对象设置能动操作时间功能
    /// </summary>
    /// <param name="go"></param>
    /// <param name="ValidTime"></param>
    /// <param name="WarningTime"></param>
    public static void SetTimeController(MSGameObject go,int ValidTime,int WarningTime)
    {
        // The component lookup goes through MSUtil's child-or-parent helper; when nothing is
        // found, the call does nothing.
        ItemTimeController timeController = MSUtil.FindComponentInChildren_Parent<ItemTimeController>(go.gameObject);
        if (timeController != null)
        {
            timeController.SetValidTime(ValidTime,WarningTime);
        }
    }

    public static void SetMSObjectModelList(MSGameObject go, bool enable)
    {
        // Same effect as EnableSkeletonAnimation, written with foreach over ModelList.
        foreach(SkeletonAnimation model in go.ModelList)
        {
            model.enabled = enable;
        }
    }

    public static void StartCamController()
    {
        // Starts the camera controller through its static instance, which must already exist.
        CameraController._instance.StartController();
    }

    public static void PreloadSound(string soundName)
    {
        // Forwards the sound name to MSUtil for preloading.
        MSUtil.PreloadSound(soundName);
    }
}
