/*
 * Runs one boss's attack patterns on top of MSBossBaseNew. Start binds animation names, sound keys
 * and skills by id, and NormalAttack picks either a close-range dash or the aimed volley of
 * pattern 1. Each pattern starts in a Start_Pattern_ override and advances through Spine animation
 * events, Invoke timers, coroutines or a tween. Patterns 1 to 4 and the close attack end in
 * GoToAppearPosition, which also stops every pattern effect. Update routes per-frame movement to
 * the handler for the current state, and OnAnimationComplete moves the state on according to the
 * name of the clip that finished.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;

public class IronNokanaNew : MSBossBaseNew
{

    /// <summary>
    /// Moved to the hero's position when pattern 1 starts.
    /// </summary>
    public Transform m_PublicTransform;
    public Transform m_TransAttack2Positon;
    public Transform closeAttackPositionTrans;

    public GameObject Attack1Weapon;
    public GameObject Attack2Weapon;
    public GameObject Attack3Weapon;
    public GameObject Attack4Weapon;
    public GameObject Attack5Weapon;

    Skill skill1;
    Skill skill2;
    Skill skill3;
    Skill skill4;
    Skill skill5;

    /// <summary>
    /// With these defaults pattern 1 fires seven shots, 0.5 s apart.
    /// </summary>
    public float Attack1BulletDelay = 0.5f;
    public int Attack1BulletCount = 7;
    /// <summary>
    /// Speed passed to Move for the leftward dash of the close attack.
    /// </summary>
    public float CloseAttackSpeed = 250.0f;

    /// <summary>
    /// Set by Start_Pattern_2 and cleared only when the Attack2 return move arrives, so
    /// UpdateAttack2Move stays idle during the volley.
    /// </summary>
    bool Attack2ing = false;
    /// <summary>
    /// Counts Attack2 shots; the third completion of the Attack2 clip sends the boss home.
    /// </summary>
    int Attack2Count = 0;

    static Dictionary<string, int> attack2Count;
    static Dictionary<string, int> subAttack2Count;

    public ParticlePlayer m_1stPatternEffect;
    public ParticlePlayer m_3rdPatternEffect;
    public ParticlePlayer m_4thPatternEffect;
    public ParticlePlayer m_5thPatternEffect;
    public ParticlePlayer m_CloseWeaponEffect;

    /// <summary>
    /// Separate skeleton that plays the Explosion3 clip on every Attack2 shot.
    /// </summary>
    public SkeletonAnimation Attack2Effect;
    

    public override void OnEnable()
    {
        base.OnEnable();

        // 쓰러질때 공격중이었을때를 대비해 초기화
        Attack2ing = false;
        Attack2Count = 0;

        // Disarms the close-attack dash too, so UpdateCloseAttack cannot hit anything before a new
        // dash starts.
        m_bCloseAttack = false;
    }

    public override void Start()
    {
        base.Start();

        // Binds three weapon objects to named skeleton points; the weapon positions are the
        // origins passed to the skill Trigger calls.
        Attack1Weapon.GetComponent<GFollowBone>().FindBone("Weapon_Point1");
        Attack3Weapon.GetComponent<GFollowBone>().FindBone("Weapon_Point4");
        Attack4Weapon.GetComponent<GFollowBone>().FindBone("Weapon_Point2");

        m_strPattern1Name = "Attack1";
        m_strPattern2Name = "Attack2";
        // Pattern 3 plays "Attack4" and pattern 4 plays "Attack3". OnAnimationComplete switches on
        // the clip name, so an "Attack4" completion belongs to pattern 3.
        m_strPattern4Name = "Attack3";
        m_strPattern3Name = "Attack4";
        m_strPattern5Name = "Attack_C_Type2";

        m_strCloseAttackName = "Attack_C_Type1";

        m_strMoveString_L = "Move_Front_";
        m_strMoveString_R = "Move_Back_";

        //사운드 키 설정
        m_strSummonSound = "boss_ironnokana_summon";
        m_strIdleSound = "boss_ironnokana_idle";
        m_Attack1Sound = "boss_ironnokana_attack01";
        m_Attack2Sound = "boss_ironnokana_attack02";
        m_Attack3Sound = "boss_ironnokana_attack03";
        m_Attack4Sound = "boss_ironnokana_attack04";
        m_Attack5Sound = "boss_ironnokana_attack05";
        m_DieSound = "boss_ironnokana_die";

        // All effects start stopped; each pattern plays its own.
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();

        Attack3DelayTime = 3.0f;

        // Skill ids map to slots out of order: skill4 is 512 and skill5 is 511.
        skill1 = BossObject.GetSkill(508);
        skill2 = BossObject.GetSkill(509);
        skill3 = BossObject.GetSkill(510);
        skill4 = BossObject.GetSkill(512);
        skill5 = BossObject.GetSkill(511);
    }

    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);

        // Walking events are dropped after the base handler has already seen them.
        if (e.Event.Data.Name == "Move_Front_" || e.Event.Data.Name == "Move_Back_")
        {
            return;
        }

        switch (e.Event.Data.Name)
        {
            case "Event_Shot1":
                    break;
            
            case "Event_Shot3":
                // Pattern 4's clip loops, so every Event_Shot3 that arrives while in State.Attack4
                // fires one spread.
                if (state == State.Attack4)
                    Attack4Fire();
                break;
        }

    }

    public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        // Walking clips return before the base handler, so it never sees their completion.
        if (sender.ToString() == "Move_Front_" || sender.ToString() == "Move_Back_")
        {
            return;
        }
        base.OnAnimationComplete(sender, e);

        switch (sender.ToString())
        {
            case "Attack1":
                state = State.SearchReturn;
                break;
            case "Attack2":

                // The clip plays once per shot. Completions one and two do nothing; the third
                // resets the count, restores the identity rotation and heads home.
                if (Attack2Count >= 3)
                {
                    Attack2Count = 0;
                    state = State.Attack2Return;
                    skeletonAnim.transform.localRotation = new Quaternion(0, 0, 0, 1);
                    GoToAppearPosition();
                }
                break;
           // "Attack3" is pattern 4's looping clip, and its completion is ignored.
           case "Attack3":
                break;
            case "Attack4":
                // "Attack4" is pattern 3's clip. Its completion sends the boss home, and
                // Attack3End does the same at 2.9 s.
                GoToAppearPosition();
                break;
            case "Attack_C_Type1":

                // Completion of the wind-up clip starts the dash, but only while the state is
                // still CloseAttack.
                if (state == State.CloseAttack)
                    CloseMoveStart();
                break;
            case "Attack_C_Type2":
                if (state == State.CloseAttack)
                    GoToAppearPosition();
                break;
        }


    }

    protected override void Update()
    {
        base.Update();

        // Nothing moves until the boss has appeared.
        if (!m_bBossAppear) return;


        switch (state)
        {
            case State.Attack2:
                UpdateAttack2Move();
                break;

            case State.Attack2Return:
                UpdateAttack2ReturnMove();
                break;

            case State.Attack4:
                UpdateAttack4Move();
                break;

            case State.CloseAttack:
                UpdateCloseAttack();
                break;

        }
    }

    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();

        skeletonAnim.transform.localRotation = new Quaternion(0, 0, 0, 1);

        // With no hero the pattern falls back to Idle and fires nothing.
        if (GetHeroTrans() != null)
        {
            SetAnimation(0, m_strPattern1Name, false);
            m_PublicTransform.position = GetHeroTrans().position;

            StartCoroutine(AutoAttackShot(Attack1BulletDelay));
        }
        else
            state = State.Idle;

    }

    /// <summary>
    /// Waits before every shot, so the first shot comes t after the start. With 0.5 and 7, shots
    /// land at 0.5 to 3.5 s, and the last one also sends the boss home. The state is set to Attack1
    /// again on each shot.
    /// </summary>
    IEnumerator AutoAttackShot(float t)
    {
        m_1stPatternEffect.Play();

        for (int i = 0; i < Attack1BulletCount; i++)
        {
            yield return new WaitForSeconds(t);
            state = State.Attack1;

            PlaySound(m_Attack1Sound);
            // Aims each shot at where the hero is at that moment, by writing the weapon-to-hero
            // angle into SkillDirection's z rotation.
            float angle = MSUtil.GetAngle(Attack1Weapon.transform.position, GetHeroTrans().position);

            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
            skill1.Trigger(Attack1Weapon.transform.position);

            if (i == Attack1BulletCount - 1)
            {
                GoToAppearPosition();
            }
        }

    }

    protected override void Start_Pattern_2()
    {
        base.Start_Pattern_2();
        Attack2Count = 0;
        Attack2ing = true;
        // Turns the skeleton for the volley; OnAnimationComplete restores the identity rotation
        // after the third shot.
        skeletonAnim.transform.localRotation = new Quaternion(0, 180f, 0, 0);
        // Three shots at 2.0, 3.5 and 5.0 s, each one raising Attack2Count.
        Invoke("Attack2Shot", 2.0f);
        Invoke("Attack2Shot", 3.5f);
        Invoke("Attack2Shot", 5.0f);
    }

    void Attack2Shot()
    {
        Attack2Count++;
        PlaySound(m_Attack2Sound);
        Attack2Effect.state.SetAnimation(0, "Explosion3", false);
        SetAnimation(0, m_strPattern2Name, false);
        // Fixed 180° direction, not aimed at the hero.
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        skill2.Trigger(Attack2Weapon.transform.position);
    }

    void UpdateAttack2Move()
    {
        if (!Attack2ing)
        {
            if (m_Direction == MoveDirection.Right)
            {
                // On the right leg, once the target x is reached or passed, the boss turns left
                // toward the same target. The left leg ends in Idle with direction None.
                if (m_vTargetPos.x <= transform.position.x)
                {
                    MoveStop();
                    Move(MoveDirection.Left, moveSpeed, m_vTargetPos);
                }
            }
            else if (m_Direction == MoveDirection.Left)
            {
                if (m_vTargetPos.x > transform.position.x)
                {
                    MoveStop();
                    SetAnimation(0, "Idle", true);
                    m_Direction = MoveDirection.None;
                }
            }
        }
    }

    void UpdateAttack2ReturnMove()
    {
        // Return trip: if still going right, the boss turns left toward appearTran. On arrival it
        // goes home and clears Attack2ing.
        if (m_Direction == MoveDirection.Right)
        {
            if (m_vTargetPos.x <= transform.position.x)
            {
                MoveStop();
                Move(MoveDirection.Left, moveSpeed, appearTran.position);
            }
        }
        else if (m_Direction == MoveDirection.Left)
        {
            if (m_vTargetPos.x > transform.position.x)
            {
                MoveStop();
                GoToAppearPosition();
                Attack2ing = false;
            }
        }
        else
        {
            // With no direction, GoToAppearPosition is called again on every frame this state
            // lasts.
            GoToAppearPosition();
            
        }
    }

    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();

        skeletonAnim.transform.localRotation = new Quaternion(0, 0, 0, 1);
        SetAnimation(0, m_strPattern3Name, false);

        // Timeline: the clip starts at 0, Attack3Shot runs at 0.4 s, the four Fire3 calls at 0.9
        // to 2.4 s and Attack3End at 2.9 s.
        Invoke("Attack3Shot", 0.4f);
    }

    void Attack3Shot()
    {
        Invoke("Fire3", 0.5f);
        Invoke("Fire3", 1.0f);
        Invoke("Fire3", 1.5f);
        Invoke("Fire3", 2.0f);
        m_3rdPatternEffect.Play();

        Invoke("Attack3End", 2.5f);
    }

   void Fire3()
    {
        PlaySound(m_Attack3Sound);
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        skill3.Trigger(Attack3Weapon.transform.position);
    }

    void Attack3End()
    {
        m_3rdPatternEffect.Stop();
        GoToAppearPosition();
    }

    protected override void Start_Pattern_4()
    {
        base.Start_Pattern_4();

        skeletonAnim.transform.localRotation = new Quaternion(0, 0, 0, 1);
        // Looped so that Event_Shot3 can repeat.
        SetAnimation(0, m_strPattern4Name, true);

    }

    void Attack4Fire()
    {
        Transform tHero = GetHeroTrans();

        if (tHero)
        {
            PlaySound(m_Attack4Sound);

            // Offsets of -400 + i*120 give -400, -280, -160, -40, 80, 200 and 320 from the hero's
            // x. Each cast gets its own target before it is triggered.
            for (int i = 0; i < 7; i++)
            {
                Vector3 vPos = new Vector3(tHero.position.x - 400 + (i * 120), tHero.position.y, tHero.position.z);

                skill4.SetCastTargetPos(vPos);
                skill4.Trigger(Attack4Weapon.transform.position);
            }
        }

        // Runs even without a hero. The boss moves 30 units right and back in two 0.1 s yoyo
        // loops, then goes home.
        Vector3 vEndPos = new Vector3(transform.position.x + 30f, transform.position.y, transform.position.z);

        TweenParms tw = new TweenParms().Prop("position", vEndPos).Loops(2, LoopType.Yoyo).OnComplete(GoToAppearPosition);

        HOTween.To(transform, 0.1f, tw);
    }

    protected override void Start_Pattern_5()
    {
        // Pattern 5 only drops the boss to Idle; the base Start_Pattern_5 is not called.
        state = State.Idle;
    }

    IEnumerator DelayAttack5()
    {
        // Seven triggers 0.5 s apart. The last one, at i == 6 (3.5 s), also sends the boss home.
        // The origin passed is the zero vector.
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.5f);

            skill5.Trigger(default(Vector3));

            if (i == 6)
            {
                GoToAppearPosition();
            }
        }
    }

    void UpdateAttack4Move()
    {
        if (m_Direction == MoveDirection.Right)
        {
            // When the right leg reaches its target, the boss stops, plays pattern 4's clip once
            // and schedules the walk back after 5 s. When the left leg passes its target, the
            // state is cleared to None.
            if (m_vTargetPos.x <= transform.position.x)
            {
                MoveStop();
                m_Direction = MoveDirection.None;

                skeletonAnim.state.SetAnimation(0, m_strPattern4Name, false);
                Invoke("Attack4DelayRetrun", 5f);

            }
        }
        else if (m_Direction == MoveDirection.Left)
        {

            if (m_vTargetPos.x > transform.position.x)
            {
                MoveStop();

                state = State.None;
                GoToAppearPosition();
            }
        }
    }

    void Attack4DelayRetrun()
    {
        // Walking clip, looped, for the trip back to appearTran.
        skeletonAnim.state.SetAnimation(0, "Move_Front_", true);
        Move(MoveDirection.Left, moveSpeed, appearTran.position);
    }

    protected override void NormalAttack()
    {
        // Range(0, 100) on ints yields 0 to 99, so rand < 50 is an even split.
        int rand = UnityEngine.Random.Range(0, 100);

        if (rand < 50)
        {
            Start_CloseAttack();
            return;
        }

        if (RangeSearch(Attack1_Radius))
        {
            state = State.RangeAttack;
            Start_RangeAttack();
        }
        else
        {
            // Out of range: stores pattern 1 with its delay and radius as the pending attack,
            // marks the boss as searching and walks toward the nearest target.
            m_fSelectAttackDelay = Attack1DelayTime;
            m_fSelectAttackRange = Attack1_Radius;
            AttackSelectDelegate = Start_Pattern_1;
            state = State.Search;
            m_bRangeSearching = true;

            Transform target = GetCloseTarget();

			MoveDirection dir = GetDir(target.position);

			Move(dir, moveSpeed, target.position);
        }
    }

    protected override void Start_CloseAttack()
    {
        // Blocks a restart mid-attack or during the return from a search.
        if (state == State.CloseAttack || state == State.SearchReturn)
            return;

        state = State.CloseAttack;

        SetAnimation(0, m_strCloseAttackName, false);
        m_CloseWeaponEffect.Play();
    }

    void CloseMoveStart()
    {
        m_bRangeSearching = true;
        // Dash target is 50 units inside the area's left bound, the same threshold
        // UpdateCloseAttack uses to end the dash.
        Move(MoveDirection.Left, CloseAttackSpeed, new Vector3(m_BossAreaMinX + 50, base.transform.position.y, base.transform.position.z));
        PlaySound(m_Attack5Sound);
        m_bCloseAttack = true;
        m_bHeroKnockBack = false;
        m_bSlugKnockBack = false;


    }

    /// <summary>
    /// m_bCloseAttack is true only during the dash; the two knock-back flags let the hero and the
    /// slug each be hit at most once per dash.
    /// </summary>
    bool m_bCloseAttack = false;
    bool m_bHeroKnockBack = false;
    bool m_bSlugKnockBack = false;

    void UpdateCloseAttack()
    {
        // A hit needs an armed dash and CanCloseAttack to pass. It fires skill5 at SkillDirection
        // with zero rotation and knocks the target back with CloseDamage.
        if (!m_bHeroKnockBack && m_HeroGameObject != null && CanCloseAttack(m_HeroGameObject.transform) && m_bCloseAttack)
        {
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            skill5.Trigger(this.BossObject.SkillDirection.transform.position);
            KnockBack(m_HeroGameObject.transform, CloseDamage, -1000, 1000);
            m_bHeroKnockBack = true;
        }
        if (!m_bSlugKnockBack && m_SlugGameObject != null && CanCloseAttack(m_SlugGameObject.transform) && m_bCloseAttack)
        {
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            skill5.Trigger(this.BossObject.SkillDirection.transform.position);
            KnockBack(m_SlugGameObject.transform, CloseDamage, -1000, 1000);
            m_bSlugKnockBack = true;

        }

        // After this point m_bCloseAttack is false, so the finisher animation, started once, sends
        // the boss home on its completion, still in CloseAttack.
        if (m_bCloseAttack && transform.position.x <= m_BossAreaMinX + 50f)
        {
            m_bCloseAttack = false;
            SetAnimation(0, m_strPattern5Name, false);
            m_CloseWeaponEffect.Stop();
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f,0.101f);
        }
    }


    protected override void Start_RangeAttack()
    {
        Start_Pattern_1();
    }

    protected override void GoToAppearPosition()
    {
        // Clears all five pattern effects after the base return, so every pattern that ends here
        // drops its visuals.
        base.GoToAppearPosition();
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();
    }

    protected override void StopAllEffects()
    {
        // Same five effects as GoToAppearPosition, added to the base stop.
        base.StopAllEffects();
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();
    }
}
