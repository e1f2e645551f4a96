/*
 * Runs a side-scrolling boss as a per-frame state machine whose attack hooks (Start_Pattern_N,
 * Update_Pattern_N and the range attack) only set state here and are virtual. Start reads the boss
 * id, from Lua in the brave tower mode and otherwise from the selected instance. It loads the
 * matching table rows and copies radii, damage, speeds, delays and cumulative pattern chances into
 * fields. The BossShow message starts the entrance: a warning UI, then BossAppear walks the boss
 * left to appearTran, and SetBossStart begins the fight. From Idle the boss picks an attack, walks
 * into range in Search, fires the stored starter, then walks back in SearchReturn and rests before
 * choosing again. HP is watched each frame for hit flashes and death, and Idle summons child
 * spawners below half and below a quarter of the starting HP.
 */
using System.Collections;
using UnityEngine;
using Spine;

public class MSBossBaseNew : MonoBehaviour
{
    /// <summary>
    /// Parameterless starter stored in AttackSelectDelegate while the boss walks toward its target;
    /// RangeMove calls it once the walk stops, so it must be set before state becomes Search.
    /// </summary>
    protected delegate void AttackSelect();

    /// <summary>
    /// Update dispatches only Attack1 to Attack5, Search, SearchReturn, Appear and Idle; in every
    /// other value, including None during SetIdle's wait, no per-frame handler runs.
    /// </summary>
    public enum State
    {
        None = 0,
        Appear = 1,
        Idle = 2,
        Move = 3,
        Search = 4,
        SearchReturn = 5,
        CloseAttack = 6,
        RangeAttack = 7,
        Attack = 8,
        Attack1 = 9,
        Attack2 = 10,
        Attack2Return = 11,
        Attack3 = 12,
        Attack4 = 13,
        Attack5 = 14,
        Attack5Return = 15,
        SpawnChild = 16,
        Die = 17,
        TelePort = 18,
    }

    /// <summary>
    /// The signed values matter: RangeMove tests m_Direction with &gt; 0 and &lt; 0, so Right
    /// counts as positive and Left as negative, and None means the boss is standing still.
    /// </summary>
    public enum MoveDirection
    {
        Left    = -1,
        None    =  0,
        Right   =  1,
    }

	public SkeletonAnimation skeletonAnim;	
	public Motion locomotion;
	public Transform m_center;
	public MSEnemyData EnemyData;
	public GameObject DieEffect;
	public BossObject BossObject = null;
    /// <summary>
    /// Public backing field for state, so the current state can be set or viewed from the
    /// inspector; code in this class writes it through the state property.
    /// </summary>
    public State _state = State.None;

    protected State state
    {
        get { return _state; }
        set
        {
            _state = value;
        }
    }
    /// <summary>
    /// Attack state the boss is walking toward; only RandomPattern sets it, and this class never
    /// reads it back.
    /// </summary>
    protected State reserveState = State.None;
    /// <summary>
    /// Counts child summons so far: 0 before any, 1 after the half-HP summon, 2 after the
    /// quarter-HP summon. The animation handlers read the already incremented value, so 1 selects
    /// _1stSpawnChild and 2 selects _2ndSpawnChild.
    /// </summary>
    protected int m_nSpawnJuniorCount = 0;
    public int m_NormalAttackPercent;
    /// <summary>
    /// Cumulative chance thresholds filled in Start and compared against a roll of 0 to 99. The
    /// array needs at least four slots; slot 4 is written only if present and RandomPattern never
    /// reads it, since any roll at or above slot 3 picks pattern 5.
    /// </summary>
    public int[] percentPatten;
    /// <summary>
    /// Rest time Update_Idle waits after the last MoveStop before choosing an attack; SetIdle
    /// overwrites it with the delay of the attack just finished.
    /// </summary>
    public float BasicDelayTime = 1f;

    /// <summary>
    /// Speed of the entrance walk only; every other walk uses moveSpeed, which Start overwrites
    /// from the table.
    /// </summary>
    public float appearSpeed;
    public Transform appearTran;
    public Transform BackTran;
    public float  moveSpeed;

    public float m_Cost;

    protected Vector3 _attackMovePosition = Vector3.zero;
    /// <summary>
    /// Time.time of the last MoveStop; the idle delay is measured from here.
    /// </summary>
    protected float currentTime    = 0f;
    protected bool  _closeRange = false;
    protected bool  _Attack4Range = false;
    protected bool m_bBossAppear = false;
    /// <summary>
    /// Distance the Search walk must close before AttackSelectDelegate fires, measured on x only by
    /// RangeSearch.
    /// </summary>
    protected float m_fSelectAttackRange = 0f;
    /// <summary>
    /// Rest time handed to SetIdle once the boss has walked back after the chosen attack.
    /// </summary>
    protected float m_fSelectAttackDelay;
    protected AttackSelect AttackSelectDelegate;
    /// <summary>
    /// True while walking toward a target for a chosen attack; SetIdle uses it to choose between
    /// resting and walking back to appearTran.
    /// </summary>
    protected bool m_bRangeSearching = false;
    /// <summary>
    /// Destination of the current Move; Appear and SearchReturn compare the boss x with it to
    /// detect arrival.
    /// </summary>
    protected Vector3 m_vTargetPos = Vector3.zero;

    public int Attack1_Radius;
    public int Attack1_Damage;
    public int Attack1_Speed;
    public int Attack1_Push_Distance;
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

    public int CloseAttack_Radius;
    public int CloseDamage;
    public float CloseAttackDelayTime;
    public int CloseAttack_Push_Distance;
    public ParticleSystem m_CloseAttackEffect;
    public int RangeAttack_Radius;
    public int RangeAttack_Damage;
    public float RangeAttackDelayTime;

    public SpawnType[] _1stSpawnChild;
    public SpawnType[] _2ndSpawnChild;
    public SpawnType[] _startSpawnChild;
    public GameObject[] m_Spawners;

    public Skill CloseWeapon;

