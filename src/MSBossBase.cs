/*
 * Runs a Spine-animated boss through entrance, idle, attack selection, approach and death, driven
 * by a State value that Update dispatches on every frame once the boss has appeared. Start loads
 * stats from MSBossDataTable, keyed by the boss-mode slug index or by ObjectData.ID, and turns the
 * per-pattern chances into cumulative thresholds. GMessenger messages and the popup flow move the
 * boss from hidden to appearing to fighting. In combat, Update_Idle waits BasicDelayTime after the
 * last MoveStop, then summons children at HP thresholds or rolls a normal attack or a pattern.
 * When the target is out of reach, the boss enters Search, walks until RangeSearch passes, stops,
 * and calls the stored AttackSelectDelegate. Each frame Attacked compares Life with lastHp to
 * flash on hits and, at zero, runs the death sequence once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

/// <summary>
/// Lifecycle methods dereference EnemyData, ObjectData, skeletonAnim, locomotion, appearTran and
/// percentPatten without checks, so these inspector fields must be assigned on every boss prefab.
/// </summary>
public class MSBossBase : MonoBehaviour
{
    /// <summary>
    /// Animation played by DownwardAttack and looked up by NormalAttack; if the skeleton data has
    /// no animation of this name, the close attack is not started.
    /// </summary>
    protected string m_strCloseAttackName = "Attack_C";
    protected string m_strPattern1Name = string.Empty;
    protected string m_strPattern2Name = string.Empty;
    protected string m_strPattern3Name = string.Empty;
    protected string m_strPattern4Name = string.Empty;
    protected string m_strPattern5Name = string.Empty;
    /// <summary>
    /// Animation played by SpawnBossChild; OnAnimationComplete matches the literal "Attack_F", so
    /// renaming this without changing that case disables the completion path.
    /// </summary>
    protected string m_strChildSpawnName = "Attack_F";
    /// <summary>
    /// Counts summons done so far: 0 before any, 1 after the first, 2 after the second. Update_Idle
    /// increments it right after starting the animation, so when the Event_Attack_F event arrives
    /// for the first summon it already reads 1 and activates _1stSpawnChild.
    /// </summary>
    protected int m_nSpawnJuniorCount = 0;

    /// <summary>
    /// Deferred attack start, stored by NormalAttack, RandomPattern and Pattern1-5 when the target
    /// is out of reach, and invoked by RangeMove once the boss has stopped in range.
    /// </summary>
    protected delegate void AttackSelect();

    /// <summary>
    /// Values are -1, 0 and 1, so RangeMove can test the sign of m_Direction to tell walking right,
    /// walking left and stopped apart.
    /// </summary>
    public enum MoveDirection
    {
        Left = -1,
        None,
        Right,
    }

    /// <summary>
    /// Update dispatches only Attack1-5, Search, SearchReturn, Appear and Idle. In any other state
    /// (None, CloseAttack, RangeAttack, SpawnChild, Die and the rest) this class does nothing per
    /// frame, and the boss stays there until a coroutine, animation handler or subclass sets a new
    /// state.
    /// </summary>
    public enum State
    {
        None,

        Appear,
        Idle,

        Move,

        Search,
        SearchReturn,

        CloseAttack,
        RangeAttack,

        Attack,
        Attack1,

        Attack2,
        Attack2Return,

        Attack3,

        Attack4,

        Attack5,
        Attack5Return,

        SpawnChild,

        Die,
        TelePort,
    }

    /// <summary>
    /// Move plays these looping animations together with the step sound, but only when the skeleton
    /// actually contains them.
    /// </summary>
    protected string m_strMoveString_L = "Move";
    protected string m_strMoveString_R = "Move";
    /// <summary>
    /// PlaySound ignores null or empty names, so a subclass that leaves one of these empty plays
    /// nothing for that action.
    /// </summary>
    protected string m_strSummonSound = string.Empty;
    protected string m_strIdleSound = string.Empty;
    protected string m_Attack1Sound = string.Empty;
    protected string m_Attack2Sound = string.Empty;
    protected string m_Attack3Sound = string.Empty;
    protected string m_Attack4Sound = string.Empty;
    protected string m_Attack5Sound = string.Empty;
    protected string m_DieSound = string.Empty;
    /// <summary>
    /// Gate for Update: false until BossAppear runs, and cleared again in OnEnable so a re-enabled
    /// boss stays inert until it reappears.
    /// </summary>
    protected bool m_bBossAppear = false;

    // 몇 퍼센트 확률로 일반 공격을 수행하는지 값
    public int m_MustPatternNum = -1;                               // 패턴을 강제로 지정합니다.(임시)
    /// <summary>
    /// Update_Idle rolls an integer from 0 to 99; a value of 30 here sends 30 of the 100 possible
    /// rolls to NormalAttack and the rest to a close attack or RandomPattern.
    /// </summary>
    public int m_NormalAttackPercent;
    /// <summary>
    /// Cumulative upper bounds that Start fills from the table's pattern chances; the array needs
    /// at least four slots. Chances 20, 30, 10, 25 and 15 give 20, 50, 60, 85, 100, so a roll of 55
    /// selects pattern 3. RandomPattern never reads index 4, and every roll at or above index 3
    /// goes to pattern 5.
    /// </summary>
    public int[] percentPatten;

    // 패턴 사이의 딜레이시간
    public float BasicDelayTime;

    public SkeletonAnimation skeletonAnim;
    public Locomotion locomotion;
    public Transform m_center;

    /// <summary>
    /// appearSpeed is the walking speed for the entrance. appearTran is its end point, the return
    /// point for GoToAppearPosition and SetIdle, and the reset point when the boss falls below the
    /// map.
    /// </summary>
    public float appearSpeed;
    public Transform appearTran;

    /// <summary>
    /// Reach that RangeMove checks while the boss is in Search; it is stored together with the
    /// delegate that starts the chosen attack.
    /// </summary>
    protected float m_fSelectAttackRange;
    /// <summary>
    /// Delay handed to SetIdle when RangeMoveReturn finishes, so the chosen attack's delay decides
    /// the pause before the next decision.
    /// </summary>
    protected float m_fSelectAttackDelay;
    protected AttackSelect AttackSelectDelegate;
    /// <summary>
    /// Set when a Search walk begins and cleared by MoveStop. SetIdle reads it to choose between
    /// going idle and walking back to appearTran.
    /// </summary>
    protected bool m_bRangeSearching;
    /// <summary>
    /// Last destination given to Move. UpdateAppearMove and RangeMoveReturn compare its x with the
    /// boss's x to detect arrival.
    /// </summary>
    protected Vector3 m_vTargetPos;

    public Transform BackTran;
    /// <summary>
    /// Overwritten from the table in Start. Move also substitutes it for any requested speed below
    /// 1.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Copied into MSEnemyData.Cost in Start, truncated toward zero, so 12.7 becomes 12.
    /// </summary>
    public float m_Cost;
    /// <summary>
    /// Once true, Attacked does nothing and Update skips the state dispatch, so the death sequence
    /// runs only once.
    /// </summary>
    protected bool isDie = false;

    protected Transform m_transHero = null;
    protected Transform m_transSlug = null;
    /// <summary>
    /// Life value at the last check. Attacked flashes whenever Life falls below it, and Update_Idle
    /// compares it with _firstHp to decide on summons.
    /// </summary>
    protected int lastHp = 0;
    protected MSBossInfo info;

    /// <summary>
    /// Index of the last entry in the camera's sector list, set in BossAppear; that sector's player
    /// markers give the boss's x bounds.
    /// </summary>
    protected int m_SectorIndex = -1;

    public MSGameObject ObjectData;
    public MSEnemyData EnemyData;

    /// <summary>
    /// Optional; Attacked activates it when the boss dies.
    /// </summary>
    public GameObject DieEffect;

    /// <summary>
    /// Maximum life from the table; it is the base for the damage label (_firstHp - Life) and for
    /// the half and quarter summon thresholds.
    /// </summary>
    protected int _firstHp;
    public State _state = State.None;
    /// <summary>
    /// Forwards to the public _state field, so other code can read or set the current state
    /// directly.
    /// </summary>
    protected State state
    {
        get
        {
            return _state;
        }
        set
        {
            _state = value;
        }
    }

    protected State reserveState;

    protected Vector3 _attackMovePosition;

    protected float currentTime;
    protected bool _closeRange;
    protected bool _Attack4Range;
    /// <summary>
    /// Direction of the current walk. MoveStop resets it to None, and RangeMove treats None as
    /// arrived and fires the stored attack.
    /// </summary>
    protected MoveDirection m_Direction;

    // 공격에 대한 정보들입니다.
    public int Attack1_Radius;
    /// <summary>
    /// Filled from the table in Start. Each _Radius is the horizontal reach RangeSearch checks, and
    /// each _Speed, a bullet speed in the table, is also the walking speed used while the boss
    /// closes in for that pattern.
    /// </summary>
    public int Attack1_Damage;
    public int Attack1_Speed;
    public int Attack1_Push_Distance;
    /// <summary>
    /// Pattern delay: when the boss returns after this pattern, it is passed to SetIdle and becomes
    /// BasicDelayTime for the next Update_Idle wait.
    /// </summary>
    public float Attack1DelayTime;

    public int Attack2_Radius;
    public int Attack2_Damage;
    public int Attack2_Speed;
    public int Attack2_Push_Distance;
    public float Attack2DelayTime;

    public int Attack3_Radius;
    public int Attack3_Damage;
    public int Attack3_Speed;
    public int Attack3_Push_Distance;
    public float Attack3DelayTime;

    public int Attack4_Radius;
    public int Attack4_Damage;
    public int Attack4_Speed;
    public int Attack4_Push_Distance;
    public float Attack4DelayTime;

    public int Attack5_Radius;
    public int Attack5_Damage;
    public int Attack5_Speed;
    public int Attack5_Push_Distance;
    public float Attack5DelayTime;

    /// <summary>
    /// Measured from CloseWeapon's position, not from the boss's position, by CloseAttackSearch and
    /// both CanCloseAttack overloads.
    /// </summary>
    public int CloseAttack_Radius;
    public int CloseDamage;
    public float CloseAttackDelayTime;
    public int CloseAttack_Push_Distance;
    /// <summary>
    /// Update deactivates this effect's object once its particle system reports stopped.
    /// </summary>
    public ParticleSystem m_CloseAttackEffect;
    public int RangeAttack_Radius;
    public int RangeAttack_Damage;
    public float RangeAttackDelayTime;

    // 소환 설정
    public SpawnType[] _1stSpawnChild;
    /// <summary>
    /// _1stSpawnChild is activated at the first summon, _2ndSpawnChild at the second, and
    /// _startSpawnChild once when the boss appears. All three are positioned for the current sector
    /// and then hidden beforehand.
    /// </summary>
    public SpawnType[] _2ndSpawnChild;
    public SpawnType[] _startSpawnChild;

    public GameObject[] m_Spawners;

    // Weapons
    public MSWeapon CloseWeapon;

    /// <summary>
    /// Found by tag. KnockBack and showDanage use them; the slug is looked up again every frame in
    /// Update because the active slug can change.
    /// </summary>
    protected GameObject m_HeroGameObject = null;
    protected GameObject m_SlugGameObject = null;
    /// <summary>
    /// Cleared by OnFinishStun for the matching tag.
    /// </summary>
    protected bool m_HeroStun;
    protected bool m_SlugStun;
    protected bool m_HeroKnockBack;
    protected bool m_SlugKnockBack;

    /// <summary>
    /// X bounds of the boss area, taken in BossAppear from the last sector's playerL and playerR
    /// markers. While fighting, Update sends the boss back toward appearTran whenever it leaves
    /// them.
    /// </summary>
    protected float m_BossAreaMinX;
    protected float m_BossAreaMaxX;

    protected GameObject m_MSHudText;
    /// <summary>
    /// Start stores the HUD text's local position and a copy with x negated; a local position of
    /// (30, 80, 0) gives (-30, 80, 0).
    /// </summary>
    protected Vector3 m_HudTextLocalPos;
    protected Vector3 m_InverseHudTextLocalPos;
    /// <summary>
    /// Makes BossEffectShow one-shot per instance; OnEnable does not reset it.
    /// </summary>
    protected bool hasShow = false;

    /// <summary>
    /// Hides the boss from search and targeting until Start clears both flags, swaps in the
    /// skeleton data asset chosen by UIBossMode, initializes the skeleton if needed, and attaches
    /// the Spine event handlers.
    /// </summary>
    protected virtual void Awake()
    {
        EnemyData.Info.IgnoreTarget = true;
        EnemyData.Info.IgnoreSearch = true;

        if (skeletonAnim)
        {
            skeletonAnim.skeletonDataAsset = UIBossMode.BossSkeletonDataAsset();
            if (skeletonAnim.Initialized == false)
            {
                skeletonAnim.Initialize();
            }
        }

        // Subscribed once in Awake and not removed in OnDisable, so the handlers stay attached
        // across enable cycles until OnDestroy clears the skeleton.
        skeletonAnim.state.Event += OnAnimationEvent;
        skeletonAnim.state.Complete += OnAnimationComplete;
    }

    /// <summary>
    /// Registers the GMessenger listeners that OnDisable removes, and resets the per-fight flags.
    /// Taking lastHp from the current Life keeps damage taken earlier from counting as a new hit.
    /// </summary>
    public virtual void OnEnable()
    {
        GMessenger.AddListener("BossShow", ShowBoss);
        GMessenger.AddListener("SlugChangeCount", SetSlugChange);
        GMessenger<EObjectTags>.AddListener("OnFinishStun", OnFinishStun);
        GMessenger.AddListener("NextSectorEnable", NextSectorEnable);
        GMessenger.AddListener("BossStart", BossStart);

        _closeRange = false;
        m_bRangeSearching = false;
        m_fSelectAttackRange = 0f;
        state = State.None;

        lastHp = EnemyData.Info.Life;
        isDie = false;
        m_bBossAppear = false;
    }
    /// <summary>
    /// Removes exactly the listeners added in OnEnable, sets the render queue back from the 3000
    /// used during the fight to 3500, and leaves boss mode.
    /// </summary>
    public virtual void OnDisable()
    {
        GMessenger.RemoveListener("BossShow", ShowBoss);
        GMessenger.RemoveListener("SlugChangeCount", SetSlugChange);
        GMessenger<EObjectTags>.RemoveListener("OnFinishStun", OnFinishStun);
        GMessenger.RemoveListener("NextSectorEnable", NextSectorEnable);
        GMessenger.RemoveListener("BossStart", BossStart);

        MSUtil.SetRenderQueue(this.gameObject, 3500);
        UIBossMode.IsBossMode = false;
    }

    /// <summary>
    /// Listener for the BossShow message; BossEffectShow itself keeps the show to a single run.
    /// </summary>
    private void ShowBoss()
    {
        BossEffectShow();
    }

    private static Dictionary<string, int> dCachedPatternPerTable = new Dictionary<string, int>();
    private static Dictionary<string, int> dCachedAutoPrintTable = new Dictionary<string, int>();

    /// <summary>
    /// Loads the boss's stats and attack values from MSBossDataTable, configures the close weapon
    /// and the HUD text, and hides all summon spawners. The boss stays immune until BossAppear or
    /// BossStart clears the flag.
    /// </summary>
    public virtual void Start()
    {
        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");
        // Resets the ignore manager before registering this boss, so only this boss's floor
        // collisions are ignored.
        IgnoreGameObjectManger.Instance.Reset();
        IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(GetComponent<MSGameObject>());

        ObjectData.GameObjectData.Immune = true;

        MSBossInfo info;

        // In boss mode the table row is keyed by the mode's slug index, and ObjectData.ID is
        // overwritten to match.
        if (UIBossMode.IsBossMode)
        {
            info = MSBossDataTable.Get(UIBossMode.BossMode.SlugIndex);
            ObjectData.ID = UIBossMode.BossMode.SlugIndex;

            // Life is copied from the table only on the first boss-mode entry, and the flag is
            // then cleared. Later entries keep the Life already on EnemyData, so damage carries
            // over, while _firstHp is still refreshed from MaxLife below.
            if (UIBossMode.FirstBossMode)
            {
                UIBossMode.FirstBossMode = false;
                EnemyData.Info.Life = info.Life;
                EnemyData.Info.MaxLife = info.MaxLife;
                _firstHp = info.MaxLife;
                lastHp = _firstHp;
            }

            _firstHp = info.MaxLife;
            EnemyData.Info.Id = info.Index;

            // Every object tagged "Spanwer" with a SpawnType component is set to sector 1.
            GameObject[] SpawnObjectList = GameObject.FindGameObjectsWithTag("Spanwer");
            for (int i = 0; i < SpawnObjectList.Length; ++i)
            {
                GameObject obj = SpawnObjectList[i];
                SpawnType type = obj.GetComponent<SpawnType>();
                if (type != null)
                    type.sector = 1;
            }
            BossModeManager._instance.BossName.text = info.Name;

        }
        else
        {
            string index = InstanceManager.GetInstance.GetStageIndex();

            // In a normal stage the row is keyed by ObjectData.ID, and life, name, icon and HP
            // count come straight from it.
            info = MSBossDataTable.Get(ObjectData.ID);
            _firstHp = info.MaxLife;
            EnemyData.Info.Id = ObjectData.ID;
            EnemyData.Info.Life = info.Life;
            EnemyData.Info.MaxLife = info.MaxLife;
            EnemyData.Info.IgnoreSearch = info.IgnoreSearch;
            EnemyData.Info.IgnoreTarget = info.IgnoreTarget;

            lastHp = EnemyData.Info.Life;
            EnemyData.Info.Name1 = info.Name;
            EnemyData.Info.Icon = info.Icon;
            EnemyData.Info.HpNum = info.HpNum;

            // The skeleton keeps the "Ignore" tag until BossStart retags it "EnemyBody".
            skeletonAnim.transform.tag = "Ignore";
        }

        EnemyData.Info.BossType = info.BossType;

        // Both modes end with search and targeting enabled, whatever the table row held.
        EnemyData.Info.IgnoreSearch = false;
        EnemyData.Info.IgnoreTarget = false;

        moveSpeed = info.MoveSpeed;
        // Running sums of the pattern chances; for example 20, 30, 10 and 25 give thresholds 20,
        // 50, 60 and 85.
        percentPatten[0] = info.Pattern1_Chance;
        percentPatten[1] = percentPatten[0] + info.Pattern2_Chance;
        percentPatten[2] = percentPatten[1] + info.Pattern3_Chance;
        percentPatten[3] = percentPatten[2] + info.Pattern4_Chance;

        // The fifth threshold is written only when the array has a fifth slot.
        if (percentPatten.Length > 4)
            percentPatten[4] = percentPatten[3] + info.Pattern5_Chance;

        m_Cost = info.Cost;

        GetComponent<MSEnemyData>().Cost = (int)m_Cost;

        Attack1_Radius = info.Pattern1_Radius;
        Attack2_Radius = info.Pattern2_Radius;
        Attack3_Radius = info.Pattern3_Radius;
        Attack4_Radius = info.Pattern4_Radius;
        Attack5_Radius = info.Pattern5_Radius;

        CloseAttack_Radius = info.CloseAttack_Radius;
        RangeAttack_Radius = info.RangeAttack_Radius;

        Attack1_Damage = info.Pattern1_Power;
        Attack2_Damage = info.Pattern2_Power;
        Attack3_Damage = info.Pattern3_Power;
        Attack4_Damage = info.Pattern4_Power;
        Attack5_Damage = info.Pattern5_Power;

        CloseDamage = info.CloseAttack_Power;
        RangeAttack_Damage = info.RangeAttack_Power;

        Attack1_Push_Distance = info.Pattern1_Push_Distance;
        Attack2_Push_Distance = info.Pattern2_Push_Distance;
        Attack3_Push_Distance = info.Pattern3_Push_Distance;
        Attack4_Push_Distance = info.Pattern4_Push_Distance;
        Attack5_Push_Distance = info.Pattern5_Push_Distance;

        CloseAttack_Push_Distance = info.CloseAttack_Push_Distance;

        Attack1_Speed = info.Pattern1_BulletSpeed;
        Attack2_Speed = info.Pattern2_BulletSpeed;
        Attack3_Speed = info.Pattern3_BulletSpeed;
        Attack4_Speed = info.Pattern4_BulletSpeed;
        Attack5_Speed = info.Pattern5_BulletSpeed;

        Attack1DelayTime = info.Pattern1_DelayTime;
        Attack2DelayTime = info.Pattern2_DelayTime;
        Attack3DelayTime = info.Pattern3_DelayTime;
        Attack4DelayTime = info.Pattern4_DelayTime;
        Attack5DelayTime = info.Pattern5_DelayTime;

        CloseAttackDelayTime = info.CloseAttack_DelayTime;
        RangeAttackDelayTime = info.RangeAttack_DelayTime;

        m_nSpawnJuniorCount = 0;
        _closeRange = false;

        // The close weapon is activated, given the boss's close damage, and its Property is
        // reloaded from the weapon table by its current WeaponIndex.
        if (CloseWeapon != null)
        {
            CloseWeapon.gameObject.SetActive(true);
            CloseWeapon.OwnerDamage = CloseDamage;
            CloseWeapon.Property = MSEnemyWeaponInfoTable.Get(CloseWeapon.Property.WeaponIndex);
        }

        // Starts at one second; each SetIdle call overwrites it with the delay it was given.
        BasicDelayTime = 1f;

        // Looked up through the HUD child and then MSHUDText.
        m_MSHudText = this.transform.FindChild("HUD").FindChild("MSHUDText").gameObject;
        if (m_MSHudText != null)
        {
            m_HudTextLocalPos = m_MSHudText.transform.localPosition;
            m_InverseHudTextLocalPos = new Vector3(-m_HudTextLocalPos.x, m_HudTextLocalPos.y, m_HudTextLocalPos.z);
        }

        // 소환기 세팅
        SummonSetting();
        StartChildSetting();

        MSUtil.SetRenderQueue(this.gameObject, 3000);

        IgnoreSectorBlock isb = this.transform.FindChild("Components").gameObject.AddComponent<IgnoreSectorBlock>();
        isb.IgnoreSectorBlockCollisions();
    }

    /// <summary>
    /// Reads the sector count from the Lua stage manager (first return value, converted to int),
    /// sets up each start child for that sector and hides it until addStartChildren shows it.
    /// </summary>
    private void StartChildSetting()
    {
        int sector = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);

        if (_startSpawnChild != null && _startSpawnChild.Length > 0)
        {
            for (int i = 0; i < _startSpawnChild.Length; ++i)
            {
                SpawnType spawn = _startSpawnChild[i].GetComponent<SpawnType>();
                spawn.sector = sector;
                spawn.BossModeSpawnEnemySetting(spawn.sector);
                _startSpawnChild[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hook called from LateUpdate; empty here, for subclasses that move spawn points, for example
    /// with UpdateTransformByBone.
    /// </summary>
    public virtual void UpdateSpawnChildPos()
    { }

    /// <summary>
    /// Retags the skeleton "EnemyBody" and clears immunity; it is reached through the BossStart
    /// message and through SetBossStart.
    /// </summary>
    void BossStart()
    {
        skeletonAnim.transform.tag = "EnemyBody";
        ObjectData.GameObjectData.Immune = false;
    }
    /// <summary>
    /// On the NextSectorEnable message, places the summon spawners again for the new sector count.
    /// </summary>
    protected virtual void NextSectorEnable()
    {
        SummonSetting();
    }

    /// <summary>
    /// Same setup as StartChildSetting for both summon arrays; a null or empty array is skipped.
    /// </summary>
    public void SummonSetting()
    {
        int sector = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);

        if (_1stSpawnChild != null && _1stSpawnChild.Length > 0)
        {
            // 소환물의 위치 조정
            for (int i = 0; i < _1stSpawnChild.Length; ++i)
            {
                SpawnType spawn = _1stSpawnChild[i].GetComponent<SpawnType>();
                spawn.sector = sector;
                spawn.BossModeSpawnEnemySetting(spawn.sector);
                _1stSpawnChild[i].gameObject.SetActive(false);
            }
        }
        if (_2ndSpawnChild != null && _2ndSpawnChild.Length > 0)
        {
            // 소환물의 위치 조정
            for (int i = 0; i < _2ndSpawnChild.Length; ++i)
            {
                SpawnType spawn = _2ndSpawnChild[i].GetComponent<SpawnType>();
                spawn.sector = sector;
                spawn.BossModeSpawnEnemySetting(spawn.sector);
                _2ndSpawnChild[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Base version goes straight to BossAppear; ShowUI calls this after the one-second delay.
    /// </summary>
    public virtual void BossPreAppear()
    {
        BossAppear();
    }

    /// <summary>
    /// 보스 등장
    /// </summary>
    public virtual void BossAppear()
    {
        // Setting this flag enables Update; the Appear state then walks the boss left at
        // appearSpeed until it passes appearTran.
        m_bBossAppear = true;

        ObjectData.GameObjectData.Immune = false;
        state = State.Appear;
        Move(MoveDirection.Left, appearSpeed, appearTran.position);

        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        // With the special attack in boss mode, the hero's damage and each listed slug's damage
        // are tripled (100 becomes 300) every time this method runs.
        if (UIBossMode.IsBossMode && UIBossMode.IsSpecialAttack)
        {
            if (m_HeroGameObject != null)
            {
                MSGameObjectData HeroData = m_HeroGameObject.GetComponent<MSGameObjectData>();
                if (HeroData != null)
                {
                    HeroData.Damage = HeroData.Damage * 3;
                }
            }

            System.Collections.Generic.List<MSGameObject> pList = CharacterManager.Instance.SlugList;
            for (int i = 0; i < pList.Count; ++i)
            {
                MSGameObject pObj = pList[i];
                if (pObj != null)
                {
                    MSGameObjectData SlugData = pObj.GameObjectData;
                    MSSlugData SD = SlugData as MSSlugData;
                    if (SD != null)
                    {
                        SD.Damage = SD.Damage * 3;
                    }
                }
            }
        }

        // Only the last sector in the camera's list is used; if it has no Sector component, the
        // bounds are left unchanged.
        Sector[] list = CameraController._instance._sectorObjects;
        if (list.Length > 0)
        {
            m_SectorIndex = list.Length - 1;
            if (list[m_SectorIndex] != null)
            {
                Sector sector = list[m_SectorIndex].GetComponent<Sector>();
                if (sector != null)
                {
                    m_BossAreaMinX = sector.playerL.transform.position.x;
                    m_BossAreaMaxX = sector.playerR.transform.position.x;
                }
            }
        }

        // Releases the start children once.
        addStartChildren();
    }

    /// <summary>
    /// One-shot flag for addStartChildren; OnEnable does not reset it.
    /// </summary>
    bool add_spawn = true;
    protected virtual void addStartChildren()
    {
        if (add_spawn == true)
        {
            add_spawn = false;
            for (int i = 0; i < _startSpawnChild.Length;i++)
            {
                // Each child is activated and then sent a message named after its SpawnType.Type
                // value.
                _startSpawnChild[i].gameObject.SetActive(true);
                _startSpawnChild[i].gameObject.SendMessage(_startSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
            }
        }
    }

    /// <summary>
    /// Boss show event
    /// </summary>
    public virtual void BossEffectShow()
    {
        // Later calls return immediately.
        if (hasShow == true)
            return;

        hasShow = true;

        // A normal stage goes through the warning popup and a delayed pre-appear; boss mode pauses
        // the hero and appears at once.
        if (UIBossMode.IsBossMode == false)
        {
            if (CameraController._instance)
                SetBossPreAppear();
        }
        else
        {
            CameraController._instance.HeroPasuse();
            BossAppear();
        }
    }

    /// <summary>
    /// Shows one popup and hides another, pauses the hero, stops the stage music, plays the warning
    /// sound, and hands over to ShowUI one second later. SetBossStart swaps the same two popups
    /// back.
    /// </summary>
    void SetBossPreAppear()
    {
        LuaScriptMgr.Instance.CallLuaFunction("UIPopupManager.ShowPopup", 88);
        CameraController._instance.HeroPasuse();
        LuaScriptMgr.Instance.CallLuaFunction("UIPopupManager.HidePopup", 184);
        SoundController._instance.BgmOff();
        MasterAudio.StopAllOfSound("boss_bgm");
        MasterAudio.PlaySound("e_big_warning");
        // Invoke calls the method by its string name, so renaming ShowUI breaks this call.
        Invoke("ShowUI", 1f);
    }

    void ShowUI()
    {
        BossPreAppear();
    }

    /// <summary>
    /// Boss-mode counterpart of SetBossStart. It only resumes the hero, because in that mode
    /// BossAppear already cleared immunity and Start did not retag the skeleton.
    /// </summary>
    public void StartBossModeBattle()
    {
        CameraController._instance.HeroStart();
    }

    /// <summary>
    /// Called when the entrance ends in a normal stage: resumes the hero, ends immunity, broadcasts
    /// BossStart to Lua, starts the battle music, and swaps back the popups that SetBossPreAppear
    /// changed.
    /// </summary>
    public void SetBossStart()
    {
        CameraController._instance.HeroStart();

        BossStart();
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "BossStart");
        SoundController._instance.BossBattleBGM();
        LuaScriptMgr.Instance.CallLuaFunction("UIPopupManager.ShowPopup", 184);
        LuaScriptMgr.Instance.CallLuaFunction("UIPopupManager.HidePopup", 88);
    }

    protected virtual void Update()
    {

        if (!m_bBossAppear)
            return;

        if (BossModeManager._instance)
        {
            // The label shows damage dealt so far; MaxLife 10000 and Life 7500 show 2500.
            BossModeManager._instance.SetAttackDamegeLabel(_firstHp - EnemyData.Info.Life);
        }

        // The hero is looked up only while the reference is missing, but the slug is looked up
        // every frame because it can change.
        if (m_HeroGameObject == null)
        {
            m_HeroGameObject = GameObject.FindWithTag("Hero");
        }

        m_SlugGameObject = GameObject.FindWithTag("Slug");

        // 맵 아래로 떨어진 경우 등장 위치로 되돌린다
        if (transform.position.y < -5000f)
        {
            // Idle resumes attack selection once BasicDelayTime has passed since the last
            // MoveStop.
            state = State.Idle;
            transform.position = appearTran.position;
        }

        // Recomputed every frame, so anything set through CloseRangeEnter or CloseRangeExit lasts
        // only until the next Update.
        if (CanCloseAttack())
        {
            _closeRange = true;
        }
        else
        {
            _closeRange = false;
        }

        if (state != State.Appear && state != State.SearchReturn && !isDie)
        {
            // Leaving the sector bounds sends the boss back toward the appear position. This check
            // is skipped during the entrance, because the boss starts outside the area, on the way
            // back, and once the boss is dead.
            if ((transform.position.x < m_BossAreaMinX) || (transform.position.x > m_BossAreaMaxX))
            {
                state = State.SearchReturn;
                GoToAppearPosition();
            }
        }

        // Runs before the dispatch, so a death detected here skips this frame's state handler.
        Attacked();

        if (isDie == false)
        {
            switch (state)
            {
                case State.Attack1:
                    {
                        Update_Pattern_1();
                    }
                    break;

                case State.Attack2:
                    {
                        Update_Pattern_2();
                    }
                    break;

                case State.Attack3:
                    {
                        Update_Pattern_3();
                    }
                    break;

                case State.Attack4:
                    {
                        Update_Pattern_4();
                    }
                    break;

                case State.Attack5:
                    {
                        Update_Pattern_5();
                    }
                    break;

                case State.Search:
                    {
                        RangeMove(m_fSelectAttackRange);
                    }
                    break;

                case State.SearchReturn:
                    {
                        RangeMoveReturn();
                    }
                    break;

                case State.Appear:
                    {
                        UpdateAppearMove();
                    }
                    break;

                case State.Idle:
                    {
                        Update_Idle();
                    }
                    break;

            }
        }

        // Hides the close-attack effect after its particles finish.
        if (m_CloseAttackEffect != null && m_CloseAttackEffect.isStopped == true)
            m_CloseAttackEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs after all Update calls of the frame and gives subclasses one place to reposition spawn
    /// points.
    /// </summary>
    protected virtual void LateUpdate()
    {
        UpdateSpawnChildPos();
    }

    /// <summary>
    /// Copies the bone's WorldX and WorldY into the transform's local position and keeps its z; a
    /// bone at (120, 40) with local z 5 gives (120, 40, 5).
    /// </summary>
    protected void UpdateTransformByBone(Transform param, Bone bone)
    {
        Vector3 cal_pos = param.localPosition;
        cal_pos.x = bone.WorldX;
        cal_pos.y = bone.WorldY;
        param.localPosition = cal_pos;
    }

    /// <summary>
    /// Spawns the batch that matches m_nSpawnJuniorCount, which Update_Idle has already incremented
    /// (1 gives the first batch, 2 the second). It then plays the summon sound and starts the walk
    /// back, which also moves the state out of SpawnChild.
    /// </summary>
    protected virtual void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        switch (e.Event.Data.Name)
        {
            case "Event_Attack_F":
                {
                    if (m_nSpawnJuniorCount == 1)
                    {
                        for (int i = 0; i < _1stSpawnChild.Length; ++i)
                        {
                            _1stSpawnChild[i].gameObject.SetActive(true);
                            _1stSpawnChild[i].gameObject.SendMessage(_1stSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
                        }
                    }
                    else if (m_nSpawnJuniorCount == 2)
                    {
                        for (int i = 0; i < _2ndSpawnChild.Length; ++i)
                        {
                            _2ndSpawnChild[i].gameObject.SetActive(true);
                            _2ndSpawnChild[i].gameObject.SendMessage(_2ndSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
                        }
                    }

                    PlaySound(m_strSummonSound);

                    GoToAppearPosition();
                }
                break;
        }
    }

    public virtual void OnAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        // This matches on the sender's string form. The same spawn is also triggered by the
        // Event_Attack_F event, so this path runs only if that event has not already done so.
        switch (sender.ToString())
        {
            case "Attack_F":
                {
                    if (state != State.SpawnChild)
                        break;

                    if (m_nSpawnJuniorCount == 1)
                    {
                        for (int i = 0; i < _1stSpawnChild.Length; ++i)
                        {
                            _1stSpawnChild[i].gameObject.SetActive(true);
                            _1stSpawnChild[i].gameObject.SendMessage(_1stSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
                        }
                    }
                    else if (m_nSpawnJuniorCount == 2)
                    {
                        for (int i = 0; i < _2ndSpawnChild.Length; ++i)
                        {
                            _2ndSpawnChild[i].gameObject.SetActive(true);
                            _2ndSpawnChild[i].gameObject.SendMessage(_2ndSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
                        }
                    }

                    GoToAppearPosition();
                }
                break;
        }
    }

    /// <summary>
    /// Returns true only when the target is within CloseWeapon's reach and the skeleton has the
    /// close-attack animation; the animation is then played once on track 0.
    /// </summary>
    protected virtual bool DownwardAttack() 
    {
        if (CloseAttack() == false)
        {
            return false;
        }

        var animation = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strCloseAttackName);
        if (animation == null)
        {
            return false;
        }

        state = State.CloseAttack;
        SetAnimation(0, m_strCloseAttackName, false);

        return true;
    }

    /// <summary>
    /// Compares Life with lastHp each frame. If Life goes from 100 straight to 0, the first frame
    /// only flashes and sets lastHp to 0, and the next frame, with Life equal to lastHp, takes the
    /// death branch.
    /// </summary>
    protected virtual void Attacked()
    {
        if (isDie == false)
        {
            if (EnemyData.Info.Life < lastHp)
            {
                lastHp = EnemyData.Info.Life;
                BeginState();
            }
            // 이전에는 lastHp price가 없었따. EnemyData.Info.Life가 0에 도달해도 실행되지 않았느데 lastHp price 체크를 하면서 패턴이 진행되어 해당 보스는 무적에 빠지게 됨
            else if (EnemyData.Info.Life <= 0)
            {
                if (DieEffect != null)
                {
                    DieEffect.SetActive(true);
                }

                state = State.Die;
                isDie = true;
                StopAllCoroutines();
                StopAllEffects();
                // Slows the skeleton to 0.3 speed so the death animation plays at reduced speed.
                skeletonAnim.timeScale = 0.3f;
                SetAnimation(0, "Die", false);
                MasterAudio.StopAllOfSound("boss_step");
                PlaySound(m_DieSound);
                locomotion.moveSpeed = 0f;

                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.15f, 0.05f);

                // Outside boss mode the mission clear is broadcast when there is no clear-type
                // manager or it is initialized; in boss mode the manager's BossClear is called.
                // Both need a MissionManager.
                if (MissionManager._instance)
                {
                    if (BossModeManager._instance == null)
                    {
                        if ((MissionClearTypeManager.instance == null) || MissionClearTypeManager.instance.IsInitialized())
                        {
                            GMessenger.Broadcast("MissionClear");
                            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "MissionClear");
                        }
                    }
                    else
                    {
                        BossModeManager._instance.BossClear();
                    }
                }

                // On death every Enemy-tagged object is forced to die, every slug and the hero are
                // forced to stand, and all of their controllers are disabled.
                GameObject[] EnemyList = GameObject.FindGameObjectsWithTag("Enemy");
                for (int i = 0; i < EnemyList.Length; ++i)
                {
                    GameObject EnemyObj = EnemyList[i];
                    if (EnemyObj == null)
                        continue;

                    MSGameObject msObject = EnemyObj.GetComponent<MSGameObject>();
                    if (msObject == null)
                        continue;

                    msObject.DoForceAction(StateType.Die);
                    MSUtil.DisableController(msObject);
                }

                GameObject[] SlugList = GameObject.FindGameObjectsWithTag("Slug");
                for (int i = 0; i < SlugList.Length; ++i)
                {
                    GameObject SlugObj = SlugList[i];
                    if (SlugObj == null)
                        continue;

                    MSGameObject msObject = SlugObj.GetComponent<MSGameObject>();
                    if (msObject == null)
                        continue;

                    msObject.DoForceAction(StateType.Stand);
                    MSUtil.DisableController(msObject);
                }

                if (m_HeroGameObject != null)
                {
                    m_HeroGameObject.GetComponent<MSGameObject>().DoForceAction(StateType.Stand);
                    MSUtil.DisableController(m_HeroGameObject.GetComponent<MSGameObject>());
                }
            }
        }
    }

    /// <summary>
    /// Falls back to the range attack when the close attack cannot start.
    /// </summary>
    protected virtual void Start_CloseAttack()
    {
        if (DownwardAttack() == false)
        {
            Start_RangeAttack();
        }
    }

    /// <summary>
    /// Base version only sets the state; subclasses override it to perform the attack.
    /// </summary>
    protected virtual void Start_RangeAttack()
    {
        state = State.RangeAttack;
    }

    /// <summary>
    /// Each Start_Pattern_N base only sets AttackN, which makes Update call Update_Pattern_N every
    /// frame; subclasses override both to perform the attack.
    /// </summary>
    protected virtual void Start_Pattern_1()
    {
        state = State.Attack1;
    }

    protected virtual void Update_Pattern_1()
    {

    }

    protected virtual void Start_Pattern_2()
    {
        state = State.Attack2;
    }
    protected virtual void Update_Pattern_2()
    {

    }

    protected virtual void Start_Pattern_3()
    {
        state = State.Attack3;
    }

    protected virtual void Update_Pattern_3()
    {

    }

    protected virtual void Start_Pattern_4()
    {
        state = State.Attack4;
    }

    protected virtual void Update_Pattern_4()
    {

    }

    protected virtual void Start_Pattern_5()
    {
        state = State.Attack5;
    }

    protected virtual void Update_Pattern_5()
    {

    }

    /// <summary>
    /// Acts only after BasicDelayTime has passed since currentTime. With _firstHp 1000, the first
    /// summon comes below 500 and the second below 250. A boss that drops straight under 250
    /// summons the first batch on one idle tick and the second on a later one, because each check
    /// requires the previous count.
    /// </summary>
    protected virtual void Update_Idle()
    {
        if (Time.time - currentTime > BasicDelayTime)
        {
            if (m_MustPatternNum <= 0)
            {
                if (lastHp < _firstHp * 0.5f && m_nSpawnJuniorCount == 0)
                {
                    SpawnBossChild(m_nSpawnJuniorCount);
                    m_nSpawnJuniorCount++;
                    return;
                }
                else if (lastHp < _firstHp * 0.25f && m_nSpawnJuniorCount == 1)
                {
                    SpawnBossChild(m_nSpawnJuniorCount);
                    m_nSpawnJuniorCount++;
                    return;
                }

                // The roll is an integer from 0 to 99.
                int n = Random.Range(0, 100);
                if (n < m_NormalAttackPercent)
                {
                    NormalAttack();
                }
                else
                {
                    // If the roll does not pick a normal attack, a close attack in reach takes
                    // priority over a random pattern.
                    if (DownwardAttack() == false)
                    {
                        RandomPattern();
                    }
                }
            }
            else
            {
                // A positive m_MustPatternNum bypasses summons and random choice.
                MustPattern();
            }
        }
    }


    /// <summary>
    /// Starts the summon animation and sets SpawnChild; the children themselves are spawned by the
    /// animation event or completion handlers.
    /// </summary>
    protected void SpawnBossChild(int _spawnIndex)
    {
        var animation = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strChildSpawnName);
        if (animation == null)
        {
            return;
        }

        state = State.SpawnChild;
        SetAnimation(0, m_strChildSpawnName, false);
    }

    /// <summary>
    /// Chooses close or range with even odds. In reach, the attack starts now; otherwise the
    /// attack's delay, reach and start method are stored, and the boss walks toward the nearest
    /// target at moveSpeed in Search.
    /// </summary>
    protected virtual void NormalAttack()
    {
        int i = Random.Range(0, 100);
        if (i < 50)
        {
            // RangeSearch measures from the boss with a minimum reach of 20, while
            // Start_CloseAttack measures from CloseWeapon, so a pass here can still end in the
            // range attack.
            if (RangeSearch(CloseAttack_Radius))
            {
                var animation = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strCloseAttackName);
                if (animation == null)
                {
                    return;
                }

                Start_CloseAttack();
                return;
            }
            else
            {
                m_fSelectAttackDelay = CloseAttackDelayTime;
                m_fSelectAttackRange = CloseAttack_Radius;
                AttackSelectDelegate = Start_CloseAttack;
            }
        }
        else
        {
            if (RangeSearch(RangeAttack_Radius))
            {
                state = State.RangeAttack;
                Start_RangeAttack();
                return;
            }
            else
            {
                m_fSelectAttackDelay = RangeAttackDelayTime;
                m_fSelectAttackRange = RangeAttack_Radius;
                AttackSelectDelegate = Start_RangeAttack;
            }
        }


        state = State.Search;
        m_bRangeSearching = true;

        Transform target = GetCloseTarget();

        MoveDirection move = GetDir(target.position);
        Move(move, moveSpeed, target.position);
    }

    /// <summary>
    /// Picks a pattern by comparing a 0..99 roll with the cumulative thresholds; with thresholds
    /// 20, 50, 60 and 85, a roll of 70 picks pattern 5. When out of reach, the boss walks toward
    /// the target at that pattern's Speed.
    /// </summary>
    protected virtual void RandomPattern()
    {
        float speed = moveSpeed;
        int n = Random.Range(0, 100);
        if (n < percentPatten[0])
        {
            if (RangeSearch(Attack1_Radius))
            {
                Start_Pattern_1();
                return;
            }
            else
            {
                m_fSelectAttackDelay = Attack1DelayTime;
                m_fSelectAttackRange = Attack1_Radius;
                AttackSelectDelegate = Start_Pattern_1;
                speed = Attack1_Speed;
                reserveState = State.Attack1;
            }
        }
        else if (n < percentPatten[1])
        {
            if (RangeSearch(Attack2_Radius))
            {
                Start_Pattern_2();
                return;
            }
            else
            {
                m_fSelectAttackDelay = Attack2DelayTime;
                m_fSelectAttackRange = Attack2_Radius;
                AttackSelectDelegate = Start_Pattern_2;
                speed = Attack2_Speed;
                reserveState = State.Attack2;
            }
        }
        else if (n < percentPatten[2])
        {
            if (RangeSearch(Attack3_Radius))
            {
                Start_Pattern_3();
                return;
            }
            else
            {
                m_fSelectAttackDelay = Attack3DelayTime;
                m_fSelectAttackRange = Attack3_Radius;
                AttackSelectDelegate = Start_Pattern_3;
                speed = Attack3_Speed;
                reserveState = State.Attack3;
            }
        }
        else if (n < percentPatten[3])
        {
            if (RangeSearch(Attack4_Radius))
            {
                Start_Pattern_4();
                return;
            }
            else
            {
                m_fSelectAttackDelay = Attack4DelayTime;
                m_fSelectAttackRange = Attack4_Radius;
                AttackSelectDelegate = Start_Pattern_4;
                speed = Attack4_Speed;
                reserveState = State.Attack4;
            }
        }
        else
        {
            if (RangeSearch(Attack5_Radius))
            {
                Start_Pattern_5();
                return;
            }
            else
            {
                m_fSelectAttackDelay = Attack5DelayTime;
                m_fSelectAttackRange = Attack5_Radius;
                AttackSelectDelegate = Start_Pattern_5;
                speed = Attack5_Speed;
                reserveState = State.Attack5;
            }
        }

        state = State.Search;
        m_bRangeSearching = true;

        Transform target = GetCloseTarget();

        MoveDirection move = GetDir(target.position);
        Move(move, speed, target.position);
    }

    /// <summary>
    /// Drives the pattern set in m_MustPatternNum: a negative return means the pattern already
    /// started; any other value is the speed for the Search walk.
    /// </summary>
    protected void MustPattern()
    {
        float speed = moveSpeed;
        switch (m_MustPatternNum)
        {
            case 1:
                if ((speed = Pattern1()) < 0f)
                    return;
                break;
            case 2:
                if ((speed = Pattern2()) < 0f)
                    return;
                break;
            case 3:
                if ((speed = Pattern3()) < 0f)
                    return;
                break;
            case 4:
                if ((speed = Pattern4()) < 0f)
                    return;
                break;
            case 5:
                if ((speed = Pattern5()) < 0f)
                    return;
                break;
        }

        state = State.Search;
        m_bRangeSearching = true;

        Transform target = GetCloseTarget();

        MoveDirection move = GetDir(target.position);
        Move(move, speed, target.position);
    }

    /// <summary>
    /// 이렇게 만들면 하드코딩 단점에 의해 나중에 패턴 추가 시 뭉침
    /// </summary>
    #region Recommanded Pattern 1 ~ 5
    float Pattern1()
    {
        // Returns -1 once the pattern has started; otherwise it stores the pattern's delay, reach
        // and start method and returns its Speed as the walking speed. Pattern2-5 follow the same
        // shape.
        if (RangeSearch(Attack1_Radius))
        {
            Start_Pattern_1();
            return -1f;
        }
        else
        {
            m_fSelectAttackDelay = Attack1DelayTime;
            m_fSelectAttackRange = Attack1_Radius;
            AttackSelectDelegate = Start_Pattern_1;
            return Attack1_Speed;
        }
    }

    float Pattern2()
    {
        if (RangeSearch(Attack2_Radius))
        {
            Start_Pattern_2();
            return -1f;
        }
        else
        {
            m_fSelectAttackDelay = Attack2DelayTime;
            m_fSelectAttackRange = Attack2_Radius;
            AttackSelectDelegate = Start_Pattern_2;
            return Attack2_Speed;
        }
    }

    float Pattern3()
    {
        if (RangeSearch(Attack3_Radius))
        {
            Start_Pattern_3();
            return -1f;
        }
        else
        {
            m_fSelectAttackDelay = Attack3DelayTime;
            m_fSelectAttackRange = Attack3_Radius;
            AttackSelectDelegate = Start_Pattern_3;
            return Attack3_Speed;
        }
    }
    float Pattern4()
    {
        if (RangeSearch(Attack4_Radius))
        {
            Start_Pattern_4();
            return -1f;
        }
        else
        {
            m_fSelectAttackDelay = Attack4DelayTime;
            m_fSelectAttackRange = Attack4_Radius;
            AttackSelectDelegate = Start_Pattern_4;
            return Attack4_Speed;
        }
    }

    float Pattern5()
    {
        if (RangeSearch(Attack5_Radius))
        {
            Start_Pattern_5();
            return -1f;
        }
        else
        {
            m_fSelectAttackDelay = Attack5DelayTime;
            m_fSelectAttackRange = Attack5_Radius;
            AttackSelectDelegate = Start_Pattern_5;
            return Attack5_Speed;
        }
    }
    #endregion

    /// <summary>
    /// 이러하면 터치 이벤트가 일어날 때를 체크해야하기 때문에 이벤트가 일어날 때마다 해줘야하는거라 비효율적임
    /// </summary>
    protected virtual void Damaged()
    {
        PlayFlashEffect();

        if (EnemyData.Info.Life <= 0)
        {
            isDie = true;
        }
    }

    /// <summary>
    /// Compares x only: a target at x 300 with the boss at 100 gives Right. Equal x gives None,
    /// which RangeMove treats as arrived.
    /// </summary>
    protected MoveDirection GetDir(Vector3 target)
    {
        if ((target.x - transform.position.x) > 0)
            return MoveDirection.Right;
        else if ((target.x - transform.position.x) < 0)
            return MoveDirection.Left;

        return MoveDirection.None;
    }

    /// <summary>
    /// Returns whichever of hero and slug is nearer along x, with ties going to the slug. With
    /// neither present it returns the boss's own transform, whose distance is 0, so every range
    /// check passes.
    /// </summary>
    protected Transform GetCloseTarget()
    {
        Transform transHero = null;
        Transform transSlug = null;

        transHero = GetHeroTrans();
        transSlug = GetSlugTrans();
        if (transHero != null && transSlug != null)
        {
            if (Mathf.Abs(transHero.transform.position.x - transform.position.x) < Mathf.Abs(transSlug.transform.position.x - transform.position.x))
            {
                return transHero.transform;
            }
            else
            {
                return transSlug.transform;
            }
        }
        else if (transSlug != null)
        {
            return transSlug.transform;
        }
        else if (transHero != null)
        {
            return transHero.transform;
        }
        else
        {
            return transform;
        }
    }

    protected virtual bool RangeSearch(float range)
    {
        // 각 캐릭터들의 디폴트값이 0입니다. 그래서 각 캐릭터들의 사정거리가 10보다 작으면 무조건 10으로 들어갑니다.
        // 그래서 10이 작으면 그냥 20으로 무조건 잡아버리는 소스가 만들어져 있습니다..
        // 걍 일단 작으면 20으로 잡도록 합시다 흠.. 이건 피하고 싶은 소스였는데
        if (range < 10f)
        {
            range = 20f;
        }

        // Only the horizontal distance counts: reach 150 with the target 120 away on x returns
        // true, whatever the vertical gap.
        Transform target = GetCloseTarget();
        var xdistance = Mathf.Abs(target.position.x - transform.position.x);
        if (xdistance > range)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Measures from CloseWeapon rather than the boss, so a boss without a CloseWeapon never
    /// qualifies for a close attack.
    /// </summary>
    protected bool CloseAttackSearch(float range)
    {
        if (CloseWeapon == null)
        {
            return false;
        }
        else
        {
            Transform target = GetCloseTarget();
            var xdistance = Mathf.Abs(target.position.x - CloseWeapon.transform.position.x);
            if (xdistance > range)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// The state is None during the wait, so Update does nothing. If no Search walk is active, the
    /// boss waits t seconds and goes idle. Otherwise it turns back toward appearTran after at least
    /// one frame.
    /// </summary>
    protected virtual IEnumerator SetIdle(float t)
    {
        // Becomes the wait Update_Idle applies after the next MoveStop.
        BasicDelayTime = t;
        state = State.None;
        if (m_bRangeSearching == false)
        {
            yield return new WaitForSeconds(t);
            PlaySound(m_strIdleSound);
            SetAnimation(0, "Idle", true);
            state = State.Idle;
        }
        else
        {
            yield return new WaitForSeconds(0f);
            MoveDirection targetDir = GetDir(appearTran.transform.position);
            Move(targetDir, moveSpeed, appearTran.transform.position);
            state = State.SearchReturn;
        }
    }

    /// <summary>
    /// The entrance walks left, so arrival is the first frame the boss's x passes the target x. The
    /// boss then stops, goes idle after one second, and starts the battle through the mode-specific
    /// path.
    /// </summary>
    protected virtual void UpdateAppearMove()
    {
        if (m_vTargetPos.x > transform.position.x)
        {
            EnemyData.IgnoreSearch = false;
            EnemyData.IgnoreTarget = false;
            MoveStop();
            StartCoroutine(SetIdle(1f));

            if (UIBossMode.IsBossMode == false)
                SetBossStart();
            else
                StartBossModeBattle();
        }
    }
    /// <summary>
    /// While the boss walks in either direction, it stops as soon as the target is in reach;
    /// MoveStop sets the direction to None. On the next frame that None branch fires the stored
    /// attack, so the delegate must be set before Search is entered.
    /// </summary>
    protected virtual void RangeMove(float range)
    {
        if (m_Direction > 0)
        {
            if (RangeSearch(range))
            {
                MoveStop();
            }
        }
        else if (m_Direction < 0)
        {
            if (RangeSearch(range))
            {
                MoveStop();
            }
        }
        else
        {
            state = State.None;
            AttackSelectDelegate();
        }
    }

    /// <summary>
    /// Walking right stops at or past the target x or appearTran's x; walking left stops once past
    /// the target x. Each stop starts SetIdle with the stored attack delay.
    /// </summary>
    protected virtual void RangeMoveReturn()
    {
        if (m_Direction == MoveDirection.Right)
        {
            if (m_vTargetPos.x <= transform.position.x || appearTran.position.x <= transform.position.x)
            {
                MoveStop();
                m_bRangeSearching = false;
                StartCoroutine(SetIdle(m_fSelectAttackDelay));
            }
        }
        else if (m_Direction == MoveDirection.Left)
        {
            if (m_vTargetPos.x > transform.position.x)
            {
                MoveStop();
                m_bRangeSearching = false;
                StartCoroutine(SetIdle(m_fSelectAttackDelay));
            }
        }
        else
        {
            MoveStop();
            m_bRangeSearching = false;
            StartCoroutine(SetIdle(m_fSelectAttackDelay));
        }
    }

    /// <summary>
    /// Speeds below 1 fall back to moveSpeed, so a pattern Speed of 0 walks at the normal speed.
    /// None stops locomotion but still applies the speed. The target and direction are recorded for
    /// the arrival checks.
    /// </summary>
    protected virtual void Move(MoveDirection _direction, float speed, Vector3 position)
    {
        if (speed < 1f)
            speed = moveSpeed;

        if (_direction == MoveDirection.Right)
        {
            locomotion.Move(MSDirection.Right, null);
            Spine.Animation animation = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strMoveString_R);
            if (animation != null)
            {
                PlaySound("boss_step");
                SetAnimation(0, m_strMoveString_R, true);
            }
        }
        else if (_direction == MoveDirection.Left)
        {
            locomotion.Move(MSDirection.Left, null);
            Spine.Animation animation = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strMoveString_L);
            if (animation != null)
            {
                PlaySound("boss_step");
                SetAnimation(0, m_strMoveString_L, true);
            }
        }
        else if (_direction == MoveDirection.None)
        {
            locomotion.Move(MSDirection.None, null);
        }
        locomotion.moveSpeed = speed;

        m_vTargetPos = position;
        m_Direction = _direction;
    }

    /// <summary>
    /// Also stamps currentTime, which starts Update_Idle's BasicDelayTime wait.
    /// </summary>
    protected void MoveStop()
    {
        m_bRangeSearching = false;
        locomotion.Move(MSDirection.None, null);
        locomotion.moveSpeed = 0;
        currentTime = Time.time;
        m_Direction = MoveDirection.None;
        MasterAudio.StopAllOfSound("boss_step");
    }

    /// <summary>
    /// Update overwrites _closeRange every frame, so these setters only last until the next Update.
    /// </summary>
    protected void CloseRangeEnter()
    {
        _closeRange = true;
    }

    protected void CloseRangeExit()
    {
        _closeRange = false;
    }

    /// <summary>
    /// Sets the CloseAttack state as a side effect whenever it returns true.
    /// </summary>
    protected bool CloseAttack()
    {
        if (CanCloseAttack())
        {
            state = State.CloseAttack;
            
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Tints the skeleton, orange by default, and StopFlashEffect restores white 0.1 seconds later.
    /// </summary>
    protected void PlayFlashEffect(float _red = 1f, float _green = 0.4f, float _blue = 0.1f)
    {
        skeletonAnim.skeleton.R = _red;
        skeletonAnim.skeleton.G = _green;
        skeletonAnim.skeleton.B = _blue;
        StartCoroutine(StopFlashEffect(0.1f));
    }

    IEnumerator StopFlashEffect(float _duration)
    {
        yield return new WaitForSeconds(_duration);
        skeletonAnim.skeleton.R = 1f;
        skeletonAnim.skeleton.G = 1f;
        skeletonAnim.skeleton.B = 1f;
    }

    protected void BeginState()
    {
        PlayFlashEffect();
        // Random.Range(1, 101) returns 1 to 100, so values 1 to 69 play the hit sound, 69 percent
        // of hits.
        int _percent = Random.Range(1, 101);
        if (_percent < 70)
        {
            PlaySound("boss_death_hit");
        }
    }

    /// <summary>
    /// 일반 공격 모션 준비
    /// </summary>
    #region Close Attack Motion
    protected virtual void CreateCloseAttackEffect()
    {
        // Places the effect 200 units left of and 50 units above the boss, with z set to the
        // target's z plus 10.
        m_CloseAttackEffect.gameObject.SetActive(true);

        Vector3 pos = new Vector3(transform.position.x - 200f, transform.position.y + 50f, 0f);
        pos.z = GetCloseTarget().position.z + 10f;
        m_CloseAttackEffect.transform.position = pos;
    }

    /// <summary>
    /// Freezes the subject's Locomotion for the given time; without an MSGameObject or Locomotion
    /// it does nothing.
    /// </summary>
    protected IEnumerator FreezeForTime(Transform _subject, float _time)
    {
        MSGameObject msGameObject = _subject.GetComponent<MSGameObject>();
        if (msGameObject != null)
        {
            Locomotion locomotion = msGameObject.GetComponent<Locomotion>();
            if (locomotion != null)
            {
                locomotion.freeze = true;
                yield return new WaitForSeconds(_time);
                locomotion.freeze = false;
            }
        }
    }
    #endregion

    protected Transform GetHeroTrans()
    {
        MSGameObject msHero = CharacterManager.Instance.CharacterList.Find((rhs) => rhs.CompareTag("Hero"));
        // Returns null when there is no hero in the character list.
        if (msHero == null)
            return null;
        return msHero.gameObject.transform;
    }

    protected Transform GetSlugTrans()
    {
        // Takes the first entry tagged Slug in CharacterManager's list, or null when there is
        // none.
        MSGameObject msSlug = CharacterManager.Instance.CharacterList.Find((rhs) => rhs.CompareTag("Slug"));
        if (msSlug == null)
            return null;
        return msSlug.gameObject.transform;
    }

    /// <summary>
    /// Listener for SlugChangeCount; refreshes the slug reference.
    /// </summary>
    void SetSlugChange()
    {
        m_SlugGameObject = GameObject.FindWithTag("Slug");
    }

    /// <summary>
    /// Hook for subclasses to stop their effects; it runs on death and in ClearAllCommands.
    /// </summary>
    protected virtual void StopAllEffects()
    {
    }

    /// <summary>
    /// Sets SearchReturn and walks toward appearTran; RangeMoveReturn then stops the boss and
    /// starts SetIdle with the stored attack delay.
    /// </summary>
    protected virtual void GoToAppearPosition()
    {
        state = State.SearchReturn;

        if (appearTran.position.x > transform.position.x)
        {
            Move(MoveDirection.Right, moveSpeed, appearTran.position);
        }
        else
        {
            Move(MoveDirection.Left, moveSpeed, appearTran.position);
        }
    }

    protected bool CanCloseAttack()
    {
        return this.CloseAttackSearch(CloseAttack_Radius);
    }

    protected bool CanCloseAttack(Vector3 _vPos)
    {
        // Inclusive: a distance exactly equal to CloseAttack_Radius counts as in reach, as in
        // CloseAttackSearch.
        return Mathf.Abs(CloseWeapon.transform.position.x - _vPos.x) <= CloseAttack_Radius;
    }

    protected bool CanCloseAttack(Transform _transform)
    {
        return Mathf.Abs(CloseWeapon.transform.position.x - _transform.position.x) <= CloseAttack_Radius;
    }

    /// <summary>
    /// 넉백을 처리합니다.
    /// </summary>
    #region 넉백에 관한 설정
    protected void KnockBack(int _damage, int _x = -1000, int _y = 1000)
    {
        // Each of hero and slug is knocked back if present and alive; by default the push is -1000
        // on x and 1000 on y.
        if ((m_HeroGameObject != null) && (m_HeroGameObject.GetComponent<MSGameObject>().IsDead == false))
        {
            KnockBack(m_HeroGameObject.transform, _damage, _x, _y);
        }

        if ((m_SlugGameObject != null) && (m_SlugGameObject.GetComponent<MSGameObject>().IsDead == false))
        {
            KnockBack(m_SlugGameObject.transform, _damage, _x, _y);
        }
    }

    protected void showDanage(int _damage)
    {
        // A living, enabled slug with an ActionDamage takes the hit alone; the hero is hit only
        // when the slug cannot be.
        if ((m_SlugGameObject != null) && (m_SlugGameObject.GetComponent<MSGameObject>().IsDead == false) && (m_SlugGameObject.GetComponent<MSGameObject>().enabled == true))
        {
            ActionDamage pActionDamage = m_SlugGameObject.transform.GetComponentInMSComponentObject<ActionDamage>();
            if (pActionDamage != null)
            {
                pActionDamage.Hit(m_SlugGameObject.transform, null, EWeaponAttackTypes.Gun, string.Empty, string.Empty, string.Empty, _damage, EnemyData.Info.BossType, EnemyData.Info.Level);
                return;
            }
        }

        if ((m_HeroGameObject != null) && (m_HeroGameObject.GetComponent<MSGameObject>().IsDead == false))
        {
            ActionDamage pActionDamage = m_HeroGameObject.transform.GetComponentInMSComponentObject<ActionDamage>();
            if (pActionDamage != null)
            {
                pActionDamage.Hit(m_HeroGameObject.transform, null, EWeaponAttackTypes.GunAtTarget, string.Empty, string.Empty, string.Empty, _damage, EnemyData.Info.BossType, EnemyData.Info.Level);
                return;
            }
        }
    }    

    protected void KnockBack(Transform _transform, int _damage, int _x = -1000, int _y = 1000)
    {
        ActionKnockback KnockBack = _transform.GetComponentInMSComponentObject<ActionKnockback>();
        if (KnockBack != null)
        {
            // Knockback is applied only when the target is not already in one: the pending
            // StopKnockBack coroutine is stopped by name, the state is reset, and the push comes
            // from the boss's position.
            if (KnockBack.IsKnockback == false)
            {
                KnockBack.StopCoroutine("StopKnockBack");
                KnockBack.DoStopKnockBack();
                KnockBack.KnockBack(_damage, 100, transform.position, EnemyData.Info.BossType, _x, _y, true);
            }
        }
    }

    protected void OnFinishStun(EObjectTags _tag)
    {
        if (_tag == EObjectTags.Hero)
            m_HeroStun = false;
        else if (_tag == EObjectTags.Slug)
            m_SlugStun = false;
    }
    #endregion

    /// <summary>
    /// Setting track 0 replaces whatever animation is playing on it.
    /// </summary>
    protected virtual void SetAnimation(int trackIndex, string animationName, bool loop = false)
    {
        skeletonAnim.state.SetAnimation(trackIndex, animationName, loop);
    }

    protected void PlaySound(string soundName)
    {
        if (string.IsNullOrEmpty(soundName))
            return;

        MasterAudio.PlaySound(soundName);
    }

    /// <summary>
    /// Clears the skeleton and drops the reference on destruction.
    /// </summary>
    protected void OnDestroy()
    {
        if (null != skeletonAnim)
        {
            skeletonAnim.Clear();
            skeletonAnim = null;
        }
    }

    /// <summary>
    /// Cancels every coroutine on this component, including pending SetIdle waits and flash resets,
    /// and then stops subclass effects.
    /// </summary>
    protected virtual void ClearAllCommands() 
    {
        StopAllCoroutines();
        StopAllEffects();
    }
}
