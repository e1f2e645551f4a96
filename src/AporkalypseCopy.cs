/*
 * Runs a boss that enters with a looping Appear animation, then patrols between two marker
 * transforms while playing bone-attached effects. During patrol it damages the hero whenever the
 * hero's x lies inside an active damage range, and it fires its Attack2 weapon at the closest
 * target about every five seconds. Spine animation-complete callbacks move it between phases:
 * Appear starts the fight, Appear_Top lifts the boss for the bomb phase, and Appear_Down returns
 * it to patrol. Once health falls below half, a one-time bomb phase pauses spawned children and
 * cycle-call spawners, fires Attack5 from above the hero ten times, then drops the boss at the
 * hero's x. While is_boom_attacking is set, patrol, damage checks and Attack2 fire are all
 * suspended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;
using Spine;

public class AporkalypseCopy : MSBossBase
{
	public MSWeapon m_Attack2Weapon;
	public MSWeapon m_Attack4Weapon;
    public MSWeapon m_Attack5Weapon;
    //패턴 이펙트(공격)
    public Transform m_PublicTransform;
    public ParticlePlayer[] m_1stPatternEffect;
    public ParticlePlayer m_TeleportEffect1;
    public ParticlePlayer m_TeleportEffect2;
    public ParticlePlayer _particlePlayer;
    /// <summary>
    /// Midpoint between the last sector's left and right player markers, e.g. 0 and 1000 give 500;
    /// set by BossAppear and NextSectorEnable.
    /// </summary>
    private float m_AreaCenter = 0f;
    private MoveDirection m_FireDirection;
    /// <summary>
    /// m_ElapsedTime only grows after the boss has appeared; m_LastTime marks the last five-second
    /// Attack2 window.
    /// </summary>
    private float m_ElapsedTime = 0f;
    private float m_LastTime = 0f;
    [SerializeField]
    public Transform LeftTran;
    public Transform RightTran;
    public Attack2Set _attack2Set;

    private Vector3 m_BasePosition = Vector3.zero;
    private float m_TelePortMinX = 0f;
    private float m_TelePortMaxX = 0f;

    private int m_attack1Count = 0;
    public float m_Height;
    public List<SpawnType> cycleCallList = new List<SpawnType>();
    private Bone[] _bone;
    /// <summary>
    /// These flags record which marker the current move targets, so the patrol does not reissue the
    /// same move every frame.
    /// </summary>
    private bool ismovingLeft, ismovingRight;
    /// <summary>
    /// boom_count only ever increments, so the bomb phase starts at most once per instance.
    /// boom_times counts bomb volleys within one phase.
    /// </summary>
    private int boom_count;
    private int boom_times;
    private bool is_boom_attacking;
    private float m_LastEffectDamageTime = 0f;
    /// <summary>
    /// Starts the fight. The teleport bounds come from the last sector in the camera controller's
    /// list. The boss then follows the appear setup, activates the cycle-call spawners and begins
    /// pattern 1. It is reached when the Appear animation completes.
    /// </summary>
    public override void BossAppear()
    {
        base.BossAppear();
        locomotion.EnableGravity(true);
        Sector[] _sectorObjects = CameraController._instance._sectorObjects;
        m_SectorIndex = _sectorObjects.Length - 1;
        if (_sectorObjects[m_SectorIndex] != null)
        {
            m_TelePortMinX = _sectorObjects[m_SectorIndex].playerL.transform.position.x;
            m_TelePortMaxX = _sectorObjects[m_SectorIndex].playerR.transform.position.x;
            m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX) * 0.5f;
        }
        UpdateAppearMove();
        SpawnCycleCallEnemy();
        Start_Pattern_1();
    }

    public override void BossPreAppear()
    {
        transform.position = appearTran.position;
        SetAnimation(0, "Appear", true);
    }

    protected override void UpdateAppearMove()
    {
        transform.position = appearTran.position;

        EnemyData.IgnoreSearch = false;
        EnemyData.IgnoreTarget = false;
        MoveStop();
        StartCoroutine(SetIdle(1f));
        // Outside boss mode the normal boss start runs; in boss mode the boss-mode battle starts
        // instead.
        if (!UIBossMode.IsBossMode)
        {
            SetBossStart();
        }
        else
        {
            StartBossModeBattle();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (_particlePlayer != null)
        {
            _particlePlayer.Stop();
        }
    }

    /// <summary>
    /// Both pattern-1 effects are bound to this skeleton. Effect 0 follows bone effect_left and
    /// effect 1 follows effect_right, so the array needs at least two entries. Gravity stays off
    /// until BossAppear turns it on.
    /// </summary>
    public override void Start()
	{
		base.Start();

        m_strPattern1Name = "Attack";
        m_strPattern2Name = "Attack";
        m_strPattern4Name = "Appear_Down";
        m_strPattern3Name = "Appear_Top";
        //패턴1에 쓰일 이펙트 초기화
        for (int i = 0; i < m_1stPatternEffect.Length; i++)
        {
            m_1stPatternEffect[i].Stop();
            m_1stPatternEffect[i].GetComponent<GFollowBone>()._skeletonAnimation = skeletonAnim;
        }
        m_1stPatternEffect[0].GetComponent<GFollowBone>().FindBone("effect_left");
        m_1stPatternEffect[1].GetComponent<GFollowBone>().FindBone("effect_right");

        locomotion.EnableGravity(false);

        // Each weapon reloads its property row from the weapon table using its own configured
        // index and takes this boss's damage and type.
        m_Attack2Weapon.OwnerDamage = Attack2_Damage;
        m_Attack2Weapon.Property = MSEnemyWeaponInfoTable.Get(m_Attack2Weapon.Property.WeaponIndex);
        m_Attack2Weapon.MSObjectType = EnemyData.Info.BossType;

        m_Attack5Weapon.OwnerDamage = Attack5_Damage;
        m_Attack5Weapon.Property = MSEnemyWeaponInfoTable.Get(m_Attack5Weapon.Property.WeaponIndex);
        m_Attack5Weapon.MSObjectType = EnemyData.Info.BossType;

        //콜라이더 체크
        GetComponent<CharacterController>().height = m_Height;

        locomotion.moveSpeed = 0f;
        int length = GameObject.FindGameObjectsWithTag("Sector").Length;

        MSUtil.SetRenderQueue(gameObject, 3000);

        // Bones Enemy1 and Enemy2 anchor the spawned children in UpdateSpawnChildPos, child i
        // following bone i.
        _bone = new Bone[2];
        _bone[0] = skeletonAnim.skeleton.FindBone("Enemy1");
        _bone[1] = skeletonAnim.skeleton.FindBone("Enemy2");

        moveSpeed = 100;

        InitSpawnCycleCall();
    }

    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);
        switch (e.Event.Data.Name)
        {
            case "Action1":
                break;

        }
    }

    public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);
        // The string form of sender is matched against animation names to chain phases.
        switch (sender.ToString())
        {
            case "Appear_Top":
                GoToUpPosition();
                break;
            // Ends the bomb phase: all bomb state is reset, children and spawners restart, and
            // pattern 1 resumes patrolling.
            case "Appear_Down":
                state = State.Idle;
                boom_times = 0;
                is_boom_attacking = false;
                ResumeSpawnChildren();
                SpawnCycleCallEnemy();
               Start_Pattern_1();

                break;
            case "Attack":
                break;
            case "Attack2":
                break;
            case "Appear":
                BossAppear();
                break;
        }
    }
    /// <summary>
    /// Each enemy spawned by the first start spawner is placed at its bone's world position offset
    /// by this object's position, plus 20 in y. This works because GetComponentInParent finds the
    /// object's own Transform first.
    /// </summary>
    public override void UpdateSpawnChildPos()
    {
        if (_startSpawnChild.Length > 0 && _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count > 0 && _bone != null)
        {
            for (int i = 0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count; i++)
            {
                Vector3 _position = _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].transform.position;
                Vector3 locationPosition = GetComponentInParent<Transform>().position;
                _position.x = _bone[i].WorldX +locationPosition.x;
                _position.y = _bone[i].WorldY +locationPosition.y+20;
                _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].transform.position = _position;
            }
        }
    }
    void PauseSpawnChildren()
    {
        for (int i = 0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count; i++)
        {
            _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].GetComponent<MSGameObject>().PauseController(this);
        }
    }
    void ResumeSpawnChildren()
    {
        for (int i = 0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count; i++)
        {
            _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].GetComponent<MSGameObject>().ResumeController(this);
        }
    }
    /// <summary>
    /// Called every frame from Update. For example, with _firstHp 1000 the phase starts once lastHp
    /// drops below 500.
    /// </summary>
    void GetBoomAttack()
    {
        if (lastHp < (_firstHp * 0.5f)&&boom_count==0)
        {
            StartBoomArttack();
           boom_count++;
        }
    }
    /// <summary>
    /// Appear_Top plays once; its completion lifts the boss via GoToUpPosition.
    /// </summary>
    void StartBoomArttack()
    {
        if(!is_boom_attacking)
        {
            SetAnimation(0, m_strPattern3Name, false);
            PauseSpawnChildren();
            StopSpawnCycleCallEnemy();
            is_boom_attacking = true;
            for (int i = 0; i < m_1stPatternEffect.Length; i++)
            {
                m_1stPatternEffect[i].Stop();
            }
        }

    }

    /// <summary>
    /// Runs when the landing tween ends. Clearing both move flags lets Pattern1_Fire start a fresh
    /// left move.
    /// </summary>
    void StopBoomArttack()
    {
        MoveStop();
        ismovingLeft = false;
        ismovingRight = false;
    }
    protected override void RangeMove(float range)
    {
    }

    
    protected override void Update()
    {
        base.Update();
        if (!m_bBossAppear)
            return;

        m_ElapsedTime += Time.deltaTime;
        // The window advances even when the boss is dead or in the bomb phase, so that volley is
        // skipped rather than delayed.
        if ((m_ElapsedTime - m_LastTime) > 5f)
        {
            m_LastTime = m_ElapsedTime;
            if (!isDie&&!is_boom_attacking)
            {

              m_Attack2Weapon.FireTarget(GetCloseTarget());
              m_Attack2Weapon.Fire();


            }

        }

        // Patrol and damage checks run only in these three states; the bomb phase's Attack5 state
        // skips them.
        switch (state)
        {
            case State.Idle:
                UpdateAttackMove();
                break;
            	case State.Attack: UpdateAttackMove(); break;
            case State.Attack1: UpdateAttackMove(); break;
        }
        GetBoomAttack();

    }
    /// <summary>
    /// Invoked once a second by startDropBoom. Volleys 1 to 10 fire at the hero; the 11th call
    /// lands the boss instead.
    /// </summary>
    void boomAttack()
    {
        boom_times++;
        if (boom_times > 10)
        {
            GoToHeroPosition();
           
        }
       else
        {
         TeleportToHero();
        
        }
    }

  
    /// <summary>
    /// Ping-pongs between LeftTran and RightTran: reaching or passing the right marker turns the
    /// boss left, and the reverse at the left marker.
    /// </summary>
    void UpdateAttackMove()
    {
        if(is_boom_attacking)
        {
            return;
        }
        if (transform.position.x >= RightTran.position.x&&!ismovingLeft)
        {
            MoveLeft();

        }
        else if (transform.position.x <= LeftTran.position.x && !ismovingRight)
        {
            MoveRight();

        }

        // In Idle, Attack and Attack1 states a damage check starts at most once every 0.25 s.
        if (Time.time - m_LastEffectDamageTime >= 0.25f)
        {
            m_LastEffectDamageTime = Time.time;
            StartCoroutine(attackEffectDamage());
        }
    }
    /// <summary>
    /// The hero is found by tag in the character list. A damage range counts when the hero's x lies
    /// within its center plus or minus half its collider's width. Overlapping ranges each deal
    /// Attack2_Damage.
    /// </summary>
    IEnumerator attackEffectDamage()
    {
        MSGameObject Hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
        if (Hero != null)
        {
            Transform hero_trans = Hero.gameObject.transform;
            for (int i = 0; i < _attack2Set._damageRanges.Length; i++)
            {
                if (Hero.transform.position.x >= (_attack2Set._damageRanges[i].transform.position.x - (_attack2Set._damageRanges[i].collider.bounds.size.x / 2)))
                {
                    if (Hero.transform.position.x <= (_attack2Set._damageRanges[i].transform.position.x + (_attack2Set._damageRanges[i].collider.bounds.size.x / 2)))
                    {
                        showDanage(Attack2_Damage);
                    }
                }
            }

        }
        yield return new WaitForSeconds(0.25f);//무적
    }
   void MoveLeft()
    {
        ismovingLeft =true ;
        ismovingRight = false;
       
       
        MoveDirection moveDir = GetDir(LeftTran.position);
        Move(moveDir, moveSpeed,LeftTran.position);
    }
    void MoveRight()
    {
       
        ismovingLeft = false;
        ismovingRight = true;
      
        MoveDirection moveDir = GetDir(RightTran.position);
        Move(moveDir, moveSpeed, RightTran.position);
    }
   

    /// <summary>
    /// Recomputes the same teleport bounds and center as BossAppear.
    /// </summary>
    protected override void NextSectorEnable()
    {
        Sector[] _sectorObjects = CameraController._instance._sectorObjects;
        m_SectorIndex = _sectorObjects.Length - 1;
        if (_sectorObjects[m_SectorIndex] != null)
        {
            m_TelePortMinX = _sectorObjects[m_SectorIndex].playerL.transform.position.x;
            m_TelePortMaxX = _sectorObjects[m_SectorIndex].playerR.transform.position.x;
            m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX) * 0.5f;
        }
    }

    /// <summary>
    /// This and the other empty overrides switch off the base class behaviour for these hooks.
    /// </summary>
    protected override void Update_Idle()
    {
    }

    protected override void RangeMoveReturn()
    {

    }


    protected override void RandomPattern()
    {
    }
    protected override void StopAllEffects()
    {
        for (int i = 0; i < m_1stPatternEffect.Length; i++)
        {
            m_1stPatternEffect[i].Stop();
        }

    }





    //공격1 (땅)
    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();
        m_BasePosition = transform.position;
        StartCoroutine(Pattern1_Fire());

    }

    /// <summary>
    /// Each effect starts 0.2 s after the previous one with the attack sound. The damage ranges are
    /// then enabled, and patrol starts leftward if no move is under way.
    /// </summary>
    IEnumerator Pattern1_Fire()
    {
        yield return new WaitForSeconds(0.2f);
        SetAnimation(0, m_strPattern1Name, true);
        bool bHero = true;

        m_attack1Count = 0;
        for (int i=0;i<m_1stPatternEffect.Length;i++){
            PlaySound(m_Attack1Sound);
            if (!m_1stPatternEffect[i].IsPlaying)
                m_1stPatternEffect[i].Play();
            yield return new WaitForSeconds(0.2f);
        }
        for (int i = 0; i < _attack2Set._damageRanges.Length; i++)
        {
            _attack2Set._damageRanges[i].SetActive(true);
        }
        if (!ismovingLeft&&!ismovingRight)
        {
            MoveLeft();
        }

        yield return new WaitForSeconds(Attack1DelayTime);
        state = State.Idle;
    }

 

    protected override void Update_Pattern_1()
    {
        base.Update_Pattern_1();
    }

    protected override void Start_Pattern_2()
    {
    }
    protected override void Update_Pattern_2()
    {
    }
    protected override void Start_Pattern_3()
    {

    }
    protected override void Update_Pattern_3()
    {
    }
    protected override void Start_Pattern_4()
    {
       
    }
    /// <summary>
    /// The shot is launched from 800 units above the hero and aimed at the hero's current position.
    /// </summary>
    void TeleportToHero()
    {

        Vector3 heroPos= GetHeroTrans().position;
        Vector3 firePos = new Vector3(heroPos.x, heroPos.y + 800, heroPos.z);
        m_Attack5Weapon.FireTarget(heroPos);
        m_Attack5Weapon.Fire(firePos);

    }
    /// <summary>
    /// Plays Attack5_Type2 with the second teleport effect and sound; ComeBack only waits 2.5 s.
    /// </summary>
    void DelayedAttack4()
    {
        SetAnimation(0, "Attack5_Type2", false);
        m_TeleportEffect2.Play();
        PlaySound(m_Attack4Sound);
        StartCoroutine(ComeBack(this.transform.position));
    }

    IEnumerator ComeBack(Vector3 _vPos)
    {
        yield return new WaitForSeconds(2.5f);
    }

    protected override void Update_Pattern_4()
    {
    }
    protected override void Start_Pattern_5()
    {
    }
    void DelayedAttack5()
    {
         m_Attack5Weapon.Fire(MSDirection.Down);

    }
    /// <summary>
    /// Places the boss 300 above the appear height at the hero's x and stops the repeating
    /// boomAttack. It then plays Appear_Down and tweens down to the appear height over 1.5 s.
    /// </summary>
    void GoToHeroPosition()
    {
        Vector3 _pos = new Vector3(GetHeroTrans().position.x, appearTran.position.y + 300, appearTran.position.z);
        transform.position = _pos;
        CancelInvoke();
        SetAnimation(0, m_strPattern4Name, false);

        Vector3 _pos1 = new Vector3(GetHeroTrans().position.x, appearTran.position.y, appearTran.position.z);
        TweenParms position = new TweenParms().Prop("position", _pos1).OnComplete(this.StopBoomArttack);
        HOTween.To(transform, 1.5f, position);
    }
    /// <summary>
    /// Raises the boss 400 units over 0.5 s and then starts the bomb volleys.
    /// </summary>
    void GoToUpPosition()
    {
        Vector3 _pos = new Vector3(transform.position.x, transform.position.y + 400, transform.position.z);
        TweenParms position = new TweenParms().Prop("position", _pos).OnComplete(this.startDropBoom);
        HOTween.To(transform, 0.5f, position);
       
    }
    /// <summary>
    /// Gravity and motion are cleared so the boss stays where the tween left it while the volleys
    /// run.
    /// </summary>
    void startDropBoom()
    {
        locomotion.EnableGravity(false);
        locomotion.moveDirection.x = 0.0f;
        locomotion.moveDirection.y = 0.0f;
        state = State.Attack5;
        InvokeRepeating("boomAttack", 1f, 1f);
        MoveStop();
    }
    /// <summary>
    /// Turns gravity back on and returns to Idle after Attack5DelayTime.
    /// </summary>
    void DelayedBasePattern()
    {
        locomotion.EnableGravity(true);
        StartCoroutine(SetIdle(Attack5DelayTime));
    }
    protected override void Update_Pattern_5()
    {
        base.Update_Pattern_5();
    }
    //공격3 (하늘에서 → 지면)
    protected override bool DownwardAttack()
    {
        if (!CloseAttack()){
            return false;
        }
        Start_Pattern_4();
        return true;
    }

   

    protected override void NormalAttack()
    {
    }



    protected override void GoToAppearPosition()
    {
        //몬스터를 등장시키지는 않기로 결정.
        state = State.Idle;
    }

    protected override void Start_CloseAttack()
    {
        base.Start_CloseAttack();
        Start_Pattern_4();
        
    }

    protected override void Start_RangeAttack()
    {
        base.Start_RangeAttack();
        Start_Pattern_1();
    }

    /// <summary>
    /// Stores the delay, loops Idle, and sets the Idle state only after the wait ends.
    /// </summary>
    protected override System.Collections.IEnumerator SetIdle(float t)
    {
        BasicDelayTime = t;
        SetAnimation(0, "Idle", true);
        yield return new WaitForSeconds(t);
        state = State.Idle;
    }
    /// <summary>
    /// Only _damageRanges is read here: Pattern1_Fire activates these objects, and
    /// attackEffectDamage tests their x extents.
    /// </summary>
    [System.Serializable]
    public class Attack2Set
    {
        public GameObject[] _hitEffects;
        public float[] _delayTime;
        public GameObject[] _damageRanges;

    }
    /// <summary>
    /// Each spawner is set up for the sector count returned by the Lua stage manager and stays
    /// inactive until SpawnCycleCallEnemy runs.
    /// </summary>
    private void InitSpawnCycleCall(){
		int curSect = Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
		
        if (cycleCallList != null && cycleCallList.Count > 0)
        {
			for(int i = 0; i < cycleCallList.Count; i++){ 
				SpawnType MS = cycleCallList[i].gameObject.GetComponent<SpawnType>();
				MS.sector = curSect;
                MS.BossModeSpawnEnemySetting(MS.sector);
                cycleCallList[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// SendMessage calls, on each spawner, the method whose name matches its Type value.
    /// </summary>
    private void SpawnCycleCallEnemy()
    {
        for (int i = 0; i < cycleCallList.Count; i++)
        {
            cycleCallList[i].gameObject.SetActive(true);
            cycleCallList[i].gameObject.SendMessage(cycleCallList[i].gameObject.GetComponent<SpawnType>().Type.ToString());
        }
    }
    /// <summary>
    /// Deactivating the spawners is how the bomb phase halts cycle spawns; SpawnCycleCallEnemy
    /// reactivates them.
    /// </summary>
    private void StopSpawnCycleCallEnemy()
    {
        for (int i = 0; i < cycleCallList.Count; i++)
        {
            cycleCallList[i].gameObject.SetActive(false);
        }
    }
}