    protected UnityEngine.GameObject m_HeroGameObject;
    protected UnityEngine.GameObject m_SlugGameObject;

    /// <summary>
    /// Set on death; Attacked, the state switch and the bounds check in Update all stop acting once
    /// it is true.
    /// </summary>
    protected bool isDie = false;

    protected bool m_HeroStun;
    protected bool m_SlugStun;
    protected bool m_HeroKnockBack;
    protected bool m_SlugKnockBack;

    /// <summary>
    /// Horizontal arena bounds taken from the last camera sector in BossAppear; Update sends the
    /// boss home when it leaves them.
    /// </summary>
    protected float m_BossAreaMinX;
    protected float m_BossAreaMaxX;

     protected GameObject m_MSHudText;
    protected Vector3 m_HudTextLocalPos;
    protected Vector3 m_InverseHudTextLocalPos;
    
    /// <summary>
    /// Spine animation names looked up before playing; the pattern names start empty. A missing
    /// close-attack, summon or move animation makes that step skip its animation.
    /// </summary>
    protected string m_strCloseAttackName = "Attack_C";
    protected string m_strPattern1Name = string.Empty;
    protected string m_strPattern2Name = string.Empty;
    protected string m_strPattern3Name = string.Empty;
    protected string m_strPattern4Name = string.Empty;
    protected string m_strPattern5Name = string.Empty;
    protected string m_strChildSpawnName = "Attack_F";
    protected string m_strMoveString_L = "Move";
    protected string m_strMoveString_R = "Move";
    /// <summary>
    /// Sound names; PlaySound ignores any left empty.
    /// </summary>
    protected string m_strSummonSound = string.Empty;
    protected string m_strIdleSound = string.Empty;
    protected string m_Attack1Sound = string.Empty;
    protected string m_Attack2Sound = string.Empty;
    protected string m_Attack3Sound = string.Empty;
    protected string m_Attack4Sound = string.Empty;
    protected string m_Attack5Sound = string.Empty;
    protected string m_DieSound = string.Empty;


    
    protected int m_SectorIndex = -1;



    private MSUnitObject curTarget;
    /// <summary>
    /// Guards BossEffectShow so the entrance sequence runs at most once per component; OnEnable
    /// does not reset it.
    /// </summary>
    protected bool hasShow;
    /// <summary>
    /// Guards SetBossStart the same way; once true, Update reselects the nearest target whenever
    /// curTarget is null.
    /// </summary>
    private bool hasStart;

    /// <summary>
    /// Lets addStartChildren release the start group only once.
    /// </summary>
    private bool add_spawn = true;
    /// <summary>
    /// When 1 to 5, Update_Idle always uses that pattern through MustPattern instead of rolling; 0
    /// or less restores random choice.
    /// </summary>
    public int m_MustPatternNum = -1;
    protected Transform m_transHero;
    protected Transform m_transSlug;

    /// <summary>
    /// HP seen at the last check; Attacked compares the current HP with it to notice hits, and
    /// Update_Idle compares it with _firstHp for the summon thresholds.
    /// </summary>
    protected float lastHp;
    protected MSBossInfo info;
    protected float _firstHp;

    /// <summary>
    /// Direction of the current walk; None after MoveStop, which RangeMove treats as arrival.
    /// </summary>
    protected MoveDirection m_Direction;

    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Each listener added here is removed by name in OnDisable, so any new one must be paired
    /// there. The reset returns the boss to None and not yet appeared, so Update exits early until
    /// BossAppear runs again.
    /// </summary>
    public virtual void OnEnable()
    {
        GMessenger.AddListener("BossShow", ShowBoss);
        GMessenger.AddListener("SlugChangeCount", SetSlugChange);
        GMessenger<EObjectTags>.AddListener("OnFinishStun", OnFinishStun);
        GMessenger.AddListener("NextSectorEnable", NextSectorEnable);
        GMessenger.AddListener("BossStart", BossStart);
        //init state
        _closeRange = false;
        m_bRangeSearching = false;
        m_fSelectAttackRange = 0;
        state = State.None;
        isDie = false;
        m_bBossAppear = false;
    }


    public virtual void OnDisable()
    {
        GMessenger.RemoveListener("BossShow", ShowBoss);
        GMessenger.RemoveListener("SlugChangeCount", SetSlugChange);
        GMessenger<EObjectTags>.RemoveListener("OnFinishStun", OnFinishStun);
        GMessenger.RemoveListener("NextSectorEnable", NextSectorEnable);
        GMessenger.RemoveListener("BossStart", BossStart);

        // Restores a render queue of 3500 after Start set 3000, and clears the global boss-mode
        // flag that BossEffectShow checks.
        MSUtil.SetRenderQueue(gameObject, 3500);
        UIBossMode.IsBossMode = false;
    }

    private void ShowBoss()
    {
        BossEffectShow();
    }

	/// <summary>
	/// Every table lookup here uses the same boss id, so the combat fields match the monster row
	/// given to BossObject. The Lua call returns an array whose first element is the id.
	/// </summary>
	public virtual void Start()
    {
        BossObject = transform.GetComponent<BossObject>();
        MonsterInfo info = new MonsterInfo();
        int bossId;
        if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
        {
            bossId = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("BraveTowerInfoManager.GetBossId")[0]);
        }
        else
        {
            bossId = InstanceDataManager.GetInstance.SelectInstanceInfo.bossModeIndex;
        }
        info.Init(MonsterTable.Get(bossId), -1);
        BossObject.Init(info);
        // Spine callbacks drive summoning: the Event_Attack_F event and the completion of the
        // summon animation release the child spawners.
        skeletonAnim.state.Event += OnAnimationEvent;
        skeletonAnim.state.Complete += OnAnimationComplete;
        
        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        MSBossInfo bossInfo = MSBossDataTable.Get(bossId);

