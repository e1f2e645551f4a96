/*
 * Drives a Spine-animated boss whose attack patterns each start an animation, then fire skills
 * when named Spine events arrive, mostly after Invoke delays. OnAnimationEvent turns events into
 * shots, trigger zones and effects, while OnAnimationComplete switches on the finished animation's
 * name to clear those effects and send the boss back through GoToAppearPosition. Update copies
 * three bone positions onto the weapon transforms each frame, and those transforms are the origins
 * for every shot. Pattern 4 is a charge-and-return run by Update_Pattern_4 through the _Attack4ing
 * and _Attack4Return flags, which OnEnable clears. The appearance sequence must finish before
 * Update does any bone tracking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;
using Spine;

public class ZgokNew : MSBossBaseNew
{
    /// <summary>
    /// Bones found by name in Start; Update passes each to UpdateTransformByBone with its matching
    /// weapon transform.
    /// </summary>
    private Bone _weaponPointBoneA;
    private Bone _weaponPointBoneB;
    private Bone _weaponPointBoneC;

    /// <summary>
    /// Shot origins: A and B for the pattern 1 volleys, C for the melee hit in DelayCloseAttack.
    /// </summary>
    public Transform weaponBoneATrans;
    public Transform weaponBoneBTrans;
    public Transform weaponBoneCTrans;

    /// <summary>
    /// Played in DownwardAttack and stopped when Attack_C completes.
    /// </summary>
    public ParticlePlayer _closeEffect;

    public GameObject LeftWeaponParticle;

    public GameObject RightWeaponParticle;

    /// <summary>
    /// Aim points for pattern 1: attack1Left fires one skill1 shot from weapon A toward each entry,
    /// so the array length sets the shots per side in each volley.
    /// </summary>
    public Transform[] LeftWeaponTaget;

    public Transform[] RightWeaponTaget;

    /// <summary>
    /// Shown on Event_Shot2 and hidden again when Attack_B completes.
    /// </summary>
    public GameObject Attack2LeftEffect;

    public GameObject Attack2RightEffect;

    /// <summary>
    /// Its local x is reset on each Event_Shot2 to a random whole number from -200 to 200, the
    /// upper bound of Random.Range being exclusive.
    /// </summary>
    public GameObject Attack2Dummy;

    /// <summary>
    /// Pattern 2 zones, active from Event_Shot2 until Attack_B completes; Start makes each fire
    /// skill3 at the hero's position when triggered.
    /// </summary>
    public GameObject[] Attack2DamegeRange;


    /// <summary>
    /// These follow bones A and B each frame, and pattern 3 fires a laser from both of them.
    /// </summary>
    public GameObject Attack3_Hero;
    public GameObject Attack3_Slug;

    public GameObject Attack4LeftEffect;

    public GameObject Attack4RightEffect;

    /// <summary>
    /// Shown on Event_Shot4 and hidden when Attack_E completes; entries 0 and 1 are the ones used.
    /// </summary>
    public GameObject[] Attack4HitEffect;

    /// <summary>
    /// Five entries are indexed: Attack4Delay1 opens 0, Attack4Delay2 opens 1 and 2, Attack4Delay3
    /// opens 3 and 4, and each fires skill4 at the hero with the skill direction reset to zero.
    /// </summary>
    public GameObject[] Attack4DamegeRange; 

    /// <summary>
    /// Entries 0 and 1 are tied to bones A and B in Update and Start_Pattern_5; Start stops every
    /// entry.
    /// </summary>
    public ParticlePlayer[] Attack5Effect;

    public float Attack2BoomDelayTime = 0.25f;

    /// <summary>
    /// Each delay counts from Event_Shot4 rather than from the previous group, so with the defaults
    /// group 2 opens at 0.1 s, before groups 1 and 3 at 0.2 s.
    /// </summary>
    public float Attack4BoomDelayTime1 = 0.2f;

    public float Attack4BoomDelayTime2 = 0.1f;

    public float Attack4BoomDelayTime3 = 0.2f;

    /// <summary>
    /// Hidden while the pattern 5 jump plays and shown again when Attack5 lands.
    /// </summary>
    public GameObject m_Shadow;

    /// <summary>
    /// Easing for the Attack_Jump1 arc tween.
    /// </summary>
    public EaseType easeType;

    /// <summary>
    /// Fetched by skill id in Start: skill1 for pattern 1 shots, skill2 for the pattern 3 laser,
    /// skill3 for the pattern 2 zones, skill4 for the pattern 4 zones.
    /// </summary>
    private Skill skill1;
    private Skill skill2;
    private Skill skill3;
    private Skill skill4;

    public override void BossAppear()
    {
        m_bBossAppear = true;
        m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        // In special boss mode the stored damage of the hero and of each slug is multiplied in
        // place, so a damage of 10 becomes 30.
        if (UIBossMode.IsBossMode && UIBossMode.IsSpecialAttack)
        {
            if( m_HeroGameObject != null )
            {
                MSGameObjectData HeroightInformation = m_HeroGameObject.GetComponent<MSGameObjectData>();
                if( HeroightInformation != null )
                {
                    HeroightInformation.Damage *= 3;
                }
            }

            List<MSGameObject> SlugList = CharacterManager.Instance.SlugList;

            for( int x = 0; x < SlugList.Count; ++x )
            {
                MSGameObject tObject = SlugList[x];
                if( tObject != null )
                {
                    MSGameObjectData data = tObject.GameObjectData;
                    // Slug entries whose data is not MSSlugData are left unchanged.
                    MSSlugData slightInformation = data as MSSlugData;
                    if( slightInformation != null )
                    {
                        slightInformation.Damage *= 3;
                    }
                }
            }
        }

        // OnEnable switches the controller off, so it is switched back on here before any
        // movement; one second later BossAppearMoveEnd plays Apperance2.
        this.GetComponent<CharacterController>().enabled = true;
        state = MSBossBaseNew.State.Appear;
        Invoke("BossAppearMoveEnd",1.0f);

        // The boss area's x bounds come from the last object in the array tagged Sector, using the
        // positions of its playerL and playerR transforms.
        GameObject[] solgan = GameObject.FindGameObjectsWithTag("Sector");

        int MAX = 1;
        MAX = solgan.Length - 1;

        if( solgan[MAX] != null )
        {
            Sector sector = solgan[MAX].GetComponent<Sector>();
            if( sector != null )
            {
                m_BossAreaMinX = sector.playerL.transform.position.x; ;
                m_BossAreaMaxX = sector.playerR.transform.position.x;;
            }
        }
    }

    /// <summary>
    /// Only the completion of Apperance2, handled in OnAnimationComplete, puts the boss in Idle and
    /// starts combat.
    /// </summary>
    public void BossAppearMoveEnd()
    {
        SetAnimation(0,"Apperance2",false);
    }

    /// <summary>
    /// Resets per-activation state so that a re-enabled object starts with its controller off and
    /// both pattern 4 flags cleared.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        this.GetComponent<CharacterController>().enabled = false; 
        _Attack4ing = false;
        _Attack4Return = false;
    }

    public override void Start ()
    {
        base.Start();
        _weaponPointBoneA = this.skeletonAnim.skeleton.FindBone("Weapon_Point1");
        _weaponPointBoneB = this.skeletonAnim.skeleton.FindBone("Weapon_Point2");
        _weaponPointBoneC = this.skeletonAnim.skeleton.FindBone("Boss-04_Eye1");

        // The lambdas read skill3 and skill4 only when a zone fires, so they see the values
        // assigned further down in Start.
        foreach (GameObject go in Attack2DamegeRange)
        {
            go.GetComponent<TriggerBox>().TriggerDamage = () => 
            {
                skill3.Trigger(GetHeroTrans().position); 
            };
        }

        foreach (GameObject go in Attack4DamegeRange)
        {
            go.GetComponent<TriggerBox>().TriggerDamage = () => 
            {
                this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                skill4.Trigger(GetHeroTrans().position);  
            };
        }

        // These animation names must match the case labels in OnAnimationComplete, or pattern
        // cleanup and returns will not run.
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

        if(Attack5Effect != null)
        {
            for(int i = 0; i < Attack5Effect.Length; ++i)
                Attack5Effect[i].Stop();
        }

        skill1 = this.BossObject.GetSkill(513);
        skill2 = this.BossObject.GetSkill(517);
        skill3 = this.BossObject.GetSkill(516);
        skill4 = this.BossObject.GetSkill(514);
        this.CloseWeapon = this.BossObject.GetSkill(515);
    }

    protected override void Update () 
    {
        base.Update();
        // Bone tracking waits until BossAppear sets m_bBossAppear.
        if( !m_bBossAppear )
        {
            return;
        }

        UpdateTransformByBone(weaponBoneATrans,_weaponPointBoneA);
        UpdateTransformByBone(weaponBoneBTrans,_weaponPointBoneB);
        UpdateTransformByBone(weaponBoneCTrans,_weaponPointBoneC);

        // Pattern 3 origins and pattern 5 effects follow the same two bones as weapons A and B.
        UpdateTransformByBone(Attack3_Hero.transform,_weaponPointBoneA);
        UpdateTransformByBone(Attack3_Slug.transform,_weaponPointBoneB);

        UpdateTransformByBone(Attack5Effect[0].transform,_weaponPointBoneA);
        UpdateTransformByBone(Attack5Effect[1].transform,_weaponPointBoneB);
    }

    protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender,e);

        switch(e.Event.Data.Name)
        {
        // Three paired volleys half a second apart: each side fires once at 0.1 s, 0.6 s and 1.1
        // s.
        case "Event_Shot1":
            {
                Invoke("attack1Left",0.1f);
                Invoke("attack1Right",0.1f);
                Invoke("attack1Left",0.6f);
                Invoke("attack1Right",0.6f);
                Invoke("attack1Left",1.1f);
                Invoke("attack1Right",1.1f);
            }
            break;
        case "Event_Shot2":
            {
                Attack2LeftEffect.SetActive(true);
                Attack2RightEffect.SetActive(true);

                int random = UnityEngine.Random.Range(-200,201);
                Attack2Dummy.transform.localPosition = new Vector3(random, Attack2Dummy.transform.localPosition.y, Attack2Dummy.transform.localPosition.z);

                foreach (GameObject go in Attack2DamegeRange)
                {
                    go.SetActive(true);
                }
            }
            break;
        case "Event_Shot3":
            {
                // The laser coroutine waits 0.8 s on its own, while the return is scheduled
                // separately after Attack3DelayTime.
                StartCoroutine(StartLaserBeamToHero());
                Invoke("GoToAppearPosition",this.Attack3DelayTime);
            }
            break;
        case "Event_Shot4":
            {
                // Swaps the charge effects for hit effects, then opens the damage zones in three
                // delayed groups.
                Attack4LeftEffect.SetActive(false);
                Attack4RightEffect.SetActive(false);

                Attack4HitEffect[0].SetActive(true);
                Attack4HitEffect[1].SetActive(true);

                Invoke("Attack4Delay1", Attack4BoomDelayTime1);
                Invoke("Attack4Delay2", Attack4BoomDelayTime2);
                Invoke("Attack4Delay3", Attack4BoomDelayTime3);
            }
            break;
        case "Event_Melee1":
            // The melee hit lands 0.5 s after the event, from weapon C.
            Invoke("DelayCloseAttack",0.5f);
            break;
        case "Event_Melee1_Complete":
            GoToAppearPosition();
            break;
        case "Nothing":
            break;
        case "Event_Jump":
            {
                break;
            }
        }
    }

    public override void OnAnimationComplete( object sender, Spine.CompleteArgs e )
    {
        base.OnAnimationComplete(sender,e);
        switch(sender.ToString())
        {
        // Combat starts only here: SetBossStart in normal play, StartBossModeBattle in boss mode.
        case "Apperance2":
            state = MSBossBaseNew.State.Idle;
            if (!UIBossMode.IsBossMode)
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
            foreach (GameObject go in Attack2DamegeRange)
            {
                go.SetActive(false);
            }
            GoToAppearPosition();
            break;
        // Nothing to clean up; pattern 3's return was already scheduled from Event_Shot3.
        case "Attack_D":
            break;
        case "Attack_E":
            {
                // Marks the hit as done, then walks back to appearTran at Attack4_Speed so
                // Update_Pattern_4 can finish the pattern; if GetDir reports no direction the boss
                // is already there and everything resets at once.
                _Attack4Return = true;
                Attack4HitEffect[0].SetActive(false);
                Attack4HitEffect[1].SetActive(false);

                foreach (GameObject go in Attack4DamegeRange)
                {
                    go.SetActive(false);
                }

                this._attackMovePosition = appearTran.position;
                MoveDirection dir = GetDir(this._attackMovePosition);
                if (dir != MoveDirection.None)
                {
                    Move(dir, Attack4_Speed, this._attackMovePosition);
                    SetAnimation(0, "Move", true);
                }
                else
                {
                    this.state = MSBossBaseNew.State.None;
                    _Attack4ing = false;
                    _Attack4Return = false;
                    GoToAppearPosition();
                }
            }
            break;
        case "Attack_C":
            _closeEffect.Stop();
            GoToAppearPosition();
            break;
        case "Attack_Jump1":
            {
                // Curved three-point arc that keeps z, from the boss to the close target through a
                // midpoint raised 1000 units; for example, from (0,0) to (400,200) the peak is at
                // (200,1100).
                Vector3[] path = new Vector3[3];
                path[0] = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                path[1] = new Vector3((GetCloseTarget().position.x + transform.position.x) * 0.5f, (GetCloseTarget().position.y + transform.position.y) * 0.5f + 1000f, transform.position.z);
                path[2] = new Vector3(GetCloseTarget().position.x, GetCloseTarget().position.y, transform.position.z);
                HOTween.To(this.transform,0.8f,new TweenParms().Prop("position", new PlugVector3Path(path,true,PathType.Curved).OrientToPath(Axis.X | Axis.Y | Axis.Z)).Ease(easeType));

                // Pattern 4 is started 0.65 s into the 0.8 s tween, just before landing.
                Invoke("Start_Pattern_4", 0.65f);
            }
            break;
        case "Attack_Jump2":
            {
                break;
            }
        }
    }

    protected override void Start_Pattern_1()
    {
        base.Start_Pattern_1();
        SetAnimation(0,m_strPattern1Name,false);
    }

    void attack1Left()
    {
        PlaySound(m_Attack1Sound);
        // The shared SkillDirection is set to each target's angle right before each Trigger,
        // giving one aimed shot per entry.
        for(int i = 0; i < LeftWeaponTaget.Length; i++)
        {
            float angle = MSUtil.GetAngle(weaponBoneATrans.transform.position, LeftWeaponTaget[i].transform.position);
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
            skill1.Trigger(weaponBoneATrans.transform.position);
        }      
    }

    void attack1Right()
    {
        PlaySound(m_Attack1Sound);
        for(int i = 0; i < RightWeaponTaget.Length; i++)
        {
            float angle = MSUtil.GetAngle(weaponBoneBTrans.transform.position, RightWeaponTaget[i].transform.position);
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
            skill1.Trigger(weaponBoneBTrans.transform.position);
        }      
    }

    protected override void Start_Pattern_2()
    {
        base.Start_Pattern_2();
        PlaySound(m_Attack2Sound);
        SetAnimation(0,m_strPattern2Name,false);
    }

    protected override void Start_Pattern_3()
    {
        base.Start_Pattern_3();
        SetAnimation(0,m_strPattern3Name, false);

        // The particle under Attack3_Hero plays only when a hero transform exists, and is stopped
        // after its own duration.
        if( GetHeroTrans() != null )
        {
            ParticleSystem _particle = Attack3_Hero.GetComponentInChildren<ParticleSystem>();
            if( _particle != null )
            {
                PlaySound("boss_hugehermit_attack01");
                _particle.Play();
                StartCoroutine(StopParticle(_particle));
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
        yield return new WaitForSeconds(0.8f);

        // After the wait, two skill2 shots aimed at the hero go out, one from each bone; if the
        // hero is gone, nothing fires.
        if( GetHeroTrans() != null )
        {
            float angle = MSUtil.GetAngle(Attack3_Hero.transform.position, GetHeroTrans().position);
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
            skill2.Trigger(Attack3_Hero.transform.position); 

            float angle2 = MSUtil.GetAngle(Attack3_Slug.transform.position, GetHeroTrans().position);
            this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle2));
            skill2.Trigger(Attack3_Slug.transform.position); 
        }
    }

    protected override void Start_Pattern_4()
    {
        base.Start_Pattern_4();

        // Heads for the close target's position; if GetDir gives None, no move is started here.
        Transform target = GetCloseTarget();
        this._attackMovePosition = target.position; 
        MoveDirection dir = GetDir(this._attackMovePosition);
        if (dir != MoveDirection.None)
        {
            Move(dir,Attack4_Speed,this._attackMovePosition);
            SetAnimation(0,"Move",true);
        }
    }
	
	/// <summary>
	/// _Attack4ing is set once Attack_E starts and _Attack4Return once it completes; both are
	/// cleared when the boss gets back, and by OnEnable.
	/// </summary>
	private bool _Attack4ing = false;
    private bool _Attack4Return = false;

    protected override void Start_Pattern_5()
    {
        base.Start_Pattern_5();

        if(m_Shadow != null)
        {
            m_Shadow.SetActive(false);
        }

        // Attack5 lands 1.2 s after the jump starts, while the arc tween and pattern 4 follow the
        // completion of Attack_Jump1.
        Invoke("Attack5",1.2f);

        SetAnimation(0, "Attack_Jump1", false);

        if( Attack5Effect != null )
        {
            // Snapped to bones A and B first; Update then keeps them following.
            Attack5Effect[0].transform.position = weaponBoneATrans.position;
            Attack5Effect[1].transform.position = weaponBoneBTrans.position;

            for(int i = 0; i < Attack5Effect.Length; ++i)
            {
                Attack5Effect[i].Play();
            }
        }
    }

    void Attack5()
    {
        // Landing: stops the jump effects, restores the shadow and shakes the camera.
        PlaySound(m_Attack3Sound);

        if( Attack5Effect != null )
        {
            for(int i = 0; i < Attack5Effect.Length; ++i)
            {
                Attack5Effect[i].Stop();
            }
        }
        
        if(m_Shadow != null)
        {
            m_Shadow.SetActive(true);
        }

        CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.101f);
    }

    void Attack5Finish()
    {
        // Each of the hero and the slug is knocked back only if it exists and is within
        // close-attack range; the return follows 2.5 s later.
        if( m_HeroGameObject != null && CanCloseAttack(m_HeroGameObject.transform) )
        {
            KnockBack(m_HeroGameObject.transform,100,-1000,1000);
        }
        if( m_SlugGameObject != null && CanCloseAttack(m_SlugGameObject.transform) )
        {
            KnockBack(m_SlugGameObject.transform,100,-1000,1000);
        }

        Invoke("GoToAppearPosition",2.5f);
    }

    void DelayCloseAttack()
    {
        // The skill direction is zeroed before the melee trigger, just as for the pattern 4 zones.
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        CloseWeapon.Trigger(weaponBoneCTrans.position);
    }

    protected override void Update_Pattern_4()
    {
        // Approach phase: moving right stops at the target x, at the appear x, or once in close
        // range; moving left stops past the target x or once in range. Stopping sets the direction
        // to None, so on the next call the else branch starts Attack_E.
        if( !_Attack4ing )
        {
            if( m_Direction == MoveDirection.Right )
            {
                if(m_vTargetPos.x <= transform.position.x || appearTran.position.x <= transform.position.x)
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
                else if(CanCloseAttack())
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
            }
            else if( m_Direction == MoveDirection.Left )
            {
                if(m_vTargetPos.x > transform.position.x )
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
                else if(CanCloseAttack())
                {
                    MoveStop();
                    m_Direction = MoveDirection.None;
                }
            }
            else
            {
                SetAnimation(0,this.m_strPattern4Name,false);
                _Attack4ing = true;
            }
        }
        else
        {
            // Return phase, after Attack_E completes: once the m_vTargetPos x is reached, or with
            // no direction at all, state and both flags reset before GoToAppearPosition.
            if(_Attack4Return)
            {
                if( m_Direction == MoveDirection.Right )
                {
                    if(m_vTargetPos.x <= transform.position.x)
                    {
                        MoveStop();
                        this.state = MSBossBaseNew.State.None;
                        m_Direction = MoveDirection.None;
                        _Attack4ing = false;
                        _Attack4Return = false;
                        GoToAppearPosition();
                    }
                }
                else if( m_Direction == MoveDirection.Left )
                {
                    if(m_vTargetPos.x > transform.position.x )
                    {
                        MoveStop();
                        this.state = MSBossBaseNew.State.None;
                        m_Direction = MoveDirection.None;
                        _Attack4ing = false;
                        _Attack4Return = false;
                        GoToAppearPosition();
                    }
                }
                else
                {
                    this.state = MSBossBaseNew.State.None;
                    _Attack4ing = false;
                    _Attack4Return = false;
                    GoToAppearPosition();
                }
            }
        }
    }

    /// <summary>
    /// Each waits t seconds and then sets the given object active or inactive.
    /// </summary>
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

    /// <summary>
    /// The sound and close effect are added only when the base downward attack goes ahead.
    /// </summary>
    protected override bool DownwardAttack()
    {
        if(!base.DownwardAttack())
            return false;

        PlaySound(m_Attack4Sound);
        _closeEffect.Play();
        return true;
    }

    protected override void Start_RangeAttack()
    {
        base.Start_RangeAttack();
        // With a target already within RangeAttack_Radius, pattern 1 starts at once; otherwise
        // pattern 1 is stored as the reserved attack with its delay and radius, the state becomes
        // Search, and the boss walks toward the closest target at Attack1_Speed.
        if(RangeSearch(RangeAttack_Radius))
        {        
            Start_Pattern_1();
        }
        else
        {
            m_fSelectAttackDelay = this.Attack1DelayTime;
            m_fSelectAttackRange = RangeAttack_Radius;
            AttackSelectDelegate = Start_Pattern_1;
            reserveState = State.Attack1;
            state = State.Search;
            m_bRangeSearching = true;
            Transform target = GetCloseTarget();
            MoveDirection dir = GetDir(target.position);                   
            Move(dir,this.Attack1_Speed,target.position);
        }
    }
}
