/*
 * Base MonoBehaviour for a battle unit: it wraps an MSUnitInfo that holds attributes, skills and
 * buffs, and forwards most stat queries to it. Init must run before anything reads unitInfo; it
 * binds the data, creates the Motion and UnitShow helpers and collects the Spine models by tag.
 * StartAI and StopAI switch the IsRunning flag, and Update, FixedUpdate and LateUpdate do nothing
 * while it is false. HandleDamage is the hit pipeline: it runs buff hooks on the target and the
 * caster, lowers HP, and notifies Battle, Lua and the drop manager, including on death. Effects
 * are drawn from and returned to the SpawnManager pool.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using BehaviorDesigner.Runtime;
using Spine;
using Spine.Unity;
using System;

public class MSUnitObject : MonoBehaviour
{   
    /// <summary>
    /// Message name that InitializeAfterLoadData broadcasts to this object and all its children;
    /// DontRequireReceiver means no listener is needed.
    /// </summary>
    private const string                c_initializeAfterDataLoad   = "Broadcast_InitializeAfterDataLoad";

    /// <summary>
    /// Seconds between buff timer ticks in UpdateLowFrequently. At 60 fps that is about one tick
    /// every sixth or seventh frame, not one per frame.
    /// </summary>
    private const float                 kInterval = 0.1f;    // 实体对象 刷新间隔
   
    /// <summary>
    /// Receives current HP as a fraction of max HP; HandleDamage passes GetHp()/GetMaxHp() with
    /// force false.
    /// </summary>
    public delegate void SetHP(float _hpRate, bool force);

    /// <summary>
    /// Null while nobody subscribes, so HandleDamage checks it before invoking.
    /// </summary>
    public SetHP                        OnSetHP;

    [SerializeField]
    private bool                        hasParachute = false;
    // Units that turn to face their target when an attack starts.
    [SerializeField]
    private bool                        isGFacing = false;
    /// <summary>
    /// Backing data set by Init. Most accessors dereference it without a check; ID, ResUnit and
    /// FactionType are the ones that tolerate null.
    /// </summary>
    protected MSUnitInfo                unitInfo;

    protected MSUnitObject              attack_target;

    protected string                    action;

    /// <summary>
    /// Setting this through ReadySkill also rebinds WeaponBone; assigning the field directly does
    /// not.
    /// </summary>
    protected Skill                     readySkill; 
    protected Skill                     precastingSkill; 
    protected Skill                     castingSkill;
    protected long                      idle_time = 0;

    /// <summary>
    /// Child named "Center", looked up in Init; it is the Center effect anchor, the default hit
    /// point and the origin for IsHit.
    /// </summary>
    protected Transform                 center;
    /// <summary>
    /// Cached choice from targets; the Target getter checks it again on every read.
    /// </summary>
    protected MSUnitObject              target;

    protected StateID                   stateID = StateID.None;
    protected StateID                   lastStateID = StateID.None;
    protected bool                      isStateDirty = false;
    protected int                       userFlag = 0;
    
    protected bool                      m_isNoAnimType;
    protected bool                      isDirChanged;

    /// <summary>
    /// Holds the ID while unitInfo is null; the value is not copied into unitInfo once Init runs.
    /// </summary>
    private int                         idForEditor = -1;
    public  bool                        m_loadedInScene = false;
    protected int                       sectorID = -1;

    private MSWeapon[]                  m_weapons;
    private bool                        m_isInitializeAfterLoadData = false;

    protected float                     speed_scale = 1f;
    Bone weaponBone;

    // HeroControll
    protected HeroController            controller;

    // Commander
    private MonoBehaviour               m_commander;
    
    // AIController
    protected GameObject                behaviorAI;
    protected BehaviorTree              aiTree;

    //MSUnitMotor
    protected Motion                    motion;

    //MSUnitDisplay
    protected UnitShow                  unitShow;

    private bool                        isDamageRotate;
    protected Transform                 skillDirection;
    /// <summary>
    /// Filled lazily by CachedTrans the first time it is read.
    /// </summary>
    private Transform                   m_cachedTrans = null;
    private GameObject                  cachedGameObject = null;

    /// <summary>
    /// Index 0 is the model tagged MainModel, because InitializeModels inserts it at the front;
    /// Exit empties the list.
    /// </summary>
    protected readonly List<SkeletonAnimation>   m_modelList = new List<SkeletonAnimation>();
    protected string                    m_skinName = string.Empty;

    protected string                    m_animationName = string.Empty;
    protected bool                      m_canHaveWeapon = true;

    
    /// <summary>
    /// Order matters: GetTarget returns the first living entry.
    /// </summary>
    protected List<MSUnitObject>        targets = new List<MSUnitObject>();    // 目标列表（DR后list会变化，所以不能缓存target）
    /// <summary>
    /// HandleDamage sets this to true whenever the unit takes a hit.
    /// </summary>
    private bool                        hasSoughtTarget = false;
    private int                         distanceOffset = 0;
    protected bool                      isRunning;
    protected bool                      isPaused;

    private Skill                       damagedSkill;
    private MSUnitObject                damagedCaster;
    private bool                        isReady = false;
    private bool                        isSkillChanged;

    public float                        DeadTimestamp { set; get; }
    public int                          FiredBulletCount { set; get; }
    protected int                       pvpFloor = 1;
    protected MSUnitObject              pushingTarget;
    protected bool                      isPushed;
    /// <summary>
    /// Taken in Awake from a direct child named "Collider"; it stays null when that child or
    /// component is absent, which SetCollier and GetColliderWidth check for.
    /// </summary>
    private BoxCollider                 bodyCollider;

    private GameObject                  baseObject;
    protected SkeletonAnimation         mainModel;
    protected SkeletonAnimation         upperModel;
    /// <summary>
    /// Bit flags: horizontal and vertical parts are combined, as SetModelDirection and
    /// ConvertDirectionToString show.
    /// </summary>
    protected MSDirection               m_direction = MSDirection.Right;
    /// <summary>
    /// Observers get every value assigned through CurDirection, even when it equals the old one.
    /// </summary>
    private GObservable<MSDirection>    m_directionProvider = new GObservable<MSDirection>();
    protected GameObject                mainModelObj;

    /// <summary>
    /// Notified on each hit, on each positive damage amount, and on death.
    /// </summary>
    protected MSDropManage              dropManage = new MSDropManage();

    /// <summary>
    /// Keyed by effect ID. AddEffect reuses an entry here instead of generating a new object, and
    /// RemoveEffect(int) returns it to the pool but keeps the entry.
    /// </summary>
    private Dictionary<int, GameObject> buffEffectList = new Dictionary<int, GameObject>();

    private bool                        isCanMove = true;
    private bool                        isCanTurn = true;
    private bool                        isCanJump = true;
    private bool                        isCanAttack = true;
    private bool                        isCanSkill = true;

    private float                       sitHeightRatio = 0.6f;
    private float                       grovelHeightRatio = 0.3f;

    /// <summary>
    /// waitDuration, startTimestamp and pauseTimestamp form one pausable countdown: OnUpdateTime
    /// compares start plus wait with Time.time, and TimePause moves start forward by the time spent
    /// paused.
    /// </summary>
    private float                       waitDuration;
    private float                       startTimestamp;
    private float                       pauseTimestamp;

    /// <summary>
    /// Stays true until the first StartAI starts the passive buffs; Clear sets it back, so the next
    /// StartAI starts them again.
    /// </summary>
    private bool                        isStartBuff = true;

    protected bool                      m_isChangable = true;
    /// <summary>
    /// Saved by FitColliderForSit and restored by FitColliderForStand.
    /// </summary>
    protected Vector3                   m_originColliderPos = Vector3.zero;

    public MSUnitObject()
    {
    }

    #region GetSet

    public int PVPFloor 
    {
        set { pvpFloor = value; }
        get { return pvpFloor; }
    }

    public float SitHeightRatio
    {
        get { return sitHeightRatio; }
    }

    public float GrovelHeightRatio
    {
        get { return grovelHeightRatio; }
    }

    public bool IsCanMove
    {
        get { return isCanMove; }
        set { isCanMove = value; }
    }

    public bool IsCanTurn
    {
        get { return isCanTurn; }
        set { isCanTurn = value; }
    }

    public bool IsCanJump
    {
        get { return isCanJump; }
        set { isCanJump = value; }
    }

    public bool IsCanAttack
    {
        get { return isCanAttack; }
        set { isCanAttack = value; }
    }

    public bool IsCanSkill
    {
        get { return isCanSkill; }
        set { isCanSkill = value; }
    }

    /// <summary>
    /// With no unitInfo the value goes to idForEditor, and the getter reads from the same place.
    /// </summary>
    public virtual int ID
    {
        set 
        {
            if (unitInfo == null)
            {
                idForEditor = value;
                return;
            }

            unitInfo.ID = value;
        }
        get 
        {
            if (unitInfo == null)
            {
                return idForEditor;
            }

            return unitInfo.ID; 

        }
    }

    public ResUnit ResUnit
    {
        get 
        {            
            if (unitInfo == null)
            {
                return null;
            }

            return unitInfo.ResUnit; 
        }
    }

    public virtual string Name
    {
        get { return unitInfo.Name; }
    }

    public virtual int Level
    {
        set { unitInfo.Level = value; }
        get { return unitInfo.Level; }
    }

    /// <summary>
    /// The setter ignores its value; the ID always comes from unitInfo.
    /// </summary>
    public virtual int TemplateID 
    {
        set { }
        get { return unitInfo.TemplateID; }
    }

    // 角色锁敌需要按照列表顺序逐次判断
    public List<MSUnitObject> Targets
    {
        set
        {
            targets = value;
        }

        get
        {
            return targets;
        }
    }

    /// <summary>
    /// Example: targets [A dead, B] with target A: A is removed from the list and B becomes the
    /// target. An empty list returns null even when a target was assigned, and a living target that
    /// is not in the list is still returned.
    /// </summary>
    public MSUnitObject Target
    {
        set
        {
            target = value;
        }

        get
        {
            if (targets.Count == 0)
                return null;

            if (target != null)
            {
                if (target.IsDead)
                {
                    
                    targets.Remove(target);

                    target = GetTarget();
                }

            }
            else
            {
                target = GetTarget();
            }

            return target;
        }
    }

    public string SkinName
    {
        set 
        {
            m_skinName = value;
        }
    }

    public virtual SkeletonAnimation MainModel
    {
        set
        {
            mainModel = value;
        }

        get
        {
            return mainModel;
        }
    }

    public virtual SkeletonAnimation UpperModel
    {
        set
        {
            upperModel = value;
        }

        get
        {
            return upperModel;
        }
    }

    /// <summary>
    /// Calls InitializeModels while the list is empty, so a unit with no tagged models scans its
    /// children on every read.
    /// </summary>
    public List<SkeletonAnimation> ModelList
    {
        get
        {
            if (m_modelList.Count <= 0)
            {
                InitializeModels();
            }

            return m_modelList;
        }
    }

    public StateID StateID
    {
        set { stateID = value; }
        get{ return stateID; }
    }

    public StateID LastStateID
    {
        set{ lastStateID = value;}
        get{ return lastStateID; }
    }

    public bool IsStateDirty
    {
        set{ isStateDirty = value; }
        get{ return isStateDirty; }
    }

    public int UserFlag
    {
        set { userFlag = value; }
        get { return userFlag; }
    }

    protected string AnimationName
    {
        set { m_animationName = value; }
    }

    public MSDirection CurDirection
    {
        get
        {
            return m_direction;
        }

        set
        {
            m_direction = value;
            m_directionProvider.SendUpdate(value);
        }
    }

    /// <summary>
    /// Only the Left bit is checked; any direction that HasValue does not report as Left, Up alone
    /// for example, reverses to Left.
    /// </summary>
    public MSDirection ReversedDirection
    {
        get
        {
            bool dir = MSDirectionExtensions.HasValue(m_direction, MSDirection.Left);
            return dir ? MSDirection.Right : MSDirection.Left;
        }
    }

    public bool IsDirChanged
    {
        get
        {
            return isDirChanged;
        }

        set
        {
            isDirChanged = value;
        }
    }

    public IGObservable<MSDirection> DirectionProvider
    {
        get { return m_directionProvider; }
    }

    public MSWeapon[] Weapons
    {
        get { return m_weapons; }
    }

    public bool IsInitializeAfterLoadData
    {
        get{ return m_isInitializeAfterLoadData; }
    }

    public BehaviorTree AITree
    {
        get { return aiTree; }
    }

    /// <summary>
    /// With no unitInfo the setter does nothing and the getter returns Neutral.
    /// </summary>
    public FactionType FactionType
    {
        set
        {
            if (unitInfo == null)
            {
                return;
            }

            unitInfo.FactionType = value;
        }
        get 
        {
            if (unitInfo == null)
            {
                return FactionType.Neutral;
            }

            return unitInfo.FactionType; 
        }
    }

    public UnitType UnitType
    {
        set{ unitInfo.UnitType = value; }
        get { return unitInfo.UnitType; }
    }

    public Transform CachedTrans
    {
        get
        {
            if (m_cachedTrans == null)
            {
                m_cachedTrans = transform;
            }

            return m_cachedTrans;
        }
        
    }

    public GameObject CachedGameObject
    {
        get
        {
            if (cachedGameObject == null)
            {
                cachedGameObject = gameObject;
            }

            return cachedGameObject;
        }
    }

    public Transform Center
    {
        get { return center; }
    }

    public Motion Motion
    {
        get
        {
            return motion;
        }
    }

    public bool IsGFacing
    {
        get { return isGFacing; }
    }

    public UnitShow UnitShow
    {
        get
        {
            return unitShow;
        }
    }

    public Bone WeaponBone
    {
        get
        {
            return weaponBone;
        }

        set
        {
            weaponBone = value;
        }
    }

    /// <summary>
    /// A null value clears the skill but leaves the previous WeaponBone in place.
    /// </summary>
    public Skill ReadySkill
    {
        set
        {
            readySkill = value;

            if (readySkill != null)
            {
                WeaponBone = BindWeaponBone();
            }            
        }

        get
        {
            return readySkill;
        }
    }

    public Skill PrecastingSkill
    {
        set
        {
            precastingSkill = value;
        }

        get
        {
            return precastingSkill;
        }
    }

    public Skill CastingSkill
    {
        set
        {
            castingSkill = value;
        }

        get
        {
            return castingSkill;
        }
    }

    public int CastingSkillID
    {
        set
        {
            unitInfo.CastingSkillID = value;
        }

        get
        {
            return unitInfo.CastingSkillID;
        }
    }

    public HeroController Controller
    {
        set
        {
            controller = value;
        }

        get
        {
            return controller;
        }
    }

    public Transform SkillDirection
    {
        set { skillDirection = value; }
        get { return skillDirection; }
    }

    public int DistanceOffset
    {
        set { distanceOffset = value; }
        get { return distanceOffset; }
    }

    public virtual int SectorID
    {
        set { }
        get { return -1; }
    }

    public bool HasSoughtTarget
    {
        set { hasSoughtTarget = value; }
        get { return hasSoughtTarget; }
    }

    private bool isFirstSought = true;
    public bool IsFirstSought{
        set { isFirstSought = value; }
        get { return isFirstSought; }
    }

    public Skill DamagedSkill
    {
        get { return damagedSkill; }
    }

    public MSUnitObject DamagedCaster
    {
        get { return damagedCaster; }
    }

    public bool IsReady
    {
        get { return isReady; }
        set { isReady = value; }
    }

    /// <summary>
    /// This and the buff accessors below go through the virtual GetUnitInfo, so a subclass that
    /// overrides it changes where buffs are read from.
    /// </summary>
    public Dictionary<int, Buff> Buffs
    {
        get 
        {
            return GetUnitInfo().Buffs; 
        }
    }

    public List<Buff> BuffList
    {
        get 
        {
            return GetUnitInfo().BuffList; 
        }
    }

    public Dictionary<int, Buff> ActiveBuffs
    {
        get 
        {
            return GetUnitInfo().ActiveBuffs;
        }
    }

    public Dictionary<int, Buff> PassiveBuffs
    {
        get 
        {
            return GetUnitInfo().PassiveBuffs;
        }
    }

    public Dictionary<int, Buff> ChangedSkillBuffs
    {
        get
        {
            return GetUnitInfo().ChangedSkillBuffs;
        }
    }

    /// <summary>
    /// The flag is always stored. The looping "Parachute" animation on track 0 plays only when the
    /// value is true, the unit is a Hero or Monster, and the main skeleton has that animation;
    /// those unit types need a non-null mainModel.
    /// </summary>
    public bool HasParachute
    {
        set
        {
            hasParachute = value;

            if (!value) return;

            if (UnitType != UnitType.Hero && UnitType != UnitType.Monster) return;

            if (mainModel.state.Data.SkeletonData.FindAnimation("Parachute") != null)
            { 
                mainModel.state.SetAnimation(0, "Parachute", true);
            }
        }

        get
        {
            return hasParachute;
        }
    }

    public Dictionary<int, GameObject> BuffEffectList
    {
        get { return buffEffectList; }
    }

    public bool hasEntrance
    {
        set;
        get;
    }

    public bool IsIgnoreHit
    {
        set;
        get;
    }

    public bool IsRunning
    {
        set
        {
            isRunning = value;
        }

        get
        {
            return isRunning;
        }
    }

    /// <summary>
    /// Every assignment, including false from ResetAniDirty, sends the current main skill's CurAmmo
    /// to Lua as a WeaponBulletNumChange event.
    /// </summary>
    public bool IsSkillChanged
    {
        get
        {
            return isSkillChanged;
        }

        set
        {
            isSkillChanged = value;

            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", GetSkill(GetUnitInfo().CurMainSkillID).CurAmmo);
        }
    }

    /// <summary>
    /// 推动者
    /// </summary>
    public MSUnitObject PushingTarget
    {
        set
        {
            pushingTarget = value;
        }

        get
        {
            return pushingTarget;
        }
    }

    /// <summary>
    /// 是否被推动
    /// </summary>
    public bool IsPushed
    {
        set
        {
            isPushed = value;
        }

        get
        {
            return isPushed;
        }
    }

    /// <summary>
    /// 碰撞盒
    /// </summary>
    public BoxCollider BodyCollider
    {
        get { return bodyCollider; }
    }

    public GameObject BaseObject
    {
        get { return baseObject; }
    }

    #endregion

    /// <summary>
    /// Order matters here: the back-reference on unitInfo comes first, then the helpers, then the
    /// models, then MainModel is chosen from index 0, and skill angles are set last.
    /// InitializeModels appends to m_modelList, which only Exit empties.
    /// </summary>
    protected void Init(MSUnitInfo unitInfo)
    {
        this.unitInfo = unitInfo;
        this.unitInfo.Unit = this;

        m_isChangable = true;
        m_isNoAnimType = false;
        center = transform.FindChild("Center");

        BuffEffectList.Clear();

        motion = new Motion();
        motion.Init(this);

        unitShow = new UnitShow();
        unitShow.Init(this);

        SkillDirection = gameObject.transform.FindChild("SkillDirection");

        InitializeModels();

        if (m_modelList != null && m_modelList.Count > 0)
        {
            MainModel = m_modelList[0];
            mainModelObj = MainModel.gameObject;
        }

        SetSkillAngles();
    }

    /// <summary>
    /// The unit leaves Battle's registry before its AI, buffs and models are torn down.
    /// </summary>
    protected void OnDestroy()
    {
        Battle.Instance.RemoveUnit(this);

        Exit();
    }
        
    /// <summary>
    /// Stops the AI without pausing, which also strips buff effects; then releases every buff,
    /// clears each skeleton and empties the model list, so a later ModelList read rescans the
    /// children.
    /// </summary>
    public virtual void Exit()
    {
        StopAI(false);
       
		Clear();

        for (int i = 0; i < m_modelList.Count; i++) 
        {
            if (m_modelList[i] != null) 
            {
                m_modelList[i].Clear();
            }
        }

        m_modelList.Clear();
    }

    /// <summary>
    /// Hides effects and assistants but keeps the buffs; CheckBuffStatus shows them again when
    /// StartAI runs.
    /// </summary>
    public virtual void RemoveAllBuffEffect()
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            BuffList[i].RemoveAllEffect();
            BuffList[i].SetAssistantsVisible(false);
        }
    }

    /// <summary>
    /// Walking from the end keeps the loop valid if a buff's Release removes it from BuffList.
    /// </summary>
    public virtual void Clear()
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            BuffList[i].Release();
        }

        isStartBuff = true;
        ChangedSkillBuffs.Clear();
    }

    public void SetSkillAngles()
    {
        foreach (Skill skill in unitInfo.Skills.Values)
        {
            skill.SetAngle();
        }
    }

    public virtual void RefreshAttr()
    {
        unitInfo.RefreshAttr();
    }

    public virtual void SetAttr(AttrID attrID, double value)
    {
        unitInfo.SetAttr(attrID, value);
    }

    public virtual void SetAttr(string name, double value)
    {
        unitInfo.SetAttr(name, value);
    }

    public virtual void AddAttr(AttrID attrID, double value)
    {
        unitInfo.AddAttr(attrID, value);
    }

    public virtual void AddAttr(string name, double value)
    {
        unitInfo.AddAttr(name, value);
    }

    public virtual double GetAttr(AttrID attrID)
    {
        return unitInfo.GetAttr(attrID);
    }

    public virtual double GetAttr(string name)
    {
        return unitInfo.GetAttr(name);
    }

    public virtual int GetHp()
    {
       return unitInfo.GetHp();
    }

    public virtual float GetAttackPower()
    {
        return unitInfo.GetAttackPower();
    }

    public virtual double GetAttackSpeed()
    {
        return unitInfo.GetAttackSpeed();
    }

    public virtual double GetArmor()
    {
        return unitInfo.GetArmor();
    }

    public virtual float GetMoveSpeed()
    {
        return unitInfo.GetMoveSpeed();
    }

    public virtual double GetHate()
    {
        return unitInfo.GetHate();
    }
    
    /// <summary>
    /// The base class reports -1; subclasses return a real class.
    /// </summary>
    public virtual int GetClass()
    {
        return -1;
    }

    public virtual Skill GetSkill(int skillID)
    {
        return unitInfo.GetSkill(skillID);
    }

    public virtual int GetMaxHp()
    {
        return unitInfo.GetMaxHp();
    }   

    public virtual void ShowLifeLine(bool is_visible = true)
    {
		
    }

    public virtual MSUnitInfo GetUnitInfo()
    {
        return unitInfo;
    }

    public virtual void Die()
    {
        
    }

    public virtual bool IsDead
    {
        get
        {
            return unitInfo.IsDead;
        }
    }

    public virtual float GetBaseRadius()
    {
        return unitInfo.GetBaseRadius();
    }

    public virtual int GetBaseExp()
    {
        return 0;
    }
    
    /// <summary>
    /// Returns null when no buff with this ID is present.
    /// </summary>
    public Buff GetBuff(int buffID)
    {
        if (Buffs.ContainsKey(buffID))
        {
            return Buffs[buffID];
        }

        return null;
    }

    public virtual void Pause()
    {
       
    }

    public virtual void Resume()
    {
        
    }

    /// <summary>
    /// Example: a buff already at level 2 and a request for level 1 gives IgnoreBuff; an equal or
    /// higher level goes on to overlay, replace or reset. Only when no old buff remains, or it was
    /// released, is a new ActiveSkillBuff made and started.
    /// </summary>
    public virtual Err AddBuff(int buffID, int level, MSUnitObject caster, bool needRemoveOldBuff = false, SkillAction skillAction = null)
    {
        // Hard limit: with 50 or more buffs no new one is accepted.
        if (BuffList.Count >= 50)
        {
            return Err.MaxBuffCount;
        }

        ResBuff resBuff = BuffTable.Get(buffID);

        if (resBuff == null)
        {
            return Err.NoResBuff;
        }
		// A missing caster counts as self-cast.
		caster = caster == null ? this : caster;

        Buff buff = null;
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            buff = BuffList[i];
            if (buff.ID == buffID)
            {
                continue;
            }

            // An empty ConflictingName means no conflict group. Buffs with a different ID that
            // share the group are released, while the same ID is handled by the overlay and reset
            // rules below.
            if (resBuff.ConflictingName != string.Empty && resBuff.ConflictingName == buff.Res.ConflictingName)
            {
                buff.Release();
            }
        }

        Buff oldBuff = GetBuff(buffID);
        if (oldBuff != null)
        {
            if (level < oldBuff.Level)
            {
                return Err.IgnoreBuff;
            }

            if (oldBuff.CanOverlay(buffID, 0))
            {
                oldBuff.OnAdd();
                return Err.BuffOnAdd;
            }

            // needRemoveOldBuff replaces the old buff with a new one; otherwise the old one is
            // reset and no new buff is made.
            if (needRemoveOldBuff)
            {
                oldBuff.Release();
            }
            else
            {
                oldBuff.Reset();
                return Err.BuffReset;
            }
        }

        buff = new ActiveSkillBuff();
        buff.Init(buffID, level, this, caster, skillAction);
        buff.Start();

        // Counts the buffs that this skill action has started.
        if (skillAction != null)
        {
            skillAction.Skill.BuffRunningCount++;
        }

        return Err.Ok;
    }

    /// <summary>
    /// Center and Weapon map to the Center and SkillDirection children and Foot maps to the root;
    /// any other value returns null, and AddEffect then leaves the effect where it was generated.
    /// </summary>
    protected Transform GetEffectAnchorTarget(ResEffect.AnchorTarget anchorType)
    {
        if (anchorType == ResEffect.AnchorTarget.Center)
        {
            return Center;
        }
        else if (anchorType == ResEffect.AnchorTarget.Foot)
        {
            return transform;
        }
        else if (anchorType == ResEffect.AnchorTarget.Weapon)
        {
            return SkillDirection;
        }

		return null;
    }

    /// <summary>
    /// An unknown effect ID returns null.
    /// </summary>
    public virtual GameObject AddEffect(int effectID, Quaternion rot = default(Quaternion))
    {
        ResEffect r = EffectTable.Get(effectID);
        GameObject effect = null;

        if (r != null)
            effect = AddEffect(r, rot);

        return effect;
    }
  
    /// <summary>
    /// A dead unit gets no effects. An ID that is not yet in BuffEffectList gets a freshly
    /// generated object, which is returned but not stored in the list; an ID already in the list
    /// reuses its object and respawns it if it was despawned.
    /// </summary>
    public virtual GameObject AddEffect(ResEffect effectInfo, Quaternion rot = default(Quaternion))
    {
		if (IsDead)
			return null;
        
        GameObject effect = null;

        if (effectInfo == null)
            return null;

        if (!BuffEffectList.ContainsKey(effectInfo.ID))
        {
            if (effectInfo != null)
            {
                effect = MSObjectGenerator.Instance.GenerateEffect(effectInfo.Name);

                if (effect == null)
                {
                    return null;
                }

            }
        }
        else
        {
            effect = BuffEffectList[effectInfo.ID];

            if (SpawnManager.IsDespawn(EPoolTypes.MSEffect, effect.transform))
            {
                SpawnManager.Spawn(EPoolTypes.MSEffect, effect.transform);
            }

            Vector3 effectPos  = effect.transform.position;
            // IsForceDepth replaces the z value with SpawnDepth; otherwise the reused object keeps
            // its current z.
            effectPos.z = effectInfo.IsForceDepth ? effectInfo.SpawnDepth : effectPos.z;
            effect.transform.position = effectPos;
        }

        if (effect != null)
        {
            Transform anchor = GetEffectAnchorTarget(effectInfo.AnchorTargetType);

            if (anchor != null)
            {
                if (effectInfo.IsMove)
                {
                    // Moving effects follow the anchor at its origin with unit scale. Static ones
                    // are placed once at the anchor plus OffSetX and OffSetY and keep their own z.
                    effect.transform.parent = anchor;
                    effect.transform.localScale = new Vector3(1,1,1);
                    effect.transform.localPosition = Vector3.zero;
                }
                else
                    effect.transform.position = new Vector3(anchor.position.x + effectInfo.OffSetX, anchor.position.y + effectInfo.OffSetY, effect.transform.position.z);
            }

            // Applied as a local rotation, so for a parented effect it is relative to the anchor.
            effect.transform.localRotation = rot;
            effect.SetActive(true);

            ParticlePlayer particlePlayer = effect.GetComponent<ParticlePlayer>();

            if (particlePlayer != null)
            {
                // Stopping first makes a reused effect start again from the beginning instead of
                // carrying on.
                if (particlePlayer.IsPlaying)
                {
                    particlePlayer.Stop();
                }

                particlePlayer.Play();
            }
        }

        return effect;
    }

    /// <summary>
    /// The object is deactivated and despawned, but its dictionary entry stays, so a later
    /// AddEffect with the same ID can respawn it.
    /// </summary>
    public virtual void RemoveEffect(int effectID)
    {
        if (BuffEffectList.ContainsKey(effectID))
        {
            GameObject effect = BuffEffectList[effectID];

            if (effect != null)
            {
                ParticlePlayer pp = effect.GetComponent<ParticlePlayer>();
                if (pp != null)
                    pp.Stop();

                effect.SetActive(false);

                if (!SpawnManager.IsDespawn(EPoolTypes.MSEffect, effect.transform))
                {
                    SpawnManager.Despawn(EPoolTypes.MSEffect, effect.transform);
                }
            }
        }
    }

    /// <summary>
    /// Despawns the effect if it is still spawned; if it is already despawned, it is only
    /// deactivated.
    /// </summary>
    public virtual void RemoveEffect(GameObject effect)
    {
        if (effect != null)
        {
            ParticlePlayer pp = effect.GetComponent<ParticlePlayer>();
            if (pp != null)
                pp.Stop();

            if (!SpawnManager.IsDespawn(EPoolTypes.MSEffect, effect.transform))
            {
                SpawnManager.Despawn(EPoolTypes.MSEffect, effect.transform);
            }
            else
            {
                effect.SetActive(false);
            }
        }
    }

    public virtual void ChangeAction(string aniName)
    {
        
    }

    public virtual Vector3 GetBeAttackedOffset()
    {
        return Vector3.zero;
    }

    public virtual Vector3 GetBeAttackedPoint()
    {            
        return Center.transform.position;
    }

    public virtual void OnAttack(MSUnitObject caster, ResSkill resSkill = null)
    {
    }

    /// <summary>
    /// A hook that returns true releases its buff; going backwards keeps the loop valid if the
    /// release shrinks the list.
    /// </summary>
    public virtual void BeforeDamage(Damage damage)
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            if (BuffList[i].OnBeforeDamage(damage))
            {
                BuffList[i].Release();
            }
        }
        dropManage.OnBeHitEnter();
    }

    public virtual void AfterDamaged(Damage damage)
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            if (BuffList[i].OnAfterDamaged(damage))
            {
                BuffList[i].Release();
            }
        }

        // Only positive damage counts as an injury for drops.
        if (damage.Value > 0)
        {
            dropManage.OnInjuredEnter(damage.Value);
        }
       
    }

    public virtual void BeforeDamageTarget(Damage damage)
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            if (BuffList[i].OnBeforeDamageTarget(damage))
            {
                BuffList[i].Release();
            }
        }
    }

    public virtual void AfterDamageTarget(Damage damage)
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            if (BuffList[i].OnAfterDamageTarget(damage))
            {
                BuffList[i].Release();
            }
        }
    }

    public virtual void OnCastSkill(Skill skill)
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            if (BuffList[i].OnCastSkill(skill))
            {
                BuffList[i].Release();
            }
        }
    }

    public virtual int GetBaseId()
    {
        return -1;
    }
     
    public virtual void Shake()
    {

    }
     
    public virtual void LevelUp()
    {
        
    }

    public virtual void RefreshPassiveSkills()
    {
        Clear();

        InitPassiveSkillBuffs();

        StartPassiveSkillBuffs();
    }

    public void InitPassiveSkillBuffs()
    {
        InitPassiveSkillBuffs(false, unitInfo.PassiveSkills);
    }

    public void InitPassiveSkillBuffs(bool isTalent, Dictionary<int, Skill> skills)
    {
        Skill skill = null;
        Buff buff = null;

        foreach (KeyValuePair<int, Skill> kvp in skills)
        {
            skill = kvp.Value;

            for (int i = 0; i < skill.Res.passiveBuffIDs.Length; ++i)
            {
                if (skill.Res.passiveBuffIDs[i] <= 0) continue;

                buff = new PassiveSkillBuff();

                if (!buff.Init(skill.Res.passiveBuffIDs[i], skill.Level, this, this, null)) continue;
            }
        }
    }

    public void InitTalentSkillBuffs()
    {
    }

    public void InitTalentSkillBuffs(bool isTalent, Dictionary<int, Skill> skills)
    {
    }
    
    public virtual void StartPassiveSkillBuffs()
    {
        foreach (Buff buff in PassiveBuffs.Values)
        {
            buff.Start();
        }
    }

    public virtual void StartTalentSkillBuffs()
    {
    }

    public virtual void RefreshTalentSkills()
    {
    }

    public virtual void StartAllPassiveSkillBuffs()
    {
        InitPassiveSkillBuffs();

        StartPassiveSkillBuffs();
    }

    public virtual float GetRadius()
    {
        return GetBaseRadius();
    }

    public virtual float GetFireRange()
    {
        return ReadySkill.GetBaseDistanceMax();
    }

    public void ClearTarget()
    {

    }

    public void ClearAnimation()
    {
        
    }

    /// <summary>
    /// Order: record the source, run the target's before-hooks, then the caster's, lower HP, notify
    /// Lua, listeners and Battle, run the after-hooks on the target and then the caster, show the
    /// damage number, handle death, and refresh the life line. Example: HP 100 of 200 and damage 30
    /// give an HP rate of 70/200 = 0.35.
    /// </summary>
    public void HandleDamage(MSUnitObject caster, Damage damage)
    {
        if (IsDead) return;

		// A hit without a skill keeps the previous damagedSkill.
		if (damage.Skill != null)
        {
            damagedSkill = damage.Skill;
        }

        damagedCaster = caster;

        //受击判定前
        BeforeDamage(damage);

        // Unity's object-to-bool test is false for null and for a destroyed caster alike.
        if (caster)
        {
            caster.BeforeDamageTarget(damage);
        }

		// Subtracting the value means a negative damage value raises HP.
		AddAttr(AttrID.Hp, -damage.Value);

		if (IsHardEnemy())
		{
			LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new System.Object[] { "DemageHitOnEnemy", this });
		}

		if (OnSetHP != null)
        {
            // Both values are cast to float first; integer division would make 70/200 come out as
            // 0.
            OnSetHP((float)GetHp() / (float)GetMaxHp(), false);
        }

        Battle.Instance.OnDamage(damage);

        AfterDamaged(damage);

        if (caster)
        {
            caster.AfterDamageTarget(damage);
        }

        HasSoughtTarget = true;

        if (this.UnitShow != null)
           this.UnitShow.PlayDamageFont(damage);

        if (IsDead)
        {
            dropManage.OnDeathEnter();
            if (caster)
            {
                // Only the cached field is cleared; the caster's next Target read picks the first
                // living unit from its own list.
                caster.Target = null;
            }
            Battle.Instance.Die(this);
            Battle.Instance.OnDie(this);
        }

		ShowLifeLine (true);
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, the second test reads SubModel || (UpperModel
    /// &amp;&amp; Hero): sub models are always kept and upper models only for heroes, and UnitType,
    /// which needs unitInfo, is read only for UpperModel tags. If several models carry MainModel,
    /// the last one found ends up first.
    /// </summary>
    protected void InitializeModels()
    {
        SkeletonAnimation[] modelList = gameObject.GetComponentsInChildren<SkeletonAnimation>();

        for (int i = 0; i < modelList.Length; i++)
        {
            if (modelList[i].CompareTag("MainModel"))
            {
                m_modelList.Insert(0, modelList[i]);

                modelList[i].Initialize();
            }
            else if (modelList[i].CompareTag("SubModel") || modelList[i].CompareTag("UpperModel") && this.UnitType == UnitType.Hero)
            {
                m_modelList.Add(modelList[i]);

                modelList[i].Initialize();
            }
        }
    }

    /// <summary>
    /// Returns false only when there is no MainModel; once MainModel exists it returns true
    /// whatever the inner load returns.
    /// </summary>
    protected bool LoadSkeletonAnimation(string defaultPath, string animationPath)
    {
        if (MainModel == null)
        {
            return false;
        }

        LoadSkeletonAnimation(MainModel, defaultPath, animationPath);

        return true;
    }

    /// <summary>
    /// The asset path is defaultPath and animationPath joined with nothing between them. The
    /// animation name is reset and the skin comes from SkinName; false means no asset was found at
    /// that path, and Update applies the new asset straight away.
    /// </summary>
    protected bool LoadSkeletonAnimation(SkeletonAnimation ani, string defaultPath, string animationPath)
    {
        if (ani == null)
        {
            return false;
        }

        ani._animationName = null;
        ani.initialSkinName = m_skinName;
        ani.skeletonDataAsset = Resource.Load<SkeletonDataAsset>(defaultPath + animationPath);

        if (ani.skeletonDataAsset == null)
        {
            return false;
        }

        ani.Update();
		return true;

    }

    protected void Callback_OnSit()
    {
        FitColliderForSit();
    }

    protected void Callback_OnStand()
    {
        FitColliderForStand();
    }

    /// <summary>
    /// Saves the standing centre and then sets the collider's local y to 5. Calls must alternate
    /// with FitColliderForStand, since a second sit call in a row would save the already lowered
    /// centre.
    /// </summary>
    protected void FitColliderForSit()
    {       
        m_originColliderPos = bodyCollider.center;

        Vector3 pos = bodyCollider.center;
        pos.y = 5f;
        bodyCollider.center = pos;
    }

    protected void FitColliderForStand()
    {
        bodyCollider.center = m_originColliderPos;
    }

    /// <summary>
    /// 终点短暂碰撞盒设置
    /// </summary>
    /// <param name="_center"></param>
    /// <param name="_radius"></param>
    /// <param name="_height"></param>
    public void SetCollier(string _center, float _radius, float _height)
    {

        // Parses centre as "x/y/z", zeroes x, and moves Center to that point. Example with radius
        // 10 and height 40: Hero, Slug, team, target and Enemy boxes become (20, 40, 200),
        // DetectRayTouch (30, 60, 200) and DetectRayAttackLine (14, 28, 200); depth is always 200.
        if (bodyCollider == null)
        {
            return;
            }

        Vector3 v3CenterPoint = ParseStringToVector3(_center);

        v3CenterPoint.x = 0;
        Center.localPosition = v3CenterPoint;


        GameObject go = null;
        // The collider object's parent is passed to IsSameOwner, so the size changes only when
        // that parent resolves to this unit.
        go = bodyCollider.gameObject.transform.parent.gameObject;
        if (bodyCollider.gameObject.CompareTag("Hero") 
            ||bodyCollider.gameObject.CompareTag("Slug")
            || bodyCollider.gameObject.CompareTag("BlueTeam")
            || bodyCollider.gameObject.CompareTag("RedTeam"))
        {
            //被为Hero层中的盒形碰撞的物体记录行为造成的影响 兼容强制DR
            if (IsSameOwner(go))
            {
                //该碰撞盒与人物属于同一个物体
                bodyCollider.size = new Vector3(_radius * 2, _height, 200f);
                bodyCollider.center = v3CenterPoint;
            }
        }
        else if (bodyCollider.gameObject.layer == LayerMask.NameToLayer("DetectRayTarget"))
        {
            if (IsSameOwner(go))
            {
                //该碰撞盒与人物属于同一个物体
                bodyCollider.size = new Vector3(_radius * 2, _height, 200f);
                bodyCollider.center = v3CenterPoint;
            }
        }
        else if (bodyCollider.gameObject.layer == LayerMask.NameToLayer("DetectRayTouch"))
        {
            if (IsSameOwner(go))
            {
                //该碰撞盒与人物属于同一个物体
                bodyCollider.size = new Vector3(_radius * 2 * 1.5f, _height * 1.5f, 200f);
                bodyCollider.center = v3CenterPoint;
            }
        }
        else if (bodyCollider.gameObject.layer == LayerMask.NameToLayer("DetectRayAttackLine"))
        {
            if (IsSameOwner(go))
            {
                //该碰撞盒与人物属于同一个物体
                bodyCollider.size = new Vector3(_radius * 2 * 0.7f, _height * 0.7f, 200f);
                bodyCollider.center = v3CenterPoint;
            }
        }
        else if(bodyCollider.gameObject.CompareTag("Enemy"))
        {
            if (IsSameOwner(go))
            {
                //该碰撞盒与人物属于同一个物体
                bodyCollider.size = new Vector3(_radius * 2, _height, 200f);
                bodyCollider.center = v3CenterPoint;
            }
        }
        else
        {
            // Tags and layers not matched above are resized without the owner check.
            bodyCollider.size = new Vector3(_radius * 2, _height, 200f);
            bodyCollider.center = v3CenterPoint;
        }
    }

    /// <summary>
    /// Both strings use the "x/y/z" form read by ParseStringToVector3.
    /// </summary>
    public void SetTransportation(string position, float angle, string scale)
    {
        Vector3 v3Position = ParseStringToVector3(position);
        Vector3 v3Scale = ParseStringToVector3(scale);
        SetTransportation(v3Position, angle, v3Scale);
    }

    /// <summary>
    /// 显示终点的地面
    /// </summary>
    public void SetTransportation(Vector3 pos, float angle, Vector3 scale)
    {
        // Only the "Floor" child of Center is moved, scaled and shown; angle is not read here.
        Transform child = Center.Find("Floor");
        if (child != null)
        {
            child.gameObject.transform.localPosition = pos;
            child.gameObject.transform.localScale = scale;
            child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏终点的地面
    /// </summary>
    public void DisableTransportation()
    {
        // Hides Floor, Left and Right under Center; any child that is missing is skipped.
        Transform child = Center.Find("Floor");
        if (child != null)
            child.gameObject.SetActive(false);

        child = Center.Find("Left");
        if (child != null)
            child.gameObject.SetActive(false);

        child = Center.Find("Right");
        if (child != null)
            child.gameObject.SetActive(false);
    }

    /// <summary>
    /// 是否是统一物体的碰撞盒
    /// </summary>
    /// <param name="_gameObject"></param>
    /// <returns></returns>
    private bool IsSameOwner(GameObject _gameObject)
    {
        // True only when the MSUnitObject that MSUtil.FindComponentInChildren_Parent returns is
        // this very instance; a null result gives false.
        MSUnitObject msUnitObj = MSUtil.FindComponentInChildren_Parent<MSUnitObject>(_gameObject);
        if (this == msUnitObj)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Example: "1.5/2/0" gives (1.5, 2, 0). float.Parse follows the current culture, fewer than
    /// three parts throw IndexOutOfRangeException, and any extra parts are ignored.
    /// </summary>
    protected Vector3 ParseStringToVector3(string str)
    {
        if (str == null)
        {
            return Vector3.zero;
        }

        string[] strArray = str.Split('/');  //x/y/z   parse  Vector3
        Vector3 vec = new Vector3();
        vec.x = float.Parse(strArray[0]);
        vec.y = float.Parse(strArray[1]);
        vec.z = float.Parse(strArray[2]);

        return vec;
    }

    protected void ApplyUpdateUpComponentByAttackType()
    {
        
    }

    /// <summary>
    /// A new Left or Right replaces the old one; OR-ing keeps the other direction bits.
    /// </summary>
    public virtual void SetModelDirection(MSDirection dir)
    {
        // When HasValue reports dir against the combined Left|Right mask, both horizontal bits are
        // cleared before dir is OR-ed in. Each assignment to CurDirection notifies observers, so
        // one call can notify twice.
        if (MSDirectionExtensions.HasValue(dir, MSDirection.Left | MSDirection.Right))
            CurDirection = CurDirection & ~(MSDirection.Left | MSDirection.Right);
        CurDirection = CurDirection | dir;
        // If both Left and Right end up set, Left wins and the skeleton is flipped; with neither
        // set, FlipX keeps its value.
        if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Left))
        {
			if (MainModel != null && MainModel.skeleton != null) {
				MainModel.skeleton.FlipX = true;
			}
        }
        else if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Right))
        {
			if (MainModel != null && MainModel.skeleton != null) {
				MainModel.skeleton.FlipX = false;
			}
        }
    }

    /// <summary>
    /// behaviorAI must already be assigned; the tree object is moved under this unit.
    /// </summary>
    public virtual void InitAI()
    {
        aiTree = behaviorAI.GetComponent<BehaviorTree>();

        behaviorAI.transform.parent = transform;

        InitAI(aiTree);
    }

    private void InitAI(BehaviorTree aiTree)
    {
        // Enabling and then disabling with true leaves the tree set up but paused, with its
        // component off, until StartAI enables it; RestartWhenComplete makes it loop once running.
        aiTree.RestartWhenComplete = true;
        aiTree.PauseWhenDisabled = true;
        aiTree.EnableBehavior();
        aiTree.DisableBehavior(true);
        aiTree.enabled = false;
    }

    /// <summary>
    /// Does nothing without a tree or when already running. The first start starts the passive
    /// buffs; later starts show buff assistants again and recheck buffs that StopAI left in place.
    /// Setting IsRunning lets the frame updates run.
    /// </summary>
    public virtual void StartAI()
    {
        if (AITree == null)
        {
            return;
        }

        if (IsRunning)
        {
            return;
        }

		gameObject.SetActive (true);
		if (Motion != null) {
			Motion.OnEnable ();
		}

		AITree.EnableBehavior();

        if (isStartBuff)
        {
            StartAllPassiveSkillBuffs();
            isStartBuff = false;
        }
        else
        {
            CheckBuffStatus();
        }

        IsRunning = true;
    }

    private void CheckBuffStatus()
    {
        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            BuffList[i].SetAssistantsVisible(true);
            BuffList[i].CheckExistBuff();
        }
    }

    /// <summary>
    /// needPause is passed to DisableBehavior and remembered in isPaused. Buff effects are removed,
    /// but the buffs themselves stay.
    /// </summary>
    public void StopAI(bool needPause = false)
    {
        if (AITree == null)
        {
            return;
        }

        if (!IsRunning)
        {
            return;
        }

        AITree.DisableBehavior(needPause);
        AITree.enabled = false;

        RemoveAllBuffEffect();

        IsRunning = false;
        isPaused = needPause;
    }

    /// <summary>
    /// Runs before Init, so the collider is available to any later setup.
    /// </summary>
    void Awake()
    {   
        baseObject = gameObject;

        Transform child = baseObject.transform.FindChild("Collider");
        if (child != null)
        {
			bodyCollider = child.GetComponent<BoxCollider>();
        }
    }

    /// <summary>
    /// Arms the timer so that the first buff tick comes at least kInterval after Start.
    /// </summary>
    protected virtual void Start()
    {
        SetStartTime(kInterval, false);
    }

    public void OnPause(bool paused)
    {
        UnitShow.OnPause(paused);
    }

    /// <summary>
    /// Motion and UnitShow exist only after Init, so these checks also skip frames before setup.
    /// </summary>
    protected virtual void Update()
    {
        if (!IsRunning)
        {
            return;
        }

        if (Motion == null)
        {
            return;
        }

        if (UnitShow == null)
        {
            return;
        }

        UnitShow.OnUpdate();

        UpdateLowFrequently();
    }

    /// <summary>
    /// Physics-rate work: movement first, then skill timers in unitInfo.
    /// </summary>
    void FixedUpdate()
    {
        if (!IsRunning)
        {
            return;
        }

        if (Motion == null)
        {
            return;
        }

        Motion.OnFixedUpdate();

        UpdateSkills();
    }

    void LateUpdate()
    {
        if (!IsRunning)
        {
            return;
        }

        if (Motion == null)
        {
            return;
        }

        if (isDamageRotate)
        {
            UpdateBone();
        }
    }

    /// <summary>
    /// The timer is re-armed from the current time, so lateness is dropped: if the check passes at
    /// 0.13 s, the next tick is measured from 0.13 s, not from 0.1 s.
    /// </summary>
    private void UpdateLowFrequently()
    {
        if (!OnUpdateTime()) return;

        for (int i = BuffList.Count - 1; i >= 0; --i)
        {
            BuffList[i].OnTimer();
        }

        SetStartTime(kInterval, false);
    }

    private void UpdateSkills()
    {
        unitInfo.UpdateSkills();
    }

    public virtual string GetSkeletonAniUpperPath()
    {
        return string.Empty;
    }

    public virtual string GetSkeletonAniPath()
    {
        return string.Empty;
    }

    /// <summary>
    /// Sets the flag before broadcasting, so receivers already see IsInitializeAfterLoadData as
    /// true.
    /// </summary>
    public virtual void InitializeAfterLoadData()
    {
        m_isInitializeAfterLoadData = true;

        InitSpineRenderQueue();

        gameObject.BroadcastMessage(c_initializeAfterDataLoad, SendMessageOptions.DontRequireReceiver);
    }

    private void InitSpineRenderQueue()
    {
		MSUtil.SetRenderQueue (gameObject, 3000);
    }

    protected void PlayHitState(HitState _hitState)
    {

    }

    protected void SetHeadup()
    {
            
    }

    void UpdateBone()
    {

    }

    public virtual bool IsMainSkill()
    {
        return false;
    }

    public virtual bool IsMeleeSkill()
    {
        return false;
    }

    public virtual bool IsAssistSkill()
    {
        return false;
    }

    public MonoBehaviour Commander
    {
        get { return m_commander; }
        private set { m_commander = value; }
    }

    public void ClearCommander()
    {
        Commander = null;
    }

    /// <summary>
    /// Takes ownership without pausing the controller and without checking for an existing
    /// commander.
    /// </summary>
    public void LockController(MonoBehaviour _commander)
    {
        m_commander = _commander;
    }

    /// <summary>
    /// Only the current commander, or anyone while there is none, may pause. Example: with A
    /// holding the lock, B gets false and A succeeds; a null caller with no commander pauses and
    /// leaves the lock empty.
    /// </summary>
    public bool PauseController(MonoBehaviour _commander = null)
    {
        if (Commander != null && Commander != _commander)
        {
            return false;
        }

        Controller.PauseController();
        Commander = _commander;
        return true;
    }

    /// <summary>
    /// Same ownership test as PauseController; on success the lock is released before the
    /// controller resumes.
    /// </summary>
    public bool ResumeController(MonoBehaviour _commander = null)
    {
        if (Commander != null && Commander != _commander)
        {
            return false;
        }

        Commander = null;
        Controller.ResumeController();
        return true;
    }

    public virtual string GetColliderCenter()
    {
        return string.Empty;
    }

    public virtual float GetColliderRadius()
    {
        return 0f;
    }

    public virtual float GetColliderHeight()
    {
        return 0f;
    }

    /// <summary>
    /// After SetCollier this equals twice the radius, scaled by 1.5 or 0.7 on the ray-touch and
    /// attack-line layers.
    /// </summary>
    public virtual float GetColliderWidth()
    {
        if (bodyCollider != null)
        {
            return bodyCollider.size.x;
        }

        return 0;
    }

    public virtual int GetColliderDirection()
    {
        return 0;
    }

    public void SelectSkill(Skill skill)
    {
        ReadySkill = skill;
    }

    /// <summary>
    /// An unknown ID leaves the current ReadySkill unchanged.
    /// </summary>
    public void SelectSkill(int skillID)
    {
        Skill skill = GetSkill(skillID);

        if (skill == null)
            return;

        ReadySkill = skill;
    }

    public Skill GetMainSkill()
    {
        return GetUnitInfo().GetMainSkill();
    }

    public Skill GetMeleeSkill()
    {
        return GetUnitInfo().GetMeleeSkill();
    }

    public Skill GetAssistSkill()
    {
        return GetUnitInfo().GetAssistSkill();
    }

    /// <summary>
    /// Setting IsSkillChanged sends the ammo count to Lua and marks the animation dirty for
    /// IsAniDirty.
    /// </summary>
    public virtual void ChangeMainSkill(int skillID)
    {
        unitInfo.ChangeMainSkill(skillID);
        IsSkillChanged = true;
    }

    public virtual void ResetMainSkill()
    {
        // The current main skill's lasting effects are despawned before unitInfo switches back,
        // while that skill is still the one GetMainSkill returns.
        GetMainSkill().DespawnDurationEffect();
        unitInfo.ResetMainSkill();
        IsSkillChanged = true;
    }

    public virtual void ChangeAssistSkill(int skillID)
    {
        unitInfo.ChangeAssistSkill(skillID);
        IsSkillChanged = true;
    }

    public virtual void ResetAssistSkill()
    {
        GetAssistSkill().DespawnDurationEffect();
        unitInfo.ResetAssistSkill();
        IsSkillChanged = true;
    }

    /// <summary>
    /// Returns null for a null skeleton, an empty name, or a model whose skeleton is not built. A
    /// bone found on skel is returned at once; otherwise a warning is logged and AnimList is
    /// searched only when it holds more than one model.
    /// </summary>
    public Bone FindBone(string boneName, SkeletonAnimation skel, List<SkeletonAnimation> AnimList)
    {
        Bone bone = null;

        if (skel == null)
        {
            return bone;
        }

        if (!string.IsNullOrEmpty(boneName)) 
        {
            if(skel.skeleton == null)
            {
                return bone;
            }
            bone = skel.skeleton.FindBone(boneName);

            if (bone == null)
            {
                GLog.LogWarning("can not found bone ( name : {0} )", boneName);
            }
            else
            {
                return bone;
            }


            // The first model that has the bone wins: later models do not replace it, because the
            // found bone's name already equals boneName. A model with no skeleton ends the search
            // and returns what has been found so far.
            if (AnimList != null && AnimList.Count > 1 && bone == null)
            {
                for (int i = 0; i < AnimList.Count; i++)
                {
                    if (bone == null)
                    {
                        if(AnimList[i].skeleton == null)
                        {
                            return bone;
                        }
                        bone = AnimList[i].skeleton.FindBone(boneName);
                        if (bone != null)
                        {
                            skel = AnimList[i];
                        }
                    }
                    else
                    {
                        if(AnimList[i].skeleton == null)
                        {
                            return bone;
                        }
                        if (bone.Data.Name != boneName)
                        {
                            bone = AnimList[i].skeleton.FindBone(boneName);
                            if (bone != null)
                            {
                                skel = AnimList[i];
                            }
                        }
                    }
                }
            }        
        }

        return bone;
    }

    /// <summary>
    /// The models are searched in order; the first one whose skeleton has the bone gives it.
    /// </summary>
    public Bone FindBone(string boneName, List<SkeletonAnimation> AnimList)
    {
        Bone bone = null;

        if (!string.IsNullOrEmpty(boneName) && AnimList != null && AnimList.Count > 0)
        {
            for (int i = 0; i < AnimList.Count; i++)
            {
                // Models without a built skeleton are skipped; the loop still runs to the end but
                // keeps only the first match.
                if (bone == null && AnimList[i].skeleton != null)
                {
                   bone = AnimList[i].skeleton.FindBone(boneName);
                }
            }
        }

        return bone;
    }

    /// <summary>
    /// Unity sends this while a CharacterController moves; it is passed to Motion once Init has
    /// created it.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit _hit)
    {
        if (Motion == null)
        {
            return;
        }

        Motion.OnControllerColliderHit(_hit);
    }
 

    /// <summary>
    /// With isRandom the wait is drawn from Random.Range(randomWaitMin, randomWaitMax) and waitTime
    /// is ignored.
    /// </summary>
    public void SetStartTime(float waitTime, bool isRandom = false, float randomWaitMin = 0, float randomWaitMax = 0)
    {
        startTimestamp = Time.time;

        if (isRandom)
        {
            waitDuration = UnityEngine.Random.Range(randomWaitMin, randomWaitMax);
        }
        else
        {
            waitDuration = waitTime;
        }
    }

    /// <summary>
    /// Example: start 10 and wait 0.1, paused at 10.05 and resumed at 12, moves start to 11.95, so
    /// 0.05 s remain. A resume needs a matching earlier pause to give a sensible shift.
    /// </summary>
    public void TimePause(bool isPause)
    {
        if (isPause)
        {
            pauseTimestamp = Time.time;
        }
        else
        {
            startTimestamp += Time.time - pauseTimestamp;
        }
    }

    public bool OnUpdateTime()
    {   
        // The test is strict, so the wait must be fully passed.
        if (startTimestamp + waitDuration < Time.time)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first entry that is not dead, in list order, or null when there is none.
    /// </summary>
    private MSUnitObject GetTarget()
    {
        MSUnitObject tempTarget = null;

        for (int i = 0; i < targets.Count; i++)
        {
            if (!targets[i].IsDead)
            {
                tempTarget = targets[i];
                break;
            }
                
        }

        return tempTarget;
    }

    public virtual bool IsManual()
    {
        return false;
    }

    /// <summary>
    /// True when the unit's body (its centre and radius) reaches within radius of pos, measured
    /// in the x/y plane.
    /// </summary>
    public bool IsHit(Vector3 pos, int radius)
    {
        // Example: centre (3, 4), pos at the origin, radius 2 and a body radius of 3 give reach 5;
        // the squared distance of 25 is not over 25, so it is a hit. Comparing squares avoids a
        // square root.
        Vector3 offset = Center.position - pos;
        offset.z = 0;
        float reach = radius + GetRadius();
        return offset.sqrMagnitude <= reach * reach;
    }

    /// <summary>
    /// IsHit, and the unit's centre lies between minAngle and maxAngle (degrees counterclockwise
    /// from the right, 0 to 360) as seen from pos.
    /// </summary>
    public bool IsHitInSector(Vector3 pos, int radius, int minAngle, int maxAngle)
    {
        if (!IsHit(pos, radius))
        {
            return false;
        }

        Vector3 offset = Center.position - pos;
        // Atan2 gives -180 to 180, and the shift maps this to 0 to 360, so straight down (0, -1)
        // becomes 270. A range that wraps past 0, such as 300 to 60, matches nothing and needs two
        // calls.
        float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        if (angle < 0)
        {
            angle += 360;
        }

        return minAngle <= angle && angle <= maxAngle;
    }

    /// <summary>
    /// Valid means running, alive, battle not finished, and active itself; only the immediate
    /// parent's activeSelf is checked beyond that.
    /// </summary>
    public virtual bool IsValid()
    {
        bool isValid = IsRunning  && !IsDead && !Battle.Instance.IsFinished() && CachedGameObject.activeSelf;
        if (!isValid)
        {
            return isValid;
        }

        if (CachedTrans.parent != null)
        {
            isValid = CachedTrans.parent.gameObject.activeSelf;
        }

        return isValid;
    }

    /// <summary>
    /// Does nothing once the unit already has Battle's current sector. Otherwise it moves under the
    /// active sector object with that ID; if several match, the last one in the array wins.
    /// </summary>
    public virtual void UpdateCurSector()
    {
        if (sectorID == Battle.Instance.SectorID)
        {
            return;
        }

        Sector sector = null;
        for (int i = 0; i < CameraController._instance._sectorObjects.Length; i++ )
        {
            sector = CameraController._instance._sectorObjects[i];
            if (sector != null && sector.gameObject.activeSelf && sector.sector == Battle.Instance.SectorID)
            {
                transform.parent = sector.transform;
                sectorID = sector.sector;
            }
        }
    }

    /// <summary>
    /// Heroes look on the upper-body model first, other units on the main model, and both fall back
    /// to ModelList; it needs a non-null readySkill, which the ReadySkill setter ensures.
    /// </summary>
    protected virtual Bone BindWeaponBone()
    {
        if (this.UnitType == UnitType.Hero)
        {
            return FindBone(readySkill.Res.CastPointName, UpperModel, ModelList);
        }
        else
        {
            return FindBone(readySkill.Res.CastPointName, MainModel, ModelList);
        }
    }

    /// <summary>
    /// Flips every model at once, and Left takes precedence; with neither bit present, flips stay
    /// as they are.
    /// </summary>
    protected void UpdateModelDirection(MSDirection _direction)
    {
        if (MSDirectionExtensions.HasValue(_direction, MSDirection.Left))
        {
            for (int i = 0; i < ModelList.Count; i ++ )
            {
                if (ModelList[i].skeleton != null)
                {
                    ModelList[i].skeleton.FlipX = true;
                }
            }
        }
        else if (MSDirectionExtensions.HasValue(_direction, MSDirection.Right))
        {
            for (int i = 0; i < ModelList.Count; i ++ )
            {
                if (ModelList[i].skeleton != null)
                {
                    ModelList[i].skeleton.FlipX = false;
                }
            }
        }
    }

    /// <summary>
    /// True only for units tagged Enemy or Boss whose info is a MonsterInfo that is not an
    /// AssistantInfo and has HpNum above 0; HandleDamage sends a Lua event for these.
    /// </summary>
    public bool IsHardEnemy()
    {
        if(CompareTag("Enemy") || CompareTag("Boss"))
        {
            MonsterInfo monsterInfo = unitInfo as MonsterInfo;
            if(monsterInfo != null)
            {
                if(monsterInfo is AssistantInfo || monsterInfo.Res.HpNum <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fixed-object monsters never count. The result compares UnitShow.Side, cast to int, with
    /// side.
    /// </summary>
    public bool IsEnemyOutSideViewBySide(int side)
    {
		if(CompareTag("Enemy") || CompareTag("Boss"))
		{
			if(this.UnitType == UnitType.Monster)
			{ 
				MonsterInfo monsterInfo = unitInfo as MonsterInfo;
				if(monsterInfo != null && monsterInfo.MonsterType == MonsterType.FixedObject ) return false;
			}
			if(UnitShow == null ) return false;
			if ( (int)UnitShow.Side == side)
			{
				return true;
			}
		}
        return false;
    }

    public bool IsAniDirty()
    {
        if (IsDirChanged || IsSkillChanged)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clearing IsSkillChanged goes through its setter, so resetting also sends the ammo event to
    /// Lua.
    /// </summary>
    public void ResetAniDirty()
    {
        IsDirChanged = false;
        IsSkillChanged = false;
    }
    /// <summary>
    /// The die and fail sounds load only when a subclass supplies a skeleton path, since the base
    /// returns an empty one.
    /// </summary>
    protected virtual void Preload()
    {
        MSUtil.PreloadSound("e_jump_hero");
        string path = GetSkeletonAniPath();
        if (path != string.Empty)
        {
            SoundController._instance.Preload(path, "Die");
            SoundController._instance.Preload(path, "Fail");
        }
    }

    /// <summary>
    /// mainModelObj is set in Init together with MainModel; SetActive is called only when the state
    /// actually changes.
    /// </summary>
    public void SetSkeletonActive(bool isActive)
    {
        if (MainModel == null)
        {
            return;
        }

        if (isActive)
        {
            if (!mainModelObj.activeSelf)
            {
                mainModelObj.SetActive(true);
            }
        }
        else
        {
            if (mainModelObj.activeSelf)
            {
                mainModelObj.SetActive(false);
            }
        }
    }

    public void RemoveDirectionUpFromCurDirection()
    {
        if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Up))
        {
            // XOR after the HasValue check removes just the Up bit and leaves the horizontal bits.
            CurDirection = CurDirection ^ MSDirection.Up;
        }
    }

    /// <summary>
    /// Up is tested first, so a direction reported as Up gives "Top" even if a diagonal bit is also
    /// present.
    /// </summary>
    public string ConvertDirectionToString()
    {
        if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Up))
        {
            return "Top";
        }
        else if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.LeftUp) || MSDirectionExtensions.HasValue(CurDirection, MSDirection.RightUp))
        {
            return "FrontUp";
        }
        else
        {
            return "Front";
        }
    }
  
    /// <summary>
    /// With isMainSkillFirst, a melee or assist unit uses the main skill's animation type;
    /// otherwise the ready skill wins, and the main skill is the fallback.
    /// </summary>
    public string GetAniName(bool isMainSkillFirst = false)
    {
    
        if (isMainSkillFirst)
        {
            if (IsMeleeSkill() || IsAssistSkill()) // 无武器
            {
                return GetMainSkill().Res.AniType;
            }
        }

        if (ReadySkill != null)
        {
            return ReadySkill.Res.AniType;
        }

        return GetMainSkill().Res.AniType;
    }

    /// <summary>
    /// Moves SkillDirection to the bone's place, scaled by the skeleton's local scale, and returns
    /// its world position. This also moves the Weapon effect anchor.
    /// </summary>
    public Vector3 GetPosByBone(Bone bone)
    {
        SkeletonAnimation skeleton = (this.UnitType == UnitType.Hero ? UpperModel : MainModel);

        if (skeleton == null)
        {
            return Vector3.zero;
        }

        SkillDirection.transform.localPosition = MSUtil.GetLocalPosByBone(
                            bone, 
                            SkillDirection.transform.localPosition, 
                            skeleton.transform.localScale);
            
        return SkillDirection.transform.position;
    }

    /// <summary>
    /// Falls back to the centre when no weapon bone was bound.
    /// </summary>
    public Vector3 GetWeaponPoint()
    {
        if (WeaponBone != null)
        {
            return GetPosByBone(WeaponBone);
        }

        return Center.position;
    }

}