        if (UIBossMode.FirstBossMode)
        {
            UIBossMode.FirstBossMode = false;
        }
        // Both HP marks start at the maximum, so the first summon happens once lastHp drops below
        // half of it.
        _firstHp = BossObject.GetMaxHp();
        lastHp = _firstHp;
        moveSpeed = bossInfo.MoveSpeed;

        // Each slot adds the next chance to the one before. Example: chances 30, 20, 20, 20 give
        // 30, 50, 70, 90; a roll of 55 lands in pattern 3 and a roll of 95 in pattern 5. An array
        // with fewer than four slots throws here.
        percentPatten[0] = bossInfo.Pattern1_Chance;
        percentPatten[1] = percentPatten[0] + bossInfo.Pattern2_Chance;
        percentPatten[2] = percentPatten[1] + bossInfo.Pattern3_Chance;
        percentPatten[3] = percentPatten[2] + bossInfo.Pattern4_Chance;
        if (percentPatten.Length > 4)
        {
            percentPatten[4] = percentPatten[3] + bossInfo.Pattern5_Chance;
        }
        
        Attack1_Radius = bossInfo.Pattern1_Radius;
        Attack2_Radius = bossInfo.Pattern2_Radius;
        Attack3_Radius = bossInfo.Pattern3_Radius;
        Attack4_Radius = bossInfo.Pattern4_Radius;
        Attack5_Radius = bossInfo.Pattern5_Radius;
        CloseAttack_Radius = bossInfo.CloseAttack_Radius;
        RangeAttack_Radius = bossInfo.RangeAttack_Radius;
        
        Attack1_Damage = bossInfo.Pattern1_Power;
        Attack2_Damage = bossInfo.Pattern2_Power;
        Attack3_Damage = bossInfo.Pattern3_Power;
        Attack4_Damage = bossInfo.Pattern4_Power;
        Attack5_Damage = bossInfo.Pattern5_Power;
        CloseDamage = bossInfo.CloseAttack_Power;
        RangeAttack_Damage = bossInfo.RangeAttack_Power;

        Attack1_Push_Distance = bossInfo.Pattern1_Push_Distance;
        Attack2_Push_Distance = bossInfo.Pattern2_Push_Distance;
        Attack3_Push_Distance = bossInfo.Pattern3_Push_Distance;
        Attack4_Push_Distance = bossInfo.Pattern4_Push_Distance;
        Attack5_Push_Distance = bossInfo.Pattern5_Push_Distance;
        CloseAttack_Push_Distance = bossInfo.CloseAttack_Push_Distance;

        Attack1_Speed = bossInfo.Pattern1_BulletSpeed;
        Attack2_Speed = bossInfo.Pattern2_BulletSpeed;
        Attack3_Speed = bossInfo.Pattern3_BulletSpeed;
        Attack4_Speed = bossInfo.Pattern4_BulletSpeed;
        Attack5_Speed = bossInfo.Pattern5_BulletSpeed;

        Attack1DelayTime = bossInfo.Pattern1_DelayTime;
        Attack2DelayTime = bossInfo.Pattern2_DelayTime;
        Attack3DelayTime = bossInfo.Pattern3_DelayTime;
        Attack4DelayTime = bossInfo.Pattern4_DelayTime;
        Attack5DelayTime = bossInfo.Pattern5_DelayTime;
        CloseAttackDelayTime = bossInfo.CloseAttack_DelayTime;
        RangeAttackDelayTime = bossInfo.RangeAttack_DelayTime;
        m_nSpawnJuniorCount = 0;

        _closeRange = false;
		BasicDelayTime = 1f;

        // Configures and hides both summon groups now; they are shown later from the animation
        // handlers.
        SummonSetting();

		locomotion = BossObject.Motion;
		locomotion.IsLookingAtTarget = false;

		// Drawn at queue 3000 while alive; OnDisable switches to 3500.
		MSUtil.SetRenderQueue(gameObject, 3000);
        Battle.Instance.AddUnit(BossObject);
        BossObject.InitializeAfterLoadData();

