/*
 * Drives one boss enemy's attack patterns on top of MSBossBase, which picks a pattern and calls
 * the matching Start_Pattern_N, NormalAttack or Start_CloseAttack override. Each pattern starts an
 * animation and then fires weapons from timers (Invoke), coroutines or Spine animation events,
 * while Update steers the movement-based patterns through per-state helpers. Animation-complete
 * callbacks and the end of each timed sequence hand control back through GoToAppearPosition, which
 * here also stops every pattern effect. The Attack2 counter and flags and the close-attack
 * knock-back flags are shared between the timed callbacks and the per-frame updates, and OnEnable
 * resets them.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class IronNokana : MSBossBase
{
    public Transform m_PublicTransform;
    public Transform m_TransAttack2Positon;
    public Transform closeAttackPositionTrans;

    public MSWeapon Attack1Weapon;
    public MSWeapon Attack2Weapon;
    public MSWeapon Attack3Weapon;
    public MSWeapon Attack4Weapon;
    public MSWeapon Attack5Weapon;

    public float Attack1BulletDelay;
    public int Attack1BulletCount;
    public float CloseAttackSpeed;

    /// <summary>
    /// Set by Start_Pattern_2 and cleared only on the Attack2 return path or in OnEnable;
    /// UpdateAttack2Move acts only while it is false.
    /// </summary>
    bool Attack2ing = false;
    /// <summary>
    /// Counts Attack2 shots; the Attack2 animation-complete handler ends the pattern once it
    /// reaches 3.
    /// </summary>
    int Attack2Count = 0;

    public ParticlePlayer m_1stPatternEffect;
    public ParticlePlayer m_3rdPatternEffect;
    public ParticlePlayer m_4thPatternEffect;
    public ParticlePlayer m_5thPatternEffect;
    public ParticlePlayer m_CloseWeaponEffect;

    public SkeletonAnimation Attack2Effect;

    /// <summary>
    /// True only during the close-attack dash, from CloseMoveStart until the weapon reaches the
    /// left edge; knock-backs are applied only while it is set.
    /// </summary>
    bool m_bCloseAttack = false;
    /// <summary>
    /// Each target is knocked back at most once per dash; CloseMoveStart clears both flags.
    /// </summary>
    bool m_bHeroKnockBack = false;
    bool m_bSlugKnockBack = false;

    protected override void Awake()
    {
        base.Awake();

        // Attaches each weapon's follow component to a skeleton bone so shots spawn there; Attack2
        // and Attack4 share one bone and Attack5 gets none.
        GFollowBone _GFollowBone1 = Attack1Weapon.GetComponent<GFollowBone>();
        _GFollowBone1.FindBone("Weapon_Point1");

        GFollowBone _GFollowBone2 = Attack2Weapon.GetComponent<GFollowBone>();
        _GFollowBone2.FindBone("Weapon_Point2");

        GFollowBone _GFollowBone3 = Attack3Weapon.GetComponent<GFollowBone>();
        _GFollowBone3.FindBone("Weapon_Point4");

        GFollowBone _GFollowBone4 = Attack4Weapon.GetComponent<GFollowBone>();
        _GFollowBone4.FindBone("Weapon_Point2");
    }

    public override void OnEnable()
    {
        base.OnEnable();

        Attack2ing = false;
        Attack2Count = 0;
        m_bCloseAttack = false;
    }

    public override void Start()
    {
        base.Start();

        // Pattern 3 plays the "Attack4" clip and pattern 4 plays "Attack3"; the complete and event
        // handlers below switch on these clip names.
        m_strPattern1Name = "Attack1";
        m_strPattern2Name = "Attack2";
        m_strPattern4Name = "Attack3";
        m_strPattern3Name = "Attack4";
        m_strPattern5Name = "Attack_C_Type2";
        m_strCloseAttackName = "Attack_C_Type1";

        m_strMoveString_L = "Move_Front_";
        m_strMoveString_R = "Move_Back_";

        m_strSummonSound = "boss_ironnokana_summon";
        m_strIdleSound = "boss_ironnokana_idle";
        m_Attack1Sound = "boss_ironnokana_attack01";
        m_Attack2Sound = "boss_ironnokana_attack02";
        m_Attack3Sound = "boss_ironnokana_attack03";
        m_Attack4Sound = "boss_ironnokana_attack04";
        m_Attack5Sound = "boss_ironnokana_attack05";
        m_DieSound = "boss_ironnokana_die";

        // Each weapon takes its damage from the base class and reloads its Property from the table
        // using the index it already carries, so the index set on the weapon picks the table row.
        Attack1Weapon.OwnerDamage = Attack1_Damage;
        Attack1Weapon.Property = MSEnemyWeaponInfoTable.Get(Attack1Weapon.Property.WeaponIndex);
        Attack1Weapon.MSObjectType = EnemyData.Info.BossType;

        Attack2Weapon.OwnerDamage = Attack2_Damage;
        Attack2Weapon.Property = MSEnemyWeaponInfoTable.Get(Attack2Weapon.Property.WeaponIndex);
        Attack2Weapon.MSObjectType = EnemyData.Info.BossType;

        Attack3Weapon.OwnerDamage = Attack3_Damage;
        Attack3Weapon.Property = MSEnemyWeaponInfoTable.Get(Attack3Weapon.Property.WeaponIndex);
        Attack3Weapon.MSObjectType = EnemyData.Info.BossType;

        Attack4Weapon.OwnerDamage = Attack4_Damage;
        Attack4Weapon.Property = MSEnemyWeaponInfoTable.Get(Attack4Weapon.Property.WeaponIndex);
        Attack4Weapon.MSObjectType = EnemyData.Info.BossType;

        Attack5Weapon.OwnerDamage = Attack5_Damage;
        Attack5Weapon.Property = MSEnemyWeaponInfoTable.Get(Attack5Weapon.Property.WeaponIndex);
        Attack5Weapon.MSObjectType = EnemyData.Info.BossType;
        Attack5Weapon.GetComponent<MSWeapon>().TargetTags = EObjectTags.Hero | EObjectTags.Slug | EObjectTags.SkillObject;

        // Effects start stopped and are only played by their own pattern.
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();

        Attack3DelayTime = 3.0f;
    }

    //▶ 애니메이션 중간 이벤트 처리
    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        // The base handler runs first; move events are then ignored here.
        base.OnAnimationEvent(sender, e);

        //▶ 이동 관련
        if (e.Event.Data.Name == "Move_Front_" ||
            e.Event.Data.Name == "Move_Back_")
        {
            return;
        }

        switch (e.Event.Data.Name)
        {
            // Fires pattern 4's lightning only while in State.Attack4, so the same event in
            // another state does nothing.
            case "Event_Shot1":
                break;
            case "Event_Shot3":
                if (state == State.Attack4)
                {
                    Attack4Fire();
                }
                break;
        }
    }

    public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        //▶ 이동 관련
        if (sender.ToString() == "Move_Front_" ||
            sender.ToString() == "Move_Back_")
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
                // Only the third shot's completion ends the pattern: it resets the counter,
                // restores the identity rotation that Start_Pattern_2 changed, and heads back.
                if (Attack2Count >= 3)
                {
                    Attack2Count = 0;
                    state = State.Attack2Return;

                    skeletonAnim.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);

                    GoToAppearPosition();
                }
                break;
            case "Attack3":
                break;
            case "Attack4":
                GoToAppearPosition();
                break;
            case "Attack_C_Type1":
                // Close attack is two clips: Type1 finishing starts the dash, Type2 finishing
                // (played when the dash reaches the edge) returns the boss.
                if (state == State.CloseAttack)
                {
                    CloseMoveStart();
                }
                break;
            case "Attack_C_Type2":
                if (state == State.CloseAttack)
                {
                    GoToAppearPosition();
                }
                break;
        }
    }

    protected override void Update()
    {
        base.Update();

        // No pattern movement runs until the boss has appeared.
        if (m_bBossAppear == false)
        {
            return;
        }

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

    //▶ 패턴 1
    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();

        // Resets the facing that pattern 2 may have turned.
        skeletonAnim.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);

        //▶ Player Attack
        if (GetHeroTrans() != null)
        {
            SetAnimation(0, m_strPattern1Name, false);

            // The hero position is copied into m_PublicTransform once at pattern start.
            m_PublicTransform.position = GetHeroTrans().position;
            // Shots come from the coroutine, not from animation events.
            StartCoroutine(AutoAttackShot(Attack1BulletDelay));
        }
        else
        {
            // With no hero there is nothing to aim at, so the pattern is dropped back to Idle.
            state = State.Idle;
        }
    }

    //▶ 1번 무기의 발사
    private IEnumerator AutoAttackShot(float t)
    {
        m_1stPatternEffect.Play();
        // Waits t before every shot, so the volley lasts Attack1BulletCount × t seconds; e.g. 5
        // shots at 0.4 s end after 2 s, and the last one sends the boss back.
        for (int i = 0; i < Attack1BulletCount; i++)
        {
            yield return new WaitForSeconds(t);

            state = State.Attack1;

            PlaySound(m_Attack1Sound);
            Attack1Weapon.Fire();

            if (i == Attack1BulletCount - 1)
            {
                GoToAppearPosition();
            }
        }
    }

    //▶ 패턴 2
    protected override void Start_Pattern_2()
    {
        base.Start_Pattern_2();

        Attack2Count = 0;
        Attack2ing = true;

        // Turns the skeleton away from the identity rotation used by the other patterns until the
        // Attack2 return.
        skeletonAnim.transform.localRotation = new Quaternion(0.0f, 180.0f, 0.0f, 0.0f);

        // Three shots at 2 s, 3.5 s and 5 s after the pattern starts; the third completion ends
        // the pattern.
        Invoke("Attack2Shot", 2f);
        Invoke("Attack2Shot", 3.5f);
        Invoke("Attack2Shot", 5f);
    }

    private void Attack2Shot()
    {
        Attack2Count++;

        PlaySound(m_Attack2Sound);

        Attack2Effect.state.SetAnimation(0, "Explosion3", false);
        SetAnimation(0, m_strPattern2Name, false);
        // Target tags are reset before every shot.
        Attack2Weapon.GetComponent<MSWeapon>().TargetTags = EObjectTags.Hero | EObjectTags.Slug | EObjectTags.SkillObject;
        Attack2Weapon.Fire(MSDirection.Left);
    }

    private void UpdateAttack2Move()
    {
        // The right branch turns the boss left once it passes the target and marks it as ignored
        // for targeting; the left branch stops it and goes idle when it passes back.
        if (Attack2ing == false)
        {
            if (m_Direction == MoveDirection.Right)
            {
                if (m_vTargetPos.x <= transform.position.x)
                {
                    MoveStop();
                    Move(MoveDirection.Left, moveSpeed, m_vTargetPos);

                    EnemyData.IgnoreTarget = true;
                }
            }
            else if (m_Direction == MoveDirection.Left)
            {
                if (m_vTargetPos.x > transform.position.x)
                {
                    MoveStop();

                    SetAnimation(0, "Idle", true); //초기화
                    m_Direction = MoveDirection.None;
                }
            }
        }
    }

    private void UpdateAttack2ReturnMove()
    {
        // Out to the right, back to the appear point on the left, then clears the ignore flag and
        // Attack2ing; with no direction it returns at once.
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

                EnemyData.IgnoreTarget = false;

                GoToAppearPosition();
                Attack2ing = false;
            }
        }
        else
        {
            GoToAppearPosition();
        }
    }

    //▶ 패턴 3
    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();

        skeletonAnim.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
        SetAnimation(0, m_strPattern3Name, false);
        // Fires at 0.9, 1.4, 1.9 and 2.4 s after the pattern starts and ends it at 2.9 s.
        Invoke("Attack3Shot", 0.4f);
    }

    private void Attack3Shot()
    {
        Invoke("Fire3", 0.5f);
        Invoke("Fire3", 1.0f);
        Invoke("Fire3", 1.5f);
        Invoke("Fire3", 2.0f);
        m_3rdPatternEffect.Play();
        Invoke("Attack3End", 2.5f);
    }

    private void Fire3()
    {
        PlaySound(m_Attack3Sound);
        Attack3Weapon.Fire(MSDirection.Left);
    }

    /// <summary>
    /// Ends pattern 3 by stopping its effect and returning the boss.
    /// </summary>
    private void Attack3End()
    {
        m_3rdPatternEffect.Stop();
        GoToAppearPosition();
    }

    //▶ 패턴 4 - 벼락 쏘기.
    protected override void Start_Pattern_4()
    {
        base.Start_Pattern_4();

        skeletonAnim.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
        // The clip loops; Attack4Fire runs on each Event_Shot3 while the state stays Attack4.
        SetAnimation(0, m_strPattern4Name, true);
    }

    private void Attack4Fire()
    {
        Transform _HeroTrans = GetHeroTrans();

        if (_HeroTrans)
        {
            PlaySound(m_Attack4Sound);

            // Seven bolts per event, each aimed at a random x within 400 of the hero and capped at
            // the close weapon's x so none lands behind the boss.
            for (int i = 0; i < 7; i++)
            {
                float _Rand = Random.Range(_HeroTrans.position.x + 400, _HeroTrans.position.x - 400);

                Vector3 targetpos = new Vector3((Mathf.Clamp(_Rand, _HeroTrans.position.x - 400, CloseWeapon.transform.position.x)), _HeroTrans.position.y, _HeroTrans.position.z);
                Attack4Weapon.GetComponent<MSWeapon>().TargetTags = EObjectTags.Hero | EObjectTags.Slug | EObjectTags.Ground | EObjectTags.SkillObject;
                Attack4Weapon.FireTarget(targetpos);
                Attack4Weapon.Fire();
            }
        }

        // A 0.1 s tween 30 units right, yoyo over 2 loops, jolts the boss out and back before
        // returning it; it runs even when no hero is found.
        Vector3 movepos = new Vector3(transform.position.x + 30, transform.position.y, transform.position.z);
        TweenParms _TweenParms = new TweenParms()
            .Prop("position", movepos)
            .Loops(2, LoopType.Yoyo)
            .OnComplete(GoToAppearPosition);

        HOTween.To(transform, 0.1f, _TweenParms);
    }

    //▶ 패턴 5 - 레인보우 발사
    protected override void Start_Pattern_5()
    {
        base.Start_Pattern_5();

        skeletonAnim.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);

        Attack5Weapon.GetComponent<MSWeapon>().TargetTags = EObjectTags.Hero | EObjectTags.Slug | EObjectTags.SkillObject;

        SetAnimation(0, m_strPattern5Name, false);
        StartCoroutine(DelayAttack5());
    }

    private IEnumerator DelayAttack5()
    {
        // Seven shots 0.5 s apart, 3.5 s in all; the seventh (i == 6) sends the boss back.
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.5f);

            Attack5Weapon.Fire(MSDirection.Left);

            if(i == 6)
            {
                GoToAppearPosition();
            }
        }
    }

    private void UpdateAttack4Move()
    {
        // When the rightward move passes its target the boss stops, plays the pattern 4 clip once
        // and starts back after 5 s; the leftward move ends the pattern when it passes its target.
        if (m_Direction == MoveDirection.Right)
        {
            if (m_vTargetPos.x <= transform.position.x)
            {
                MoveStop();
                m_Direction = MoveDirection.None;

                skeletonAnim.state.SetAnimation(0, m_strPattern4Name, false);
                Invoke("Attack4DelayRetrun", 5.0f);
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

    /// <summary>
    /// Starts the leftward move to the appear point that UpdateAttack4Move's left branch waits for.
    /// </summary>
    private void Attack4DelayRetrun()
    {
        skeletonAnim.state.SetAnimation(0, "Move_Front_", true);
        Move(MoveDirection.Left, moveSpeed, appearTran.position);
    }

    protected override void NormalAttack()
    {
        // Values 0 to 49 of 0 to 99, a 50% chance of the close attack.
        int Rand = Random.Range(0, 100);

        if (Rand < 50)
        {
            Start_CloseAttack();
            return;
        }

        // In range: fire pattern 1 now; otherwise walk toward the nearest target with pattern 1
        // queued as the attack to run once in range.
        if (RangeSearch(Attack1_Radius))
        {
            state = State.RangeAttack;
            Start_RangeAttack();
        }
        else
        {
            m_fSelectAttackDelay = Attack1DelayTime;
            m_fSelectAttackRange = Attack1_Radius;
            AttackSelectDelegate = Start_Pattern_1;
            state = State.Search;
            m_bRangeSearching = true;

            Transform target = GetCloseTarget();

            MoveDirection _Dir = GetDir(target.position);

            Move(_Dir, moveSpeed, target.position);
        }
    }

    protected override void Start_CloseAttack()
    {
        // Ignored while already in a close attack or returning from a search, so it cannot restart
        // mid-sequence.
        if (state == State.CloseAttack || state == State.SearchReturn)
        {
            return;
        }

        state = State.CloseAttack;

        SetAnimation(0, m_strCloseAttackName, false);
        m_CloseWeaponEffect.Play();
    }

    //▶ 근접 공격시 추가 설정.
    private void CloseMoveStart()
    {
        m_bRangeSearching = true;

        // Dashes left to 50 units inside the boss area's left edge; UpdateCloseAttack ends the
        // dash at that same line.
        Move(MoveDirection.Left, CloseAttackSpeed, new Vector3(m_BossAreaMinX + 50, transform.position.y, transform.position.z));

        PlaySound(m_Attack5Sound);

        m_bCloseAttack = true;

        m_bHeroKnockBack = false;
        m_bSlugKnockBack = false;
    }

    private void UpdateCloseAttack()
    {
        // A knock-back needs the dash active, the target within close range and no earlier hit on
        // that target during this dash.
        if (m_bHeroKnockBack == false && m_HeroGameObject != null && CanCloseAttack(m_HeroGameObject.transform) && m_bCloseAttack == true)
        {
            KnockBack(m_HeroGameObject.transform, CloseDamage, -1000, 1000);
            m_bHeroKnockBack = true;
        }

        if (m_bSlugKnockBack == false && m_SlugGameObject != null && CanCloseAttack(m_SlugGameObject.transform) && m_bCloseAttack == true)
        {
            KnockBack(m_SlugGameObject.transform, CloseDamage, -1000, 1000);
            m_bSlugKnockBack = true;
        }

        // The dash ends when the close weapon reaches the edge line: hits stop, the Type2 clip
        // plays and the camera shakes.
        if (CloseWeapon.transform.position.x <= m_BossAreaMinX + 50)
        {
            m_bCloseAttack = false;
            SetAnimation(0, m_strPattern5Name, false);

            m_CloseWeaponEffect.Stop();

            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.101f);
        }
    }

    protected override void Start_RangeAttack()
    {
        // The range attack is pattern 1.
        Start_Pattern_1();
    }

    protected override void GoToAppearPosition()
    {
        // Stopping every effect here cleans up any pattern that ends by returning to the appear
        // point.
        base.GoToAppearPosition();
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();
    }

    protected override void StopAllEffects()
    {
        // Same effect list as GoToAppearPosition, for stops that do not return the boss.
        base.StopAllEffects();
        m_1stPatternEffect.Stop();
        m_3rdPatternEffect.Stop();
        m_4thPatternEffect.Stop();
        m_5thPatternEffect.Stop();
        m_CloseWeaponEffect.Stop();
    }
}
