/*
 * Drives a Spine-animated hermit boss on top of MSBossBase. Awake maps the pattern slots to
 * animation names and sound keys, OnEnable and Start bind MSWeapon components on scene transforms,
 * and Update pairs those transforms with skeleton bones once the boss has appeared. Each
 * Start_Pattern method plays an animation and begins its attack. Spine events then time the hits
 * (bubble volley, melee knockback), and animation-completion callbacks pick the next step, such as
 * chaining the shockwave into the melee or heading back to the appear position. The Attack3Range
 * enter/exit flag gates the shockwave pull, and DustEffect spaces out dust puffs while the boss
 * moves.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Spine;

public class HugeHermit : MSBossBase {

    /// <summary>
    /// Skeleton bones looked up by name in OnEnable; Update passes each one, with the matching
    /// public transform below, to UpdateTransformByBone every frame.
    /// </summary>
    private Bone _weaponPointBoneA = null;
    private Bone _weaponPointBoneB = null;
    private Bone _weaponPointBoneC = null;
    private Bone _weaponLaser_PointBone1 = null;
    private Bone _weaponLaser_PointBone2 = null;

    /// <summary>
    /// Transform A carries the bubble MSWeapon, the two laser transforms carry the laser MSWeapons
    /// and look-at components, and transform B's height is where the shockwave pulls targets.
    /// </summary>
    public Transform weaponBoneATrans = null;
    public Transform weaponBoneBTrans = null;
    public Transform weaponBoneCTrans = null;
    public Transform weaponLaserBone1Trans = null;
    public Transform weaponLaserBone2Trans = null;
    /// <summary>
    /// Pattern 1 switches on and plays the laser effects, and Update hides them once LaserParticle1
    /// has stopped; the shockwave effect Attack3Particle is hidden the same way when it stops.
    /// </summary>
    public ParticleSystem LaserParticle1 = null;
    public ParticleSystem LaserParticle2 = null;
    public ParticleSystem Attack3Particle = null;
    /// <summary>
    /// Aim points for the two lasers; delayLaser moves them before each laser shot.
    /// </summary>
    public Transform TargetPos1 = null;
    public Transform TargetPos2 = null;

    MSWeapon WeaponBubble = null;
    MSWeapon WeaponLaser1 = null;
    MSWeapon WeaponLaser2 = null;

    GObjectLookAtTarget WeaponTaget1 = null;
    GObjectLookAtTarget WeaponTaget2 = null;

    /// <summary>
    /// Inspector range for the random leftward distance of each bubble shot, plus the four Invoke
    /// delays in seconds counted from the Event_Shot1 event.
    /// </summary>
    public float Attack2_DistanceMin = 0.0f;
    public float Attack2_DistanceMax = 0.0f;
    public float Attack2_DelayShot1 = 0.0f;
    public float Attack2_DelayShot2 = 0.0f;
    public float Attack2_DelayShot3 = 0.0f;
    public float Attack2_DelayShot4 = 0.0f;

    public TriggerBox Attack3Range = null;
    /// <summary>
    /// True while a target is inside Attack3Range; Attack3RangeEnter sets it and Attack3RangeExit
    /// clears it. Attack3ing marks the shockwave window from its delayed start until the Attack2
    /// animation completes.
    /// </summary>
    private bool _Attack3Range = false;
    private bool Attack3ing = false;
    /// <summary>
    /// When true, completing the melee animation sends the boss right toward appearTran instead of
    /// calling GoToAppearPosition; OnEnable resets it to false.
    /// </summary>
    public bool Attack4ing = false;
    public float attack3Time = 0.0f;

    /// <summary>
    /// Time.time of the last dust puff, read by DustEffect to keep puffs at least 0.5 seconds
    /// apart.
    /// </summary>
    float dustDelayTime = 0.0f;

    protected override void Awake()
    {
        base.Awake();

        // Pattern 1 plays Attack3 (laser), pattern 2 plays Attack1 (bubble volley), pattern 3
        // plays Attack2 (shockwave) and pattern 4 plays Attack_C (melee); pattern 5 has no
        // animation name, and Start_Pattern_5 calls Start_Pattern_1 instead.
        m_strChildSpawnName = "Attack_F";

        m_strCloseAttackName = "Attack_C";

        m_strPattern1Name = "Attack3";			    //원거리 광선 공격.
        m_strPattern2Name = "Attack1";
        m_strPattern3Name = "Attack2";			    //충격파 공격.
        m_strPattern4Name = "Attack_C";      //근접 공격.
        m_strPattern5Name = string.Empty;			// 미사용.

        m_strSummonSound = "boss_hugehermit_summon";
        m_strIdleSound = "boss_hugehermit_idle";
        m_Attack1Sound = "boss_hugehermit_attack01";
        m_Attack2Sound = "boss_hugehermit_attack02";
        m_Attack3Sound = "boss_hugehermit_attack03";
        m_Attack4Sound = "boss_hugehermit_attack04";
        m_DieSound = "boss_hugehermit_die";
    }
    public override void OnEnable()
    {
        base.OnEnable();

        // Bones are looked up again on every enable; Spine's FindBone returns null for a name the
        // skeleton lacks, so these names must match the skeleton data.
        _weaponPointBoneA = skeletonAnim.skeleton.FindBone("Attack_A_Point");
        _weaponPointBoneB = skeletonAnim.skeleton.FindBone("Attack_B_Point");
        _weaponPointBoneC = skeletonAnim.skeleton.FindBone("Attack_C_Point");
        _weaponLaser_PointBone1 = skeletonAnim.skeleton.FindBone("Laser_Point1");
        _weaponLaser_PointBone2 = skeletonAnim.skeleton.FindBone("Laser_Point2");


        // Each weapon is tagged with the boss type from EnemyData. Unity runs OnEnable before
        // Start, so Start can use these references.
        WeaponBubble = weaponBoneATrans.gameObject.GetComponent<MSWeapon>();
        WeaponBubble.MSObjectType = EnemyData.Info.BossType;

        WeaponLaser1 = weaponLaserBone1Trans.gameObject.GetComponent<MSWeapon>();
        WeaponLaser1.MSObjectType = EnemyData.Info.BossType;
        WeaponLaser2 = weaponLaserBone2Trans.gameObject.GetComponent<MSWeapon>();
        WeaponLaser2.MSObjectType = EnemyData.Info.BossType;

        // The look-at components on the laser transforms get their targets in delayLaser.
        WeaponTaget1 = weaponLaserBone1Trans.gameObject.GetComponent<GObjectLookAtTarget>();
        WeaponTaget2 = weaponLaserBone2Trans.gameObject.GetComponent<GObjectLookAtTarget>();
        Attack4ing = false;
    }
    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);
        switch (e.Event.Data.Name)
        {
            case "Event_Shot1":
                {
                    // Four separate timers are scheduled; with delays of 0, 0.2, 0.4 and 0.6, one
                    // bubble leaves at each of those offsets after the event.
                    Invoke("StartAttack2_Fire", Attack2_DelayShot1);
                    Invoke("StartAttack2_Fire", Attack2_DelayShot2);
                    Invoke("StartAttack2_Fire", Attack2_DelayShot3);
                    Invoke("StartAttack2_Fire", Attack2_DelayShot4);
                }
                break;
            case "Event_Shot2":
                {
                    PlaySound(string.Empty);
                }
                break;

            case "Event_Melee1":
                {
                    // The melee hit shakes the camera and spawns the close-attack effect, then
                    // checks the hero and the slug separately; each is knocked back only if it
                    // exists and CanCloseAttack passes for its transform.
                    CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.101f);
                    CreateCloseAttackEffect();

                    if (m_HeroGameObject != null && CanCloseAttack(m_HeroGameObject.transform))
                    {
                        KnockBack(m_HeroGameObject.transform, CloseDamage, -1000, 1000);
                    }

                    if (m_SlugGameObject != null && CanCloseAttack(m_SlugGameObject.transform))
                    {
                        KnockBack(m_SlugGameObject.transform, CloseDamage, -1000, 1000);
                    }
                    PlaySound(m_Attack4Sound);

                }
                break;

        }
    }
    public override void OnAnimationComplete(object sender, CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);

        // The sender's string form is matched against animation names; Idle and any animation not
        // listed here do nothing in this override.
        switch(sender.ToString())
        {
            case "Idle":
            break;
            case "Attack1":
                {
                    GoToAppearPosition();
                }
                break;
            case "Attack2":
                {
                    // When the shockwave animation ends, the pull window closes and the melee
                    // pattern starts at once.
                    Attack3DelayEnd();
                }
                break;
            case "Attack_C":
                {
                    // With Attack4ing set, the boss walks right at Attack4_Speed to appearTran;
                    // otherwise it uses the usual GoToAppearPosition.
                    if(Attack4ing)
                    {
                         Move(MoveDirection.Right, Attack4_Speed, appearTran.position);
                    }
                    else
                    {
                         GoToAppearPosition();
                    }
                }
                break;
            case "Jump":
                {
                    // After Jump, the boss is placed at y 1200 and drawn upside down through a y
                    // scale of -1 on the skeleton object, then walks left toward BackTran at
                    // Attack5_Speed while the Move animation loops.
                    transform.position = new Vector3(transform.position.x, 1200, transform.position.z);
                    skeletonAnim.gameObject.transform.localScale = new Vector3(1f, -1f, 1f);
                    Move(MoveDirection.Left, Attack5_Speed, BackTran.position);
                    SetAnimation(0, "Move", true);
                }
                break;
        }
    }

    public override void Start()
    {
        base.Start();
        // Damage is assigned in Start, after OnEnable has fetched the weapons. Each Property is
        // then replaced by the table entry for its own current WeaponIndex.
        WeaponBubble.OwnerDamage = Attack1_Damage;
        WeaponLaser1.OwnerDamage = Attack2_Damage;
        WeaponLaser2.OwnerDamage = Attack2_Damage;

        WeaponBubble.Property = MSEnemyWeaponInfoTable.Get(WeaponBubble.Property.WeaponIndex);
        WeaponLaser1.Property = MSEnemyWeaponInfoTable.Get(WeaponLaser1.Property.WeaponIndex);
        WeaponLaser2.Property = MSEnemyWeaponInfoTable.Get(WeaponLaser2.Property.WeaponIndex);
    }

    protected override void Update()
    {
        // Nothing, not even base.Update, runs until the boss has appeared.
        if (!m_bBossAppear)
            return;

        base.Update();

        UpdateTransformByBone(weaponBoneATrans, _weaponPointBoneA);
        UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
        UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);
        UpdateTransformByBone(weaponLaserBone1Trans, _weaponLaser_PointBone1);
        UpdateTransformByBone(weaponLaserBone2Trans, _weaponLaser_PointBone2);

        // When LaserParticle1 has stopped, both laser objects are hidden, judged by LaserParticle1
        // alone; Start_Pattern_1 reactivates and replays both.
        if(LaserParticle1 != null)
        {
            if (LaserParticle1.isStopped)
            {
                LaserParticle1.gameObject.SetActive(false);
                LaserParticle2.gameObject.SetActive(false);
            }
        }
       
        if(Attack3Particle != null)
        {
            if (Attack3Particle.isStopped)
            {
                Attack3Particle.gameObject.SetActive(false);
            }
        }
    }

    protected override void RangeMove(float range)
    {
        // Dust is requested on every range move; DustEffect's own timer decides whether a puff
        // actually appears.
        DustEffect(m_Direction);

        base.RangeMove(range);
    }

    protected override void RangeMoveReturn()
    {
        DustEffect(m_Direction);

        base.RangeMoveReturn();
    }

    public void DustEffect(MoveDirection _direction)
    {
        // Example: a puff at Time.time 3.0 stores 3.0; a call at 3.4 gives 0.4 and is skipped,
        // while a call at 3.6 gives 0.6 and spawns. Directions other than Left and Right spawn
        // nothing and leave the timer unchanged.
        if (Time.time - dustDelayTime > 0.5f)
        {
            if (_direction == MoveDirection.Left)
            {
                // The puff is placed 100 units below m_center; the Back variant is used when
                // moving right.
                EffectManager.GetInstance.CreateEffect("Boss_HugeHermit_Dust", new Vector3(m_center.position.x, m_center.position.y - 100.0f, m_center.position.z), 0.0f);
                dustDelayTime = Time.time;
            }
            else if (_direction == MoveDirection.Right)
            {
                EffectManager.GetInstance.CreateEffect("Boss_HugeHermit_Dust_Back", new Vector3(m_center.position.x, m_center.position.y - 100.0f, m_center.position.z), 0.0f);
                dustDelayTime = Time.time;
            }


        }
    }
    protected override void Move(MoveDirection _direction, float speed, Vector3 position)
    {
        base.Move(_direction, speed, position);

        // Left or right moves play the step sound; any other direction stops every playing
        // instance of it.
        if (_direction == MoveDirection.Left || _direction == MoveDirection.Right)
        {
            MasterAudio.PlaySound("boss_step");
        }
        else
        {
            MasterAudio.StopAllOfSound("boss_step");
        }
    }
    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();  
        // The laser effects are switched on and played before the Attack3 animation. delayLaser
        // runs in the same call, so the shots leave as the animation begins.
        LaserParticle1.gameObject.SetActive(true);
        LaserParticle2.gameObject.SetActive(true);
        LaserParticle1.Play();
        LaserParticle2.Play();

        SetAnimation(0, m_strPattern1Name, false);

        delayLaser();
    }

    public void delayLaser()
    {
        // With a hero present, both aim points go to its position, so the two lasers converge on
        // it. Without one, both go 100 units to the left of the boss; for example, a boss at x 800
        // aims at x 700.
        Transform HeroT = GetHeroTrans();

        if (HeroT != null)
        {
            TargetPos1.position = HeroT.position;
            TargetPos2.position = HeroT.position;

            WeaponTaget1.TargetTrans = TargetPos1;
            WeaponTaget2.TargetTrans = TargetPos2;
        }
        else //캐릭이 없는 지형이 있으면..해서 만들어 둠.
        {
            TargetPos1.position = this.transform.position + (new Vector3(-1, 0, 0) * 100);
            TargetPos2.position = this.transform.position + (new Vector3(-1, 0, 0) * 100);

            WeaponTaget1.TargetTrans = TargetPos1;
            WeaponTaget2.TargetTrans = TargetPos2;
        }

        // Both aim targets are assigned before Fire is called. The boss then heads back to its
        // appear position straight away.
        WeaponLaser1.Fire();
        WeaponLaser2.Fire();

        GoToAppearPosition();

        PlaySound(m_Attack2Sound);
    }
    protected override void Start_Pattern_2()
    {
        base.Start_Pattern_2();
        SetAnimation(0, m_strPattern2Name, false);
    }
    private void StartAttack2_Fire()
    {
        // Random.Range on floats can return either bound. Example: a boss at x 500 with a range of
        // 100 to 300 aims between x 200 and x 400, always at z -10.
        float _distance = Random.Range(Attack2_DistanceMin, Attack2_DistanceMax);
        WeaponBubble.FireTarget(new Vector3(transform.position.x - _distance, transform.position.y, -10));
        // The target is handed to the weapon with FireTarget before Fire is called.
        WeaponBubble.Fire();

        PlaySound(m_Attack1Sound);
    }
    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();
        SetAnimation(0, m_strPattern3Name, false);
        // The shockwave effect shows at once, while the pull waits Attack3DelayTime seconds
        // through Invoke.
        Attack3Particle.gameObject.SetActive(true);
        PlaySound(m_Attack3Sound);
        Invoke("Attack3DelayIng", Attack3DelayTime);
    }
    private void Attack3DelayIng()
    {
        // Marks the shockwave as active. The pull happens only if a target is inside Attack3Range
        // at this moment, and it is not retried later.
        Attack3ing = true;

        if (_Attack3Range && Attack3ing)
        {
            if (m_HeroGameObject != null)
            {
                // Each target is tweened over 0.2 seconds to 200 units left of the boss, at bone
                // B's height, keeping its own z; a boss at x 900 pulls to x 700.
                Vector3 pos = new Vector3(transform.position.x - 200, weaponBoneBTrans.position.y, m_HeroGameObject.transform.position.z);

                HOTween.To(m_HeroGameObject.transform, 0.2f,
                    new TweenParms().Prop("position", pos));
                    
            }

            if (m_SlugGameObject != null)
            {
                Vector3 pos = new Vector3(transform.position.x - 200, weaponBoneBTrans.position.y, m_SlugGameObject.transform.position.z);

                HOTween.To(m_SlugGameObject.transform, 0.2f,
                    new TweenParms().Prop("position", pos));
            }
        }
    }
    private void Attack3DelayEnd()
    {
        Attack3ing = false;
        // Clearing the flag before starting pattern 4 ends the pull window before the melee
        // begins.
        Start_Pattern_4();
    }
    protected override void Start_Pattern_4()
    {
        base.Start_Pattern_4();
        SetAnimation(0, m_strPattern4Name, false);
    }
    protected override void Start_Pattern_5()
    {
        Start_Pattern_1();
    }
    private void UpdateAttack5Return()
    {
        if (state == State.Attack5Return)
        {
            if (m_Direction > 0)
            {
                if (m_vTargetPos.x <= transform.position.x)
                {
                    MoveStop();                  
                }
            }
            else
            {
                if (m_vTargetPos.x > transform.position.x)
                {
                    MoveStop();
                }
            }
        }
    }
    protected override void Start_RangeAttack()
    {
        base.Start_RangeAttack();

        // If a target is in range, the laser fires at once. Otherwise pattern 1 is stored as the
        // delegate with Attack1DelayTime and the range radius, state becomes Search with Attack1
        // reserved, and the boss walks toward the closest target.
        if (RangeSearch(RangeAttack_Radius))
        {
            Start_Pattern_1();
        }
        else
        {
            m_fSelectAttackDelay = Attack1DelayTime;
            m_fSelectAttackRange = RangeAttack_Radius;
            AttackSelectDelegate = Start_Pattern_1;
            reserveState = State.Attack1;
            state = State.Search;
            m_bRangeSearching = true;
            Transform tr = GetCloseTarget();
            MoveDirection dir = GetDir(tr.position);
            Move(dir, moveSpeed, tr.position);
        }
    }
    protected override void Attacked()
    {
        base.Attacked();

        // At zero or negative life, the range trigger and all three effect objects are hidden.
        if (EnemyData.Info.Life <= 0)
        {
            Attack3Range.gameObject.SetActive(false);
            LaserParticle1.gameObject.SetActive(false);
            LaserParticle2.gameObject.SetActive(false);
            Attack3Particle.gameObject.SetActive(false);
        }
    }
    private IEnumerator delayExplostionActive(GameObject effect, float t)
    {
        yield return new WaitForSeconds(t);
        effect.SetActive(true);
    }
    private IEnumerator delayExplostionEnActive(GameObject effect, float t)
    {
        yield return new WaitForSeconds(t);
        effect.SetActive(false);
    }
    protected override void UpdateAppearMove()
    {
        // The appear walk ends once the boss is left of the target x; with a target of 600, a boss
        // at 599 stops. Search and targeting are then re-enabled, SetIdle is started with one
        // second, and the battle begins in normal or boss mode depending on UIBossMode.IsBossMode.
        if (m_vTargetPos.x > transform.position.x)
        {
            EnemyData.IgnoreSearch = false;
            EnemyData.IgnoreTarget = false;
            MoveStop();

            StartCoroutine(SetIdle(1f));

            if (UIBossMode.IsBossMode == false)
            {
                SetBossStart();
            }
            else
            {
                StartBossModeBattle();
            }
        }
    }
    /// <summary>
    /// Sets the flag that Attack3DelayIng checks; Attack3RangeExit clears it.
    /// </summary>
    public void Attack3RangeEnter()
    {
        _Attack3Range = true;

    }
    public void Attack3RangeExit()
    {
        _Attack3Range = false;
    }
    public void EndSpawn()
    {
        state = State.Attack5Return;
    }

}
