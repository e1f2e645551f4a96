/*
 * Boss with an entrance sequence and five attack patterns, driven by Spine animation events and
 * completions together with Invoke timers and coroutines. OnEnable resets it for reuse and caches
 * three skeleton bones. BossAppear starts the entrance, and completion of Apperance2 starts the
 * battle. After the entrance, Update pins the weapon, laser and jump-effect transforms to those
 * bones every frame. Pattern events schedule shots, damage volumes and effects, and most
 * completions hide them again and call GoToAppearPosition. Pattern 4 is a charge tracked by
 * _Attack4ing and _Attack4Return, which Update_Pattern_4 reads to tell the approach, strike and
 * return phases apart.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class Zgok : MSBossBase
{
    Spine.Bone _weaponPointBoneA;   //보스 왼쪽
    Spine.Bone _weaponPointBoneB;   //보스 오른쪽
    Spine.Bone _weaponPointBoneC;   //보스 보스몸

    public Transform weaponBoneATrans;
    public Transform weaponBoneBTrans;
    public Transform weaponBoneCTrans;

    public ParticlePlayer _closeEffect;

    //1번공격
    public GameObject LeftWeaponParticle;
    public GameObject RightWeaponParticle;
    /// <summary>
    /// Start and the attack1 methods index these arrays in step. Start sets RightWeapon by
    /// LeftWeapon's indices, and each attack1 method loops over its target array. So each weapon
    /// array must be at least as long as the arrays used to index it.
    /// </summary>
    public MSWeapon[] LeftWeapon;
    public MSWeapon[] RightWeapon;
    public Transform[] LeftWeaponTaget;
    public Transform[] RightWeaponTaget;

    //2번 공격
    public GameObject Attack2LeftEffect;
    public GameObject Attack2RightEffect;
    public GameObject Attack2Dummy;
    /// <summary>
    /// Attack 2 hit volumes: all are switched on by Event_Shot2 and off when Attack_B completes.
    /// Start gives each one's TriggerBox Attack2_Damage.
    /// </summary>
    public GameObject[] Attack2DamegeRange;

    //3번 공격
    public GameObject Attack3_Hero;
    public GameObject Attack3_Slug;

    //4번 공격
    public GameObject Attack4LeftEffect;
    public GameObject Attack4RightEffect;

    public GameObject[] Attack4HitEffect;
    /// <summary>
    /// Attack 4 hit volumes, enabled in three timed waves. Attack4Delay1 to Attack4Delay3 use
    /// indices 0 to 4, so at least five entries are needed. Start also gives these Attack2_Damage.
    /// </summary>
    public GameObject[] Attack4DamegeRange;

    /// <summary>
    /// Jump-attack effects. Update and Start_Pattern_5 use entries 0 and 1, tied to the left and
    /// right weapon bones.
    /// </summary>
    public ParticlePlayer[] Attack5Effect;

    /// <summary>
    /// Delays in seconds. The three Attack4 delays time the damage waves after Event_Shot4.
    /// </summary>
    public float Attack2BoomDelayTime;
    public float Attack4BoomDelayTime1;
    public float Attack4BoomDelayTime2;
    public float Attack4BoomDelayTime3;

    public GameObject m_Shadow;

    //중앙으로 붙기
    private bool _Attack4ing = false;
    private bool _Attack4Return = false;

    /// <summary>
    /// Easing for the jump tween built when Attack_Jump1 completes.
    /// </summary>
    public EaseType easeType;

    public override void BossAppear()
    {
        // Update skips the bone tracking until this flag is set.
        m_bBossAppear = true;

        ObjectData.GameObjectData.Immune = false;       //무적 off

        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        // In boss mode with the special attack on, the hero's damage and each slug's damage are
        // tripled; for example, 40 becomes 120.
        if (UIBossMode.IsBossMode && UIBossMode.IsSpecialAttack)
        {
            if (m_HeroGameObject != null)
            {
                MSGameObjectData heroData = m_HeroGameObject.GetComponent<MSGameObjectData>();
                if (heroData != null)
                {
                    heroData.Damage = heroData.Damage * 3;
                }
            }

            var slugList = CharacterManager.Instance.SlugList;

            for (int i = 0; i < slugList.Count; i++)
            {
                var obj = slugList[i];
                if (obj != null)
                {
                    MSGameObjectData slugData = obj.GameObjectData;

                    MSSlugData _temp = slugData as MSSlugData;
                    if (_temp != null)
                    {
                        _temp.Damage = _temp.Damage * 3;
                    }
                }
            }
        }

        GetComponent<CharacterController>().enabled = true;
        state = State.Appear;
        // After one second, BossAppearMoveEnd plays Apperance2, and the completion of that
        // animation ends the entrance.
        Invoke("BossAppearMoveEnd", 1f);


        //나타날때 그라운드존에 보스 등장영역 설정
        int nSector = 1;    //현재섹터
        // The boss area bounds come from the playerL and playerR markers of the last Sector-tagged
        // object in the returned array.
        var objs = GameObject.FindGameObjectsWithTag("Sector");
        nSector = objs.Length - 1;

        if (objs[nSector] != null)
        {
            Sector sector = objs[nSector].GetComponent<Sector>();
            if (sector != null)
            {
                m_BossAreaMinX = sector.playerL.transform.position.x;
                m_BossAreaMaxX = sector.playerR.transform.position.x;
            }
        }
    }

    //무브 애니때문에 보스위치를 찾지못함.
    public void BossAppearMoveEnd()
    {
        // Apperance2 is played without looping, so OnAnimationComplete receives it and moves the
        // boss to Idle and into the battle.
        SetAnimation(0, "Apperance2", false);
    }

    #region Unity Event Function
    //보스몹 재활용
    public override void OnEnable()
    {
        base.OnEnable();
        // The controller stays off while the boss is pooled, until BossAppear turns it back on.
        GetComponent<CharacterController>().enabled = false;
        // The bones are cached here because Update reads them every frame once the boss has
        // appeared.
        _weaponPointBoneA = skeletonAnim.skeleton.FindBone("Weapon_Point1");
        _weaponPointBoneB = skeletonAnim.skeleton.FindBone("Weapon_Point2");
        _weaponPointBoneC = skeletonAnim.skeleton.FindBone("Boss-04_Eye1");

        // The charge flags are cleared so that a reused boss begins pattern 4 in the approach
        // phase.
        _Attack4ing = false;
        _Attack4Return = false;
    }

    public override void Start()
    {
        base.Start();
        // Outside boss mode, pattern 1 and 2 damage come from the boss table row for this ID. In
        // boss mode the existing values are kept.
        if (UIBossMode.IsBossMode == false)
        {
            MSBossInfo bossEntity = MSBossDataTable.Get(ObjectData.ID);
            Attack1_Damage = bossEntity.Pattern1_Power;
            Attack2_Damage = bossEntity.Pattern2_Power;
        }

        // Each left weapon, and the right weapon at the same index, gets the pattern 1 damage, a
        // property row looked up again by its own weapon index, and the boss type.
        for (int i = 0; i < LeftWeapon.Length; i++)
        {
            LeftWeapon[i].OwnerDamage = Attack1_Damage;
            LeftWeapon[i].Property = MSEnemyWeaponInfoTable.Get(LeftWeapon[i].Property.WeaponIndex);
            LeftWeapon[i].MSObjectType = EnemyData.Info.BossType;

            RightWeapon[i].OwnerDamage = Attack1_Damage;
            RightWeapon[i].Property = MSEnemyWeaponInfoTable.Get(RightWeapon[i].Property.WeaponIndex);
            RightWeapon[i].MSObjectType = EnemyData.Info.BossType;
        }

        foreach (var item in Attack2DamegeRange)
        {
            item.GetComponent<TriggerBox>().Damege = Attack2_Damage;
        }

        foreach (var item in Attack4DamegeRange)
        {
            item.GetComponent<TriggerBox>().Damege = Attack2_Damage;
        }

        Attack3_Hero.GetComponent<MSWeapon>().OwnerDamage = Attack3_Damage;
        Attack3_Hero.GetComponent<MSWeapon>().Property = MSEnemyWeaponInfoTable.Get(Attack3_Hero.GetComponent<MSWeapon>().Property.WeaponIndex);
        Attack3_Hero.GetComponent<MSWeapon>().MSObjectType = EnemyData.Info.BossType;

        Attack3_Slug.GetComponent<MSWeapon>().OwnerDamage = Attack3_Damage;
        Attack3_Slug.GetComponent<MSWeapon>().Property = MSEnemyWeaponInfoTable.Get(Attack3_Slug.GetComponent<MSWeapon>().Property.WeaponIndex);
        Attack3_Slug.GetComponent<MSWeapon>().MSObjectType = EnemyData.Info.BossType;

        // OnAnimationComplete matches these same names, so renaming an animation here means
        // changing its case there too.
        m_strPattern1Name = "Attack_A";
        m_strPattern2Name = "Attack_B";
        m_strPattern3Name = "Attack_D";
        m_strPattern4Name = "Attack_E";
        m_strCloseAttackName = "Attack_C";

        m_strSummonSound = "boss_zgok_summon";
        m_strIdleSound = "boss_zgok_idle";
        m_Attack1Sound = "boss_zgok_attack01";
        m_Attack2Sound = "boss_zgok_attack02";
        m_Attack3Sound = "boss_zgok_attack03";
        m_Attack4Sound = "boss_zgok_attack04";
        m_DieSound = "boss_zgok_die";

        // The effects are stopped so they stay idle until Start_Pattern_5 plays them.
        if (Attack5Effect != null)
        {
            for (int i = 0; i < Attack5Effect.Length; i++)
            {
                Attack5Effect[i].Stop();
            }
        }
    }

    protected override void Update()
    {
        base.Update();

        if (!m_bBossAppear)
        {
            return;
        }

        // UpdateTransformByBone pairs each transform with a cached bone: A with Weapon_Point1, B
        // with Weapon_Point2 and C with Boss-04_Eye1. The hero laser shares bone A and the slug
        // laser shares bone B.
        UpdateTransformByBone(weaponBoneATrans, _weaponPointBoneA);
        UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
        UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);

        UpdateTransformByBone(Attack3_Hero.transform, _weaponPointBoneA);
        UpdateTransformByBone(Attack3_Slug.transform, _weaponPointBoneB);

        // This requires at least two Attack5Effect entries.
        UpdateTransformByBone(Attack5Effect[0].transform, _weaponPointBoneA);
        UpdateTransformByBone(Attack5Effect[1].transform, _weaponPointBoneB);
    }

    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);
        // Event names come from the Spine animation data, so each case must match them exactly.
        switch (e.Event.Data.Name)
        {
            case "Event_Shot1":
                // There are three volleys per side, 0.5 seconds apart, at 0.1, 0.6 and 1.1 seconds
                // after the event.
                Invoke("attack1Left", 0.1f);
                Invoke("attack1Right", 0.1f);

                Invoke("attack1Left", 0.6f);
                Invoke("attack1Right", 0.6f);

                Invoke("attack1Left", 1.1f);
                Invoke("attack1Right", 1.1f);

                break;
            case "Event_Shot2":
                Attack2LeftEffect.SetActive(true);
                Attack2RightEffect.SetActive(true);

                // Random.Range with ints excludes the upper bound, so the dummy's local x is a
                // whole number from -200 to 200 inclusive.
                int randomX = Random.Range(-200, 201);
                Attack2Dummy.transform.localPosition =
                    new Vector3(randomX, Attack2Dummy.transform.localPosition.y, Attack2Dummy.transform.localPosition.z);

                foreach (GameObject item in Attack2DamegeRange)
                {
                    item.SetActive(true);
                }
                break;
            case "Event_Shot3":
                // Both lasers fire 0.8 seconds after this event, each only if its target exists.
                // The return to the appear point is scheduled separately, after Attack3DelayTime.
                StartCoroutine(StartLaserBeamToHero());

                StartCoroutine(StartLaserBeamToSlug());

                Invoke("GoToAppearPosition", Attack3DelayTime);
                break;
            case "Event_Shot4":
                Attack4LeftEffect.SetActive(false);
                Attack4RightEffect.SetActive(false);

                Attack4HitEffect[0].SetActive(true);
                Attack4HitEffect[1].SetActive(true);

                // The damage waves are index 0, then indices 1 and 2, then indices 3 and 4, each
                // after its own delay.
                Invoke("Attack4Delay1", Attack4BoomDelayTime1);
                Invoke("Attack4Delay2", Attack4BoomDelayTime2);
                Invoke("Attack4Delay3", Attack4BoomDelayTime3);
                break;
            case "Event_Melee1":
                // The close weapon fires half a second after the melee event.
                Invoke("DelayCloseAttack", 0.5f);
                break;
            case "Event_Melee1_Complete":
                GoToAppearPosition();
                break;
            case "Nothing":
                break;
            case "Event_Jump":
                break;
        }
    }

    public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);
        // The sender's string form is matched against animation names, so each case names the
        // animation that just finished.
        switch (sender.ToString())
        {
            case "Apperance2":
                // Outside boss mode SetBossStart begins the fight, and in boss mode
                // StartBossModeBattle does.
                state = State.Idle;
                if (UIBossMode.IsBossMode == false)
                {
                    SetBossStart();
                }
                else
                {
                    StartBossModeBattle();
                }
                break;
            case "Attack_A":
                LeftWeaponParticle.SetActive(false);
                RightWeaponParticle.SetActive(false);
                GoToAppearPosition();
                break;
            case "Attack_B":
                Attack2LeftEffect.SetActive(false);
                Attack2RightEffect.SetActive(false);

                foreach (GameObject item in Attack2DamegeRange)
                {
                    item.SetActive(false);
                }
                GoToAppearPosition();
                break;

            // No return is started here, because the Invoke scheduled at Event_Shot3 already calls
            // GoToAppearPosition.
            case "Attack_D":

                break;

            case "Attack_E":
                // Setting this flag switches Update_Pattern_4 into its return branch while the
                // boss walks back to appearTran.
                _Attack4Return = true;
                Attack4HitEffect[0].SetActive(false);
                Attack4HitEffect[1].SetActive(false);

                foreach (GameObject item in Attack4DamegeRange)
                {
                    item.SetActive(false);
                }

                _attackMovePosition = appearTran.position;

                MoveDirection dir = GetDir(_attackMovePosition);
                if (dir != MoveDirection.None)
                {
                    Move(dir, Attack4_Speed, _attackMovePosition);
                    SetAnimation(0, "Move", true);
                }
                else
                {
                    // If it is already at the appear point, no return walk is needed: the charge
                    // ends here as at the end of the walk back.
                    state = State.None;
                    _Attack4ing = false;
                    _Attack4Return = false;

                    GoToAppearPosition();
                }

                break;
            case "Attack_C":
                _closeEffect.Stop();
                GoToAppearPosition();
                break;

            case "Attack_Jump1":
                // The jump follows a curved three-point path: the start, a midpoint raised by
                // 1000, and the closest target, all at the boss's own z. For example, a start of
                // (0, 0) and a target of (400, 200) give a midpoint of (200, 1100).
                Vector3[] path = new Vector3[3];
                path[0] = new Vector3(transform.position.x, transform.position.y, transform.position.z);

                path[1] = new Vector3((GetCloseTarget().position.x + transform.position.x) * 0.5f, (GetCloseTarget().position.y + transform.position.y) * 0.5f + 1000.0f,
                                        transform.position.z);
                path[2] = new Vector3(GetCloseTarget().position.x, GetCloseTarget().position.y, transform.position.z);


                HOTween.To(transform, 0.8f,
                            new TweenParms().Prop("position", new PlugVector3Path(path, true, PathType.Curved).OrientToPath(Holoville.HOTween.Axis.X | Holoville.HOTween.Axis.Y | Holoville.HOTween.Axis.Z))
                                            .Ease(easeType));

                // Pattern 4 is scheduled at 0.65 seconds, before the 0.8-second jump tween ends.
                Invoke("Start_Pattern_4", 0.65f);
                break;  

            case "Attack_Jump2":

                break;
        }
    }
    #endregion

    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();
        SetAnimation(0, m_strPattern1Name, false);
    }

    void attack1Left()
    {
        PlaySound(m_Attack1Sound);
        for (int i = 0; i < LeftWeaponTaget.Length; i++)
        {
            LeftWeapon[i].Fire();
        }
    }

    void attack1Right()
    {
        PlaySound(m_Attack1Sound);
        for (int i = 0; i < RightWeaponTaget.Length; i++)
        {
            RightWeapon[i].Fire();
        }
    }

    protected override void Start_Pattern_2()
    {
        base.Start_Pattern_2();
        PlaySound(m_Attack2Sound);
        SetAnimation(0, m_strPattern2Name, false);
    }

    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();
        SetAnimation(0, m_strPattern3Name, false);
        
        // Emitter particles play for each target that currently exists and stop after one particle
        // duration. The laser shots themselves come later, from Event_Shot3.
        if (GetHeroTrans() != null)
        {
            ParticleSystem particle = Attack3_Hero.GetComponentInChildren<ParticleSystem>();
            if (particle != null)
            {
                PlaySound("boss_hugehermit_attack01");
                particle.Play();

                StartCoroutine(StopParticle(particle));
            }
        }

        if (GetSlugTrans() != null)
        {
            ParticleSystem particle = Attack3_Slug.GetComponentInChildren<ParticleSystem>();
            if (particle != null)
            {
                PlaySound("boss_hugehermit_attack01");
                particle.Play();

                StartCoroutine(StopParticle(particle));
            }
        }
    }

    IEnumerator StopParticle(ParticleSystem _particle)
    {
        yield return new WaitForSeconds(_particle.duration);
        _particle.Stop();
    }

    IEnumerator StartLaserBeamToHero()
    {
        // Target presence is checked after the wait, so a target that disappears within those 0.8
        // seconds gets no shot.
        yield return new WaitForSeconds(0.8f);
        if (GetHeroTrans() != null)
        {
            Attack3_Hero.GetComponent<GObjectLookAtTarget>().TargetTrans = GetHeroTrans();
            Attack3_Hero.GetComponent<MSWeapon>().TargetTags = EObjectTags.Hero;
            Attack3_Hero.GetComponent<MSWeapon>().Fire();
        }
    }

    IEnumerator StartLaserBeamToSlug()
    {
        yield return new WaitForSeconds(0.8f);
        if (GetSlugTrans() != null)
        {
            Attack3_Slug.GetComponent<GObjectLookAtTarget>().TargetTrans = GetSlugTrans();
            // The combined flags let the slug laser hit both slugs and skill objects.
            Attack3_Slug.GetComponent<MSWeapon>().TargetTags = EObjectTags.Slug | EObjectTags.SkillObject;
            Attack3_Slug.GetComponent<MSWeapon>().Fire();
        }
    }

    protected override void Start_Pattern_4()
    {
        base.Start_Pattern_4();
        // The result of GetCloseTarget is used without a null check, so a target must exist when
        // this runs.
        Transform target = GetCloseTarget();
        _attackMovePosition = target.position;
        MoveDirection dir = GetDir(_attackMovePosition);
        // With direction None no move starts. Update_Pattern_4 then takes its no-direction branch
        // and plays Attack_E, provided m_Direction reads None.
        if (dir != MoveDirection.None)
        {
            Move(dir, Attack4_Speed, _attackMovePosition);
            SetAnimation(0, "Move", true);
        }
    }

    protected override void Start_Pattern_5()
    {
        base.Start_Pattern_5();
        
        // The shadow is hidden while the boss is airborne and restored in Attack5.
        if (m_Shadow != null)
        {
            m_Shadow.SetActive(false);
        }

        // Attack5 runs 1.2 seconds in. Separately, the completion of Attack_Jump1 starts the tween
        // and the pattern 4 charge.
        Invoke("Attack5", 1.2f);

        SetAnimation(0, "Attack_Jump1", false);

        if (Attack5Effect != null)
        {
            // The effects start at the weapon bone transforms, and Update keeps moving them with
            // the bones afterwards.
            Attack5Effect[0].transform.position = weaponBoneATrans.position;
            Attack5Effect[1].transform.position = weaponBoneBTrans.position;

            for (int i = 0; i < Attack5Effect.Length; i++)
            {
                Attack5Effect[i].Play();
            }
        }


    }

    private void Attack5()
    {
        PlaySound(m_Attack3Sound);
        if (Attack5Effect != null)
        {
            for (int i = 0; i < Attack5Effect.Length; i++)
            {
                Attack5Effect[i].Stop();
            }
        }

        if (m_Shadow != null)
        {
            m_Shadow.SetActive(true);
        }

        // The shake runs on both axes, with the two values passed straight to CameraShake.Shake.
        CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.101f);

    }

    private void Attack5Finish()
    {
        if (m_HeroGameObject != null)
        {
            if (CanCloseAttack(m_HeroGameObject.transform))
            {
                KnockBack(m_HeroGameObject.transform, Attack5_Damage, -1000, 1000);
            }
        }

        if (m_SlugGameObject != null)
        {
            if (CanCloseAttack(m_SlugGameObject.transform))
            {
                KnockBack(m_SlugGameObject.transform, Attack5_Damage, -1000, 1000);
            }

        }

        Invoke("GoToAppearPosition", 2.5f);
    }

    private void DelayCloseAttack()
    {
        CloseWeapon.Fire();
    }

    protected override void Update_Pattern_4()
    {
        // In the approach phase, a boss moving right stops on reaching the target x or the appear
        // x, or on coming into close-attack range. A boss moving left stops once it is past the
        // target x or in range. Once the direction is None, Attack_E plays and _Attack4ing is set,
        // and this method then does nothing until Attack_E completes.
        if (!_Attack4ing)
        {
            if (m_Direction == MoveDirection.Right)
            {
                // For example, moving right from x 0 toward a target at 600 with the appear point
                // at 400, the boss stops at 400.
                if (m_vTargetPos.x <= transform.position.x || appearTran.position.x <= transform.position.x)
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
                else if (CanCloseAttack())
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
            }
            else if (m_Direction == MoveDirection.Left)
            {
                if (m_vTargetPos.x > transform.position.x)
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
                else if (CanCloseAttack())
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
            }
            else
            {
                SetAnimation(0, m_strPattern4Name, false);
                _Attack4ing = true;
            }
        }
        else if (_Attack4Return)
        {
            // In the return phase, when the boss reaches appearTran's x in its walking direction,
            // or has no direction at all, the charge flags are cleared and GoToAppearPosition
            // runs.
            if (m_Direction == MoveDirection.Right)
            {
                if (m_vTargetPos.x <= transform.position.x)
                {
                    MoveStop();
                    state = State.None;
                    m_Direction = MoveDirection.None;
                    _Attack4ing = false;
                    _Attack4Return = false;

                    GoToAppearPosition();
                }
            }
            else if (m_Direction == MoveDirection.Left)
            {
                if (m_vTargetPos.x > transform.position.x)
                {
                    MoveStop();
                    state = State.None;
                    m_Direction = MoveDirection.None;
                    _Attack4ing = false;
                    _Attack4Return = false;

                    GoToAppearPosition();
                }
            }
            else
            {
                state = State.None;
                _Attack4ing = false;
                _Attack4Return = false;

                GoToAppearPosition();
            }
        }
    }

    IEnumerator delayExplostionActive(GameObject effect, float t)
    {
        yield return new WaitForSeconds(t);

        effect.SetActive(true);
    }

    IEnumerator delayExplostionEnActive(GameObject effect, float t)
    {
        yield return new WaitForSeconds(t);

        effect.SetActive(false);
    }

    IEnumerator delayExplostion(SkeletonAnimation boomEffect, float t)
    {
        yield return new WaitForSeconds(t);
    }

    public void Attack4Delay1()
    {
        Attack4DamegeRange[0].SetActive(true);
    }

    public void Attack4Delay2()
    {
        Attack4DamegeRange[1].SetActive(true);
        Attack4DamegeRange[2].SetActive(true);
    }

    public void Attack4Delay3()
    {
        Attack4DamegeRange[3].SetActive(true);
        Attack4DamegeRange[4].SetActive(true);
    }

    protected override bool DownwardAttack()
    {
        // The sound and effect play only when the base close attack goes ahead, and the base
        // result is passed on.
        if (!base.DownwardAttack())
            return false;

        PlaySound(m_Attack4Sound);
        _closeEffect.Play();
        return true;
    }

    protected override void Start_RangeAttack()
    {
        base.Start_RangeAttack();

        // If a target is already within RangeAttack_Radius, pattern 1 starts at once.
        if (RangeSearch(RangeAttack_Radius))
        {
            Start_Pattern_1();
        }
        else//타겟을 찾아서 이동
        {
            // Otherwise pattern 1 is stored as the pending attack with its delay and range. The
            // state becomes Search with Attack1 reserved, and the boss walks toward the closest
            // target at Attack1_Speed.
            m_fSelectAttackDelay = Attack1DelayTime;
            m_fSelectAttackRange = RangeAttack_Radius;
            AttackSelectDelegate = Start_Pattern_1;

            reserveState = State.Attack1;
            state = State.Search;
            m_bRangeSearching = true;

            Transform closeTarget = GetCloseTarget();
            MoveDirection dir = GetDir(closeTarget.position);
            Move(dir, Attack1_Speed, closeTarget.position);
        }

    }
}