        // Preloaded here so it is ready when Attacked plays it on death.
        if (!string.IsNullOrEmpty(m_DieSound))
        {
            MSUtil.PreloadSound(m_DieSound);
        }
	}

    /// <summary>
    /// Same setup as SummonSetting, applied to the start group: each spawner gets the current
    /// sector count from Lua, is configured for it and stays hidden until addStartChildren.
    /// </summary>
    private void StartChildSetting()
    {
        int firstCount = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
        if (_startSpawnChild != null && _startSpawnChild.Length > 0)
        {
            for (int j = 0; j < _startSpawnChild.Length; j++)
            {
                SpawnType sp = _startSpawnChild[j].GetComponent<SpawnType>();
                sp.sector = firstCount;
                sp.BossModeSpawnEnemySetting(sp.sector);
                _startSpawnChild[j].gameObject.SetActive(false);
            }
        }
    }

    public virtual void UpdateSpawnChildPos()
    {
        
    }

    /// <summary>
    /// Retags the skeleton object as an enemy body at fight start; SetBossStart also calls it
    /// directly, besides the BossStart message.
    /// </summary>
    private void BossStart()
    {
        this.skeletonAnim.transform.tag = "EnemyBody";
    }

    protected virtual void NextSectorEnable()
    {
        SummonSetting();
    }

    /// <summary>
    /// Reads the sector count from Lua once and gives it to every spawner in both summon groups,
    /// then deactivates them. Runs from Start and again on each NextSectorEnable, so spawners carry
    /// the latest sector value. A null or empty group is skipped.
    /// </summary>
    public void SummonSetting()
    {
        int firstCount = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
        if (_1stSpawnChild != null && _1stSpawnChild.Length > 0)
        {
            for (int i = 0; i < _1stSpawnChild.Length; i++)
            {
                SpawnType sp = _1stSpawnChild[i].GetComponent<SpawnType>();
                sp.sector = firstCount;
                sp.BossModeSpawnEnemySetting(sp.sector);
                _1stSpawnChild[i].gameObject.SetActive(false);
            }
        }

        if (_2ndSpawnChild != null && _2ndSpawnChild.Length > 0)
        {
            for (int i = 0; i < _2ndSpawnChild.Length; i++)
            {
                SpawnType sp = _2ndSpawnChild[i].GetComponent<SpawnType>();
                sp.sector = firstCount;
                sp.BossModeSpawnEnemySetting(sp.sector);
                _2ndSpawnChild[i].gameObject.SetActive(false);
            }
        }
    }

    public virtual void BossPreAppear()
    {
        BossAppear();
    }

	/// <summary>
	/// Starts the entrance walk leftward to appearTran at appearSpeed; UpdateAppearMove ends it.
	/// Arena bounds come from the last sector's playerL and playerR x positions; with no sectors,
	/// or a null entry, they keep their earlier values.
	/// </summary>
	public virtual void BossAppear()
    {
        m_bBossAppear = true;
        state = State.Appear;
        Move(MoveDirection.Left, appearSpeed, appearTran.position);
        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        Sector[] sectors = CameraController._instance._sectorObjects;
        if (sectors.Length > 0)
        {
            m_SectorIndex = sectors.Length - 1;
            if (sectors[m_SectorIndex] != null)
            {
                Sector sector = sectors[m_SectorIndex].GetComponent<Sector>();
                if (sector != null)
                {
                    m_BossAreaMinX = sector.playerL.transform.position.x;
                    m_BossAreaMaxX = sector.playerR.transform.position.x;
                }
            }
        }
    }

    /// <summary>
    /// Unlike the summon groups, this loop has no null check, so _startSpawnChild must be assigned
    /// before the first call. Each spawner receives a SendMessage named after its SpawnType.Type
    /// value, so a method of that name must exist on that object.
    /// </summary>
    protected virtual void addStartChildren()
    {
        if(add_spawn){
            add_spawn = false;
            for(int i=0; i<_startSpawnChild.Length; i++){
                _startSpawnChild[i].gameObject.SetActive(true);
                _startSpawnChild[i].gameObject.SendMessage(_startSpawnChild[i].gameObject.GetComponent<SpawnType>().Type.ToString());
            }
        }
    }

    /// <summary>
    /// Outside boss mode the warning sequence runs first and BossAppear follows one second later
    /// through ShowUI. In boss mode the hero is paused and the boss appears at once. Outside boss
    /// mode with no camera controller, only the hasShow flag changes.
    /// </summary>
    public virtual void BossEffectShow() 
    {
        if (hasShow) return;
        hasShow = true;
        if(!UIBossMode.IsBossMode)
        {
            if (CameraController._instance)
            {
                SetBossPreAppear();
            }
            return;
        }

        CameraController._instance.HeroPasuse();
        BossAppear();
    }

	private void SetBossPreAppear()
    {
        CameraController._instance.HeroPasuse();
        MSUtil.EnableUICamera(false);
        LuaScriptMgr.Instance.CallLuaFunction("BattleUIManager.showBossAppearUI", true);
        SoundController._instance.BgmOff();
        MasterAudio.StopAllOfSound("boss_bgm");
        MasterAudio.PlaySound("e_big_warning");
        // Invoke finds ShowUI by name, so renaming that method breaks the entrance without a
        // compile error.
        Invoke("ShowUI", 1f);
	}

    private void ShowUI() {
        BossPreAppear();
    }

    public void StartBossModeBattle() 
    {
        CameraController._instance.HeroStart();
    }

    
	/// <summary>
	/// Reverses SetBossPreAppear: UI camera back on, warning UI hidden, boss music and hero
	/// resumed. Picks a first target within 5000 units; Update retries while none is found.
	/// </summary>
	public void SetBossStart()
    {
        if (hasStart) return;
        hasStart = true;
        MSUtil.EnableUICamera(true);
        LuaScriptMgr.Instance.CallLuaFunction("BattleUIManager.showBossAppearUI", false);
		BossStart();
        
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "BossStart");
        
        SoundController._instance.BossBattleBGM();
        
        CameraController._instance.HeroStart(); 

        BossObject.HasAppeared = true;
        curTarget = TargetFilter.SelectNearest(BossObject, 5000.0f);
	}

    /// <summary>
    /// The order matters: close-range and bounds checks, then Attacked for HP changes, then the
    /// state handler, so a death found in Attacked stops the handler in the same frame.
    /// </summary>
    protected virtual void Update()
    {
        if (curTarget == null && hasStart)
        {
            curTarget = TargetFilter.SelectNearest(BossObject, 5000.0f);
        }
        if (!m_bBossAppear) return;

        // The slug is searched every frame, the hero only while missing.
        if (m_HeroGameObject == null)
        {
            m_HeroGameObject = GameObject.FindWithTag("Hero");
        }

        m_SlugGameObject = GameObject.FindWithTag("Slug");

        // A boss that fell far below the stage is put back at its appearance point and set to
        // Idle.
        if (transform.position.y < -5000f)
        {
            state = State.Idle;
            transform.position = appearTran.position;
        }

        // _closeRange is rewritten every frame from CanCloseAttack, so values set by
        // CloseRangeEnter or CloseRangeExit last only until the next Update.
        if (CanCloseAttack())
        {
            _closeRange = true;
        }
        else
        {
            _closeRange = false;
        }

        // Leaving the arena bounds forces a walk home from any state except Appear or
        // SearchReturn, unless the boss is dead. The bounds come from the last sector in
        // BossAppear. If no sector was found they stay 0, and every position other than x = 0
        // counts as outside.
        if (state != State.Appear && state != State.SearchReturn && !isDie)
        {
            if (transform.position.x < m_BossAreaMinX || transform.position.x > m_BossAreaMaxX)
            {
                state = State.SearchReturn;
                GoToAppearPosition();
            }
        }

        Attacked();

        if (!isDie)
        {
            switch (state)
            {
                case State.Attack1:
                    Update_Pattern_1();
                    break;
                case State.Attack2:
                    Update_Pattern_2();
                    break;
                case State.Attack3:
                    Update_Pattern_3();
                    break;
                case State.Attack4:
                    Update_Pattern_4();
                    break;
                case State.Attack5:
                    Update_Pattern_5();
                    break;
                case State.Search:
                    RangeMove(m_fSelectAttackRange);
                    break;
                case State.SearchReturn:
                    RangeMoveReturn();
                    break;
                case State.Appear:
                    UpdateAppearMove();
                    break;
                case State.Idle:
                    Update_Idle();
                    break;
            }
        }

        // Hides the close-attack effect once its particle system has stopped, so
        // CreateCloseAttackEffect can reactivate it later.
        if (m_CloseAttackEffect != null)
        {
            if (m_CloseAttackEffect.isStopped)
            {
                m_CloseAttackEffect.gameObject.SetActive(false);
            }
        }
    }

    protected virtual void LateUpdate()
    {
    }

    /// <summary>
    /// Copies the bone's world x and y into the local position, keeping z, so the transform follows
    /// that bone.
    /// </summary>
    protected void UpdateTransformByBone(Transform param, Bone bone)
    {
        Vector3 vPos = param.localPosition;
        vPos.x = bone.WorldX;
        vPos.y = bone.WorldY;
        param.localPosition = vPos;
    }

    /// <summary>
    /// Only the Event_Attack_F event is handled; the summon group is chosen by m_nSpawnJuniorCount,
    /// which Update_Idle has already incremented.
    /// </summary>
    protected virtual void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
	{
		switch(e.Event.Data.Name)
		{
			case "Event_Attack_F":
		                // This branch and the matching one in OnAnimationComplete each activate
		                // the same group; the latter runs only if this one has not already done so.
		                if ( m_nSpawnJuniorCount == 1 )
		                {
		                    for (int j = 0; j < _1stSpawnChild.Length; j++)
		                    {
		                        _1stSpawnChild[j].gameObject.SetActive(true);
		                        _1stSpawnChild[j].gameObject.SendMessage(_1stSpawnChild[j].gameObject.GetComponent<SpawnType>().Type.ToString());
		                    }
		                }
		                else if ( m_nSpawnJuniorCount == 2 )
		                {
		                    for (int j = 0; j < _2ndSpawnChild.Length; j++)
		                    {
		                        _2ndSpawnChild[j].gameObject.SetActive(true);
		                        _2ndSpawnChild[j].gameObject.SendMessage(_2ndSpawnChild[j].gameObject.GetComponent<SpawnType>().Type.ToString());
		                    }
		                }
		                PlaySound(m_strSummonSound);
		                // Walks back to appearTran at moveSpeed; SearchReturn then ends in SetIdle
		                // with m_fSelectAttackDelay.
		                GoToAppearPosition();
		                break;
		}
	}

	public virtual void OnAnimationComplete(object sender, Spine.CompleteArgs e)
	{
        switch (sender.ToString())
        {
            case "Attack_F":
                if (state != State.SpawnChild)
                    break;

                if ( m_nSpawnJuniorCount == 1 )
                {
                    for (int j = 0; j < _1stSpawnChild.Length; j++)
                    {
                        _1stSpawnChild[j].gameObject.SetActive(true);
                        _1stSpawnChild[j].gameObject.SendMessage(_1stSpawnChild[j].gameObject.GetComponent<SpawnType>().Type.ToString());
                    }
                }
                else if ( m_nSpawnJuniorCount == 2 )
                {
                    for (int j = 0; j < _2ndSpawnChild.Length; j++)
                    {
                        _2ndSpawnChild[j].gameObject.SetActive(true);
                        _2ndSpawnChild[j].gameObject.SendMessage(_2ndSpawnChild[j].gameObject.GetComponent<SpawnType>().Type.ToString());
                    }
                }
                GoToAppearPosition();
                break;
        }
	}

    /// <summary>
    /// Succeeds only when CloseWeapon exists, the target is within CloseAttack_Radius on x and the
    /// close animation exists; the animation then plays once. If the animation lookup fails after
    /// the range check passed, false is returned with the state already set to CloseAttack.
    /// </summary>
    protected virtual bool DownwardAttack()
    {
        if (!CloseAttack())
        {
            return false;
        }
        Spine.Animation anim = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strCloseAttackName);
        if (null == anim)
        {
            return false;
        }
        state = State.CloseAttack;
        SetAnimation(0, m_strCloseAttackName);
        return true;
    }

    
    /// <summary>
    /// Any drop since the last check counts as a hit: lastHp follows the HP and the boss flashes.
    /// Death is handled only in a later frame where HP did not fall further. Example: lastHp 100
    /// and HP 0 flashes and sets lastHp to 0 in this frame, and the next frame takes the death
    /// branch.
    /// </summary>
    protected virtual void Attacked()
	{
        if (isDie) return;
        if (BossObject.GetHp() < lastHp)
        {
            lastHp = BossObject.GetHp();
            BeginState();
        }
        else if(BossObject.GetHp() <=0)
        {
            // The die effect is parented to the boss, centred on m_center if set, and placed in
            // depth either at SpawnDepth or at SpawnDepth added to the boss z.
            if (BossObject.Res.DieEffect > 0)
            {
                ResEffect res = EffectTable.Get(BossObject.Res.DieEffect);
                if(res!=null && !string.IsNullOrEmpty(res.Name))
                {
                    GameObject _DieEffect = MSObjectGenerator.Instance.GenerateEffect(res.Name);
                    _DieEffect.transform.parent = gameObject.transform;
                    if (m_center != null)
                    {
                        _DieEffect.transform.position = m_center.transform.position;
                    }
                    Vector3 pos = _DieEffect.transform.position;
                    if (res.IsForceDepth)
                    {
                        pos.z = res.SpawnDepth;
                    }
                    else
                    {
                        pos.z = res.SpawnDepth + gameObject.transform.position.z;
                    }
                    _DieEffect.transform.position = pos;
                }
            }
  
            // Stopping all coroutines also cancels a pending SetIdle and a pending flash restore.
            state = State.Die;
            isDie = true;
            StopAllCoroutines();
            StopAllEffects();
            
			// The death animation plays at 0.3 speed and movement stops.
			skeletonAnim.timeScale = 0.3f;
            SetAnimation(0, "Die");
            MasterAudio.StopAllOfSound("boss_step");
            PlaySound(m_DieSound);
            locomotion.moveSpeed = 0;
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.15f, 0.05f);

			// Clear is reported only when a MissionManager exists. Without a boss-mode manager,
			// MissionClear goes to both C# and Lua listeners, but only if the clear-type manager
			// is absent or initialized; with one, BossClear is called instead.
			if( MissionManager._instance )
            {
                if (BossModeManager._instance == null)
                {
                    if (GUnitySingleton<MissionClearTypeManager>.instance == null || GUnitySingleton<MissionClearTypeManager>.instance.IsInitialized())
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
		}
	}

    /// <summary>
    /// Falls back to the range attack when the close attack cannot start.
    /// </summary>
    protected virtual void Start_CloseAttack()
    {
        if (DownwardAttack())
            return;
        Start_RangeAttack();
    }

    /// <summary>
    /// The range attack here only sets the state.
    /// </summary>
    protected virtual void Start_RangeAttack()
    {
        state = State.RangeAttack;
    }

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
    /// Acts once BasicDelayTime has passed since MoveStop. Summons take priority: with _firstHp
    /// 1000, lastHp 480 triggers the first summon, and the second needs lastHp below 250. A boss
    /// hit from 1000 to 200 at once still summons twice, on two separate idle checks. The counter
    /// rises even when the summon animation is missing.
    /// </summary>
    protected virtual void Update_Idle()
    {
        if (Time.time - currentTime > BasicDelayTime)
        {
            if (m_MustPatternNum <= 0)
            {
                if ((lastHp < _firstHp * 0.5f) && (m_nSpawnJuniorCount == 0))
                {
                    SpawnBossChild(m_nSpawnJuniorCount);
                    m_nSpawnJuniorCount++;
                }
                else if ((lastHp < _firstHp * 0.25f) && (m_nSpawnJuniorCount == 1))
                {
                    SpawnBossChild(m_nSpawnJuniorCount);
                    m_nSpawnJuniorCount++;
                }
                else
                {
                    // Roll 0 to 99: a value below m_NormalAttackPercent picks a normal attack, so
                    // 30 gives 30 percent. Otherwise a close attack is tried before a random
                    // pattern.
                    int percent = UnityEngine.Random.Range(0, 100);
                    if (percent < m_NormalAttackPercent)
                    {
                        NormalAttack();
                    }
                    else
                    {
                        if (!DownwardAttack())
                        {
                            RandomPattern();
                        }
                    }
                }
            }
            else
            {
                MustPattern();
            }
        }
    }

    /// <summary>
    /// Plays the summon animation and sets SpawnChild; the children are released by the animation
    /// handlers. Without that animation nothing changes and the boss stays Idle.
    /// </summary>
    protected void SpawnBossChild(int _spawnIndex)
    {
        Spine.Animation anim = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strChildSpawnName);
        if (null == anim)
        {
            return;
        }
        state = State.SpawnChild;
        SetAnimation(0, m_strChildSpawnName);
    }

    /// <summary>
    /// Half the rolls choose the close attack and half the range attack. If the target is already
    /// in range the attack starts now; otherwise the attack's radius, delay and starter are stored
    /// and the boss walks toward the target at moveSpeed.
    /// </summary>
    protected virtual void NormalAttack()
    {
        int percent = UnityEngine.Random.Range(0, 100);

        if (percent < 50)
        {
            if (RangeSearch(CloseAttack_Radius))
            {
                // Without the close animation this returns with the state still Idle, so
                // Update_Idle chooses again on the next frame.
                Spine.Animation anim = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strCloseAttackName);
                if (null == anim)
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

        // In Search, RangeMove stops the walk once in range and then fires AttackSelectDelegate.
        state = State.Search;
        m_bRangeSearching = true;
        Transform closeTarget = GetCloseTarget();
        MoveDirection targetDir = GetDir(closeTarget.position);
        Move(targetDir, moveSpeed, closeTarget.position);
    }

    /// <summary>
    /// Rolls 0 to 99 against the cumulative percentPatten thresholds. A pattern whose radius
    /// already covers the target starts at once; otherwise the boss walks toward the target at that
    /// pattern's Speed value, and Move replaces any speed below 1 with moveSpeed.
    /// </summary>
    protected virtual void RandomPattern()
    {
        float selectMoveSpeed = moveSpeed;
        int rand = UnityEngine.Random.Range(0, 100);
        if (rand < percentPatten[0])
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
                selectMoveSpeed = Attack1_Speed;
                AttackSelectDelegate = Start_Pattern_1;
                reserveState = State.Attack1;
            }
        }
        else if (rand < percentPatten[1])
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
                selectMoveSpeed = Attack2_Speed;
                AttackSelectDelegate = Start_Pattern_2;
                reserveState = State.Attack2;
            }
        }
        else if (rand < percentPatten[2])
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
                selectMoveSpeed = Attack3_Speed;
                AttackSelectDelegate = Start_Pattern_3;
                reserveState = State.Attack3;
            }
        }
        else if (rand < percentPatten[3])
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
                selectMoveSpeed = Attack4_Speed;
                AttackSelectDelegate = Start_Pattern_4;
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
                selectMoveSpeed = Attack5_Speed;
                AttackSelectDelegate = Start_Pattern_5;
                reserveState = State.Attack5;
            }
        }

        state = State.Search;
        m_bRangeSearching = true;
        Transform closeTarget = GetCloseTarget();
        MoveDirection targetDir = GetDir(closeTarget.position);
        Move(targetDir, selectMoveSpeed, closeTarget.position);
    }
    /// <summary>
    /// Same flow as RandomPattern for the forced m_MustPatternNum. Each PatternN returns -1 when it
    /// started its attack, which ends this call; any other return is the approach speed. Unlike
    /// RandomPattern, reserveState is not set.
    /// </summary>
    protected void MustPattern()
    {
        float selectMoveSpeed = moveSpeed;
        switch (m_MustPatternNum)
        {
            case 1:
            {
                selectMoveSpeed = Pattern1();
                if (selectMoveSpeed < 0) return;
            }
                break;
            case 2:
            {
                selectMoveSpeed = Pattern2();
                if (selectMoveSpeed < 0) return;
            }
                break;
            case 3:
                {
                selectMoveSpeed = Pattern3();
                if (selectMoveSpeed < 0) return;
            }
                break;
            case 4:
                {
                selectMoveSpeed = Pattern4();
                if (selectMoveSpeed < 0) return;
            }
                break;
            case 5:
                {
                selectMoveSpeed = Pattern5();
                if (selectMoveSpeed < 0) return;
            }
                break;
        }

        state = State.Search;
        m_bRangeSearching = true;
        Transform closeTarget = GetCloseTarget();
        MoveDirection targetDir = GetDir(closeTarget.position);
        Move(targetDir, selectMoveSpeed, closeTarget.position);
    }

    /// <summary>
    /// A return of -1 signals that the attack already started; otherwise the search is prepared and
    /// the approach speed returned. Pattern2 to Pattern5 follow the same shape.
    /// </summary>
    private float Pattern1()
    {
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

    private float Pattern2()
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

    private float Pattern3()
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

    private float Pattern4()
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

    private float Pattern5()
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

    /// <summary>
    /// Flashes the boss and sets isDie once HP is zero or below.
    /// </summary>
    protected virtual void Damaged()
    {
        PlayFlashEffect();
        if (BossObject.GetHp() <= 0)
        {
            isDie = true;
        }
    }

    /// <summary>
    /// Compares x only; equal x gives None, and Move then leaves the locomotion direction and
    /// animation untouched.
    /// </summary>
    protected MoveDirection GetDir(Vector3 target)
    {
        if (target.x - transform.position.x > 0)
        {
            return MoveDirection.Right;
        }
        else if (target.x - transform.position.x < 0)
        {
            return MoveDirection.Left;
        }
        else
        {
            return MoveDirection.None;
        }
    }

    /// <summary>
    /// Without a current controller the boss targets itself, giving distance 0: RangeSearch then
    /// reports in range and GetDir returns None.
    /// </summary>
    protected Transform GetCloseTarget()
    {
        if (Battle.Instance.CurController != null)
        {
            return Battle.Instance.CurController.Center;
        }
        else
        {
            return transform;
        }
    }

    /// <summary>
    /// Radii below 10 are raised to 20, so a table radius of 0 still needs the target within 20
    /// units on x. Only horizontal distance counts, and the test is inclusive.
    /// </summary>
    protected virtual bool RangeSearch(float range)
    {
        if (range < 10)
        {
            range = 20f;
        }
        Transform closeTarget = GetCloseTarget();
        float distance = Mathf.Abs(closeTarget.position.x - transform.position.x);
        if (distance > range)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Unlike RangeSearch, no minimum radius is applied, and a missing CloseWeapon disables the
    /// close attack entirely.
    /// </summary>
    protected bool CloseAttackSearch(float range)
    {
        if (CloseWeapon == null)
            return false;
        Transform closeTarget = GetCloseTarget();
        float distance = Mathf.Abs(closeTarget.position.x - transform.position.x);
        if (distance > range)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sets state None so Update runs no handler during the wait. After a finished attack it rests
    /// t seconds, plays the idle sound and loop, then goes Idle; Update_Idle measures the same
    /// delay from MoveStop, so it can act as soon as Idle is set. While a search is still flagged,
    /// it instead walks straight back to appearTran.
    /// </summary>
    protected virtual IEnumerator SetIdle(float t)
    {
        BasicDelayTime = t;
        state = State.None;
        if (!m_bRangeSearching)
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
    /// The entrance walks left, so arrival is when the boss x drops below the target x. The fight
    /// starts at arrival, and the first idle follows one second later.
    /// </summary>
    protected virtual void UpdateAppearMove()
    {
        if (m_vTargetPos.x > transform.position.x)
        {
            MoveStop();
            StartCoroutine(SetIdle(1f));
            SetBossStart();
        }
    }

    /// <summary>
    /// Two-frame handoff: while walking, the boss is stopped once in range, and MoveStop sets the
    /// direction to None, so the next call fires the stored attack. If the walk began with None
    /// because the target shared the boss x, the attack fires on the first call.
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
    /// Moving right, the walk ends when the boss reaches or passes either the target or appearTran;
    /// moving left, only when it passes the target. Either way the rest uses the chosen attack's
    /// delay.
    /// </summary>
    protected virtual void RangeMoveReturn()
    {
        if (m_Direction == MoveDirection.Right)
        {
            if ((m_vTargetPos.x <= transform.position.x) || (appearTran.position.x <= transform.position.x))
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
    /// Speeds below 1, including 0, are replaced by moveSpeed. Direction None skips the locomotion
    /// and animation calls but still records speed, target and direction. The step sound starts
    /// only when the move animation exists.
    /// </summary>
    protected virtual void Move(MoveDirection _direction, float speed, Vector3 position)
    {
        if(speed < 1) speed = moveSpeed;
        if (_direction == MoveDirection.Right)
        {
            locomotion.Move(MSDirection.Right, 1, false, 0);
            Spine.Animation anim = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strMoveString_R);
            if (null != anim)
            {
                PlaySound("boss_step");
                SetAnimation(0, m_strMoveString_R, true);
            }
        }
        else if (_direction == MoveDirection.Left)
        {
			locomotion.Move(MSDirection.Left, 1, false, 0);
            Spine.Animation anim = skeletonAnim.state.Data.skeletonData.FindAnimation(m_strMoveString_L);
            if (null != anim)
            {
                PlaySound("boss_step");
                SetAnimation(0, m_strMoveString_L, true);
            }
        }
        
        locomotion.moveSpeed = speed;
        m_vTargetPos = position;
        m_Direction = _direction;
    }

    /// <summary>
    /// Also stamps currentTime, which starts the idle delay, and clears the search flag.
    /// </summary>
    protected void MoveStop()
    {
		m_bRangeSearching = false;
		locomotion.moveSpeed = 0;
        currentTime = Time.time;
        m_Direction = MoveDirection.None;
        MasterAudio.StopAllOfSound("boss_step");
    }
    
    protected void CloseRangeEnter()
    {
        _closeRange = true;
    }

    protected void CloseRangeExit()
    {
        _closeRange = false;
    }

    protected bool CloseAttack()
    {
        if (CanCloseAttack())
        {
            state = State.CloseAttack;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tints the skeleton (by default R 1, G 0.4, B 0.1) and resets it to pure white after 0.1 s,
    /// so a colour set elsewhere is not kept.
    /// </summary>
    protected void PlayFlashEffect(float _red = 1.0f, float _green = 0.4f, float _blue = 0.1f)
    {
        skeletonAnim.skeleton.R = (_red);
        skeletonAnim.skeleton.G = (_green);
        skeletonAnim.skeleton.B = (_blue);

        StartCoroutine(StopFlashEffect(0.1f));
    }

    IEnumerator StopFlashEffect(float _duration)
    {
        yield return new WaitForSeconds(_duration);
        skeletonAnim.skeleton.R = (1.0f);
        skeletonAnim.skeleton.G = (1.0f);
        skeletonAnim.skeleton.B = (1.0f);
    }

    /// <summary>
    /// Hit feedback: a flash, plus the hit sound when the roll of 1 to 100 is below 70, which is 69
    /// of 100 values.
    /// </summary>
    protected void BeginState()
    {
        PlayFlashEffect();
        int r = UnityEngine.Random.Range(1, 101);
        if (r < 70)
        {
            PlaySound("boss_death_hit");
        }
    }

    /// <summary>
    /// Requires m_CloseAttackEffect to be assigned. Places the effect 200 units left of and 50
    /// above the boss, 10 units beyond the target in z; Update hides it again once it stops.
    /// </summary>
    protected virtual void CreateCloseAttackEffect()
    {
        m_CloseAttackEffect.gameObject.SetActive(true);
        Vector3 vPos = new Vector3(transform.position.x - 200, transform.position.y + 50, GetCloseTarget().position.z + 10);
        m_CloseAttackEffect.transform.position = vPos;
    }

    protected Transform GetHeroTrans()
    {
        return GetCloseTarget();
    }

    private void SetSlugChange()
    {
        m_SlugGameObject = UnityEngine.GameObject.FindWithTag("Slug");
    }

    protected virtual void StopAllEffects()
    {
    }

    /// <summary>
    /// Sets SearchReturn and walks toward appearTran at moveSpeed. When the boss is already at that
    /// x it walks left, and RangeMoveReturn ends the walk once the boss passes the target.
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

    /// <summary>
    /// Needs CloseWeapon; the position and transform overloads below check distance only.
    /// </summary>
    protected bool CanCloseAttack()
    {
        return CloseAttackSearch(CloseAttack_Radius);
    }

    /// <summary>
    /// Horizontal distance only, inclusive, without the CloseWeapon requirement.
    /// </summary>
    protected bool CanCloseAttack(Vector3 _vPos)
    {
        return Mathf.Abs(transform.position.x - _vPos.x) <= CloseAttack_Radius;
    }

    protected bool CanCloseAttack(Transform _transform)
    {
        return Mathf.Abs(transform.position.x - _transform.position.x) <= CloseAttack_Radius;
    }

    /// <summary>
    /// Acts on the hero and slug only when present and not dead; the tagged objects must carry
    /// HeroObject and SlugObject components.
    /// </summary>
    protected void KnockBack(int _damage, int _x = -1000, int _y = 1000)
    {
        if (m_HeroGameObject != null)
        {
            if (!m_HeroGameObject.GetComponent<HeroObject>().IsDead)
            {
                KnockBack(m_HeroGameObject.transform, _damage, _x, _y);
            }
        }

        if (m_SlugGameObject != null)
        {
            if (!m_SlugGameObject.GetComponent<SlugObject>().IsDead)
            {
                KnockBack(m_SlugGameObject.transform, _damage, _x, _y);
            }
        }
    }

    protected void showDanage(int _damage)
    {
        if (m_SlugGameObject != null)
        {
        }

        if (m_HeroGameObject != null)
        {
        }
    }

    protected void KnockBack(Transform _transform, int _damage, int _x = -1000, int _y = 1000)
    {
    }

    /// <summary>
    /// Clears the stun flag for whichever unit the message names.
    /// </summary>
    protected void OnFinishStun(EObjectTags _tag)
    {
        if (_tag == EObjectTags.Hero)
        {
            m_HeroStun = false;
        }
        else if (_tag == EObjectTags.Slug)
        {
            m_SlugStun = false;
        }
    }

    /// <summary>
    /// Replaces whatever plays on the track; loop defaults to false.
    /// </summary>
    protected virtual void SetAnimation(int trackIndex, string animationName, bool loop = false)
    {
        skeletonAnim.state.SetAnimation(trackIndex, animationName, loop);
    }

    protected void PlaySound(string soundName)
    {
        if (string.IsNullOrEmpty(soundName)) return;
        MasterAudio.PlaySound(soundName);
    }

    /// <summary>
    /// Clears the Spine animation and drops the reference when the component is destroyed.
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
    /// Stopping coroutines also cancels SetIdle and any pending flash restore, leaving the tint as
    /// it is.
    /// </summary>
    protected virtual void ClearAllCommands()
    {
        StopAllCoroutines();
        StopAllEffects();
    }
}
