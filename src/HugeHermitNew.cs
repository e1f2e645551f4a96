/*
 * Drives a Spine-animated hermit boss on MSBossBaseNew whose attacks are cast through three Skill
 * objects fetched from BossObject in Start: one for the bubble volley, one for both lasers and one
 * for the melee hit. Awake maps pattern slots to animation names and sounds, Start resolves the
 * skeleton bones and skills, and Update pairs the weapon transforms with those bones once the boss
 * has appeared. Start_Pattern methods play animations, Spine events time the bubble shots and the
 * melee hit, and completion callbacks chain the shockwave into the melee and send the boss back to
 * its appear position.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
using Spine;


public class HugeHermitNew : MSBossBaseNew
{
    /// <summary>
    /// Bones resolved by name in Start and paired with the transforms below in Update.
    /// </summary>
    Bone _weaponPointBoneA = null;
    Bone _weaponPointBoneB = null;
    Bone _weaponPointBoneC = null;
    Bone _weaponLaser_PointBone1 = null;
    Bone _weaponLaser_PointBone2 = null;

    /// <summary>
    /// Transform A is the bubble cast origin, the two laser transforms are the laser cast origins,
    /// and transform B's height is where the shockwave pulls targets.
    /// </summary>
    public Transform weaponBoneATrans = null;
    public Transform weaponBoneBTrans = null;
    public Transform weaponBoneCTrans = null;
    public Transform weaponLaserBone1Trans = null;
    public Transform weaponLaserBone2Trans = null;
    /// <summary>
    /// Effect objects that the patterns switch on; Update hides them once they stop.
    /// </summary>
    public ParticleSystem LaserParticle1 = null;
    public ParticleSystem LaserParticle2 = null;
    public ParticleSystem Attack3Particle = null;
    /// <summary>
    /// Range for the random leftward distance of each bubble, and the four Invoke delays in seconds
    /// counted from Event_Shot1.
    /// </summary>
    public float Attack2_DistanceMin = 0.0f;
    public float Attack2_DistanceMax = 0.0f;
    public float Attack2_DelayShot1 = 0.0f;
    public float Attack2_DelayShot2 = 0.0f;
    public float Attack2_DelayShot3 = 0.0f;
    public float Attack2_DelayShot4 = 0.0f;

    public TriggerBox Attack3Range = null;
    /// <summary>
    /// In-range flag toggled by Attack3RangeEnter and Attack3RangeExit; Attack3ing is set by the
    /// delayed pull and cleared when the Attack2 animation completes.
    /// </summary>
    bool _Attack3Range = false;
    bool Attack3ing = false;
    /// <summary>
    /// When set, completing the melee animation walks the boss right to appearTran instead of
    /// calling GoToAppearPosition.
    /// </summary>
    public bool Attack4ing = false;
    public float attack3Time = 0.0f;

    /// <summary>
    /// Time.time of the last dust puff, spacing puffs at least 0.5 seconds apart.
    /// </summary>
    float dustDelayTime = 0.0f;


    /// <summary>
    /// Filled in Start from BossObject.GetSkill: skill1 casts the bubbles, skill2 both lasers and
    /// skill3 the melee hit. They stay null until Start has run.
    /// </summary>
    Skill skill1 = null;
    Skill skill2 = null;
    Skill skill3 = null;

    protected override void Awake()
    {
        base.Awake();

        // Pattern 1 plays Attack3 (laser), pattern 2 Attack1 (bubbles), pattern 3 Attack2
        // (shockwave) and pattern 4 Attack_C (melee); Start_Pattern_5 reuses pattern 1 because
        // pattern 5 has no animation name.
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
        // Each enable starts with the normal melee return path.
        Attack4ing = false;
    }

    protected override void OnAnimationEvent(object sender, EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);
        switch (e.Event.Data.Name)
        {
            case "Event_Shot1":
                {
                    // Four separate timers fire StartAttack2_Fire; delays of 0.1, 0.3, 0.5 and 0.7
                    // give four bubbles at those offsets after the event.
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
                    // The hero and the slug are checked independently. For either hit, skill3 is
                    // triggered at the hero's position from GetHeroTrans, and that target is
                    // knocked back with CloseDamage.
                    CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.101f);
                    CreateCloseAttackEffect();

                    if (m_HeroGameObject != null && CanCloseAttack(m_HeroGameObject.transform))
                    {
                        this.skill3.Trigger(GetHeroTrans().position);
                        KnockBack(m_HeroGameObject.transform, CloseDamage, -1000, 1000);
                        
                    }

                    if (m_SlugGameObject != null && CanCloseAttack(m_SlugGameObject.transform))
                    {
                        KnockBack(m_SlugGameObject.transform, CloseDamage, -1000, 1000);
                        this.skill3.Trigger(GetHeroTrans().position);
                    }
                    PlaySound(m_Attack4Sound);

                }
                break;

        }
    }
    public override void OnAnimationComplete(object sender, CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);

        // Animation names are compared with the sender's string form; Idle and unlisted animations
        // do nothing here.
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
                    // The end of the shockwave animation closes the pull window and starts the
                    // melee pattern.
                    Attack3DelayEnd();
                }
                break;
            case "Attack_C":
                {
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
                    // After Jump, the boss moves to y 1200, is flipped vertically through the
                    // skeleton object's y scale of -1, and walks left toward BackTran with the
                    // Move animation looping.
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

        // Bones are resolved after base.Start; Spine's FindBone gives null for a name missing from
        // the skeleton.
        _weaponPointBoneA = skeletonAnim.skeleton.FindBone("Attack_A_Point");
        _weaponPointBoneB = skeletonAnim.skeleton.FindBone("Attack_B_Point");
        _weaponPointBoneC = skeletonAnim.skeleton.FindBone("Attack_C_Point");
        _weaponLaser_PointBone1 = skeletonAnim.skeleton.FindBone("Laser_Point1");
        _weaponLaser_PointBone2 = skeletonAnim.skeleton.FindBone("Laser_Point2");

        // Each field keeps whatever GetSkill returns for the given id.
        this.skill1 = this.BossObject.GetSkill(524);
        this.skill2 = this.BossObject.GetSkill(527);
        this.skill3 = this.BossObject.GetSkill(526);
    }

    protected override void Update()
    {
        // Bone following and effect cleanup wait until the boss has appeared.
        if (!m_bBossAppear)
            return;

        base.Update();

        UpdateTransformByBone(weaponBoneATrans, _weaponPointBoneA);
        UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
        UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);
        UpdateTransformByBone(weaponLaserBone1Trans, _weaponLaser_PointBone1);
        UpdateTransformByBone(weaponLaserBone2Trans, _weaponLaser_PointBone2);

        // Both laser objects are hidden once LaserParticle1 alone reports stopped; Start_Pattern_1
        // turns them back on.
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
        // Every range move step asks for dust, and DustEffect's timer throttles it.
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
        // Example: a puff at 10.0 stores 10.0; a call at 10.5 gives exactly 0.5, which is not
        // greater, so it is skipped; a call at 10.6 spawns. Other directions neither spawn nor
        // reset the timer.
        if (Time.time - dustDelayTime > 0.5f)
        {
            if (_direction == MoveDirection.Left)
            {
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

        // Horizontal moves play the step sound, and any other direction stops all of it.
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
        // The effects start before the animation, and the lasers are cast in the same call through
        // delayLaser.
        LaserParticle1.gameObject.SetActive(true);
        LaserParticle2.gameObject.SetActive(true);
        LaserParticle1.Play();
        LaserParticle2.Play();

        SetAnimation(0, m_strPattern1Name, false);

        delayLaser();
    }

    public void delayLaser()
    {
        float localRotation = 0;
 
        // Each laser gets its own angle from its bone to the hero. The shared SkillDirection is
        // rotated about z just before each Trigger, so the second rotation replaces the first only
        // after the first shot has been cast.
        localRotation = MSUtil.GetAngle(weaponLaserBone1Trans.position, this.GetHeroTrans().position);
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, localRotation));
        this.skill2.Trigger(weaponLaserBone1Trans.position);


        localRotation = MSUtil.GetAngle(weaponLaserBone2Trans.position, this.GetHeroTrans().position);
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, localRotation));
        this.skill2.Trigger(weaponLaserBone2Trans.position);


        // The boss returns toward its appear position right after both casts, and the attack sound
        // plays.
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
        // Example: a boss at x 1000 with a range of 50 to 250 targets between x 750 and x 950, at
        // z -10.
        float _distance = Random.Range(Attack2_DistanceMin, Attack2_DistanceMax);
        Vector3 castTargetPos = new Vector3(transform.position.x - _distance, transform.position.y, -10);
        // The cast target is set before Trigger, and the bubble starts from transform A's
        // position.
        this.skill1.SetCastTargetPos(castTargetPos);
        this.skill1.Trigger(weaponBoneATrans.position);

        PlaySound(m_Attack1Sound);
    }
    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();
        SetAnimation(0, m_strPattern3Name, false);
        // The shockwave effect and sound start now; the pull waits Attack3DelayTime seconds.
        Attack3Particle.gameObject.SetActive(true);
        PlaySound(m_Attack3Sound);
        Invoke("Attack3DelayIng", Attack3DelayTime);
    }
    private void Attack3DelayIng()
    {
        // Runs once per shockwave; if no target is inside Attack3Range at this moment, no pull
        // happens.
        Attack3ing = true;

        if (_Attack3Range && Attack3ing)
        {
            if (m_HeroGameObject != null)
            {
                // Each target tweens over 0.2 seconds to 200 units left of the boss, at bone B's
                // height, keeping its z; a boss at x 1200 pulls to x 1000.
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
        // The window closes before the melee pattern is started.
        Attack3ing = false;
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

        // A target in range gets the laser at once. Otherwise the laser is stored as the delegate
        // with Attack1DelayTime and the radius, state is set to Search with Attack1 reserved, and
        // the boss walks toward the closest target.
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

        // Once BossObject reports zero or less HP, the range trigger and effect objects are
        // hidden.
        if (this.BossObject.GetHp() <= 0)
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
        // The walk ends once the boss is left of the target x; with a target of 300, a boss at
        // 299.5 stops. It then starts SetIdle with one second and begins normal or boss-mode
        // battle according to UIBossMode.IsBossMode.
        if (m_vTargetPos.x > transform.position.x)
        {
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
    /// Sets the flag that Attack3DelayIng reads; Attack3RangeExit clears it.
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
