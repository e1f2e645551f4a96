/*
 * Runs one controllable unit either through its own AI or through joystick and button callbacks,
 * with the useAI flag choosing which. Each frame, Update first expires any timed weapon swap and
 * may auto-fire. The flood-attack path can then take the frame; otherwise a chain of guards
 * (death, initialization, falling, skill pause, forced return, fire-rate cooldown, distance from
 * the hero) decides whether UpdateAI steps its AIState machine. That machine searches a target,
 * fires the current ranged weapon, or walks to a spacing point watched by CheckArrival before
 * retrying. Coroutines set shared flags such as m_stopAttackForFireRate, m_isSlugMoveToAttack and
 * m_isJumping, and the guards and input handlers read them; weapons and the hero must be cached by
 * InitAfterLoadData before m_isInitialized lets the AI run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlugController : MSControllerBase, IUIInputController
{
    /// <summary>
    /// Horizontal distance to the hero within which a unit that is not a friend unit counts as
    /// close enough; IsInFollowDistance uses FollowDistanceForFriendSlug instead for friend units.
    /// </summary>
    const float c_distFromHero = 100f;
    /// <summary>
    /// Horizontal gap to the hero beyond which IsSlugFarAwayFromHero reports true;
    /// UpdateCheckAICondition then drops the target and runs back at double speed.
    /// </summary>
    const float c_teleDistAwayFromHero = 500f;
    /// <summary>
    /// Vertical gap to the hero beyond which ProcessCheckFall calls TeleportToHero and skips that
    /// frame's AI.
    /// </summary>
    const float c_dropDistAwayFromHero = 700f;
    /// <summary>
    /// Must equal the coroutine method's name exactly, because Unity's string-based StopCoroutine
    /// only stops coroutines that were started with the same string.
    /// </summary>
    const string c_AutoStopSlugMoveToAttack = "AutoStopSlugMoveToAttack";
    protected MSSlugData m_slugData;

    MSGameObject m_hero;
    /// <summary>
    /// Default follow distance for friend units, three times c_distFromHero.
    /// </summary>
    float m_followDistanceForFriendSlug = 300f;
    public MSSkill UseSkillInfo { get; set; }

    /// <summary>
    /// Set from data in Initialize and by IsFriendSlug; each assignment of true multiplies the
    /// current value again, so 400 becomes 600 and then 900.
    /// </summary>
    float SearchRadius { get; set; }

    protected bool m_isInitialized;
    public MSSlugData SlugData
    {
        get { return m_slugData; }
    }

    /// <summary>
    /// Ai目前执行的动作
    /// </summary>
    protected enum AIState { None, TryMainWeaponAttack, SlugMoveToAttack, ChangeToMainWeapon, ChangeToSubWeapon, CheckTargetDistanceWhenSubWeapon, GoToOnLift };

    protected bool m_isConstrollerPaused;

    protected MSGameObject m_preTarget;

    bool m_forceMoveToHero;


    protected bool m_stopForSkill;
    /// <summary>
    /// Setting true clears the target and stops movement, and UpdateCheckAICondition then skips the
    /// AI until it is set false; setting false only stores the flag. isReleaseSkill reports this
    /// value.
    /// </summary>
    public virtual bool StopForSkill
    {
        get { return m_stopForSkill; }
        set
        {
            m_stopForSkill = value;
            if (false == m_stopForSkill)
            {
                return;
            }
            SetTarget(null);
            Stop();
        }
    }

    #region attackSetting
    /// <summary>
    /// FloodAttack uses the melee weapon only when this is true and IsInMeleeAttackRange finds a
    /// target close enough; otherwise it fires the ranged weapon.
    /// </summary>
    public bool IsMeleeWeapon
    {
        get { return isMeleeWeapon; }
        set { isMeleeWeapon = value; }
    }

    bool m_isFriendSlug;
    /// <summary>
    /// 是否是伙伴机,伙伴机的特性:
    /// 1. 远程武器的攻击范围扩大1.5倍
    /// 2. 跟随的距离设置为300(默认跟随距离是100).
    /// </summary>
    public bool IsFriendSlug
    {
        get { return m_isFriendSlug; }
        // Enabling scales only the currently cached m_manualWeapon radius, so weapons attached
        // later by ChangeWeapon keep their own radius. Disabling restores SearchRadius from data
        // but leaves the weapon radius as it was; m_slugData must already be set.
        set
        {
            m_isFriendSlug = value;
            if (m_isFriendSlug)
            {
                MultiplyRangedWeaponAttackRadius(1.5f);
                SearchRadius *= 1.5f;
            }
            else
            {
                SearchRadius = m_slugData.Info.SearchRadius;
            }
        }
    }



    public float FollowDistanceForFriendSlug
    {
        get { return m_followDistanceForFriendSlug; }
        set { m_followDistanceForFriendSlug = value; }
    }
    #endregion


    #region action
    bool m_enableTeleport;
    /// <summary>
    /// Awake resets this to false; OnEnable reads it, and a true value makes the unit teleport to
    /// the hero on enable unless the controller is paused.
    /// </summary>
    public bool EnableTeleport { set { m_enableTeleport = value; } }

    /// <summary>
    /// OnEnable clears this flag. While it is true, ProcessForceMoveToHero runs the unit toward the
    /// hero at double speed and blocks the rest of the AI until the unit is within follow distance.
    /// </summary>
    public bool ForceMoveToHero { set { m_forceMoveToHero = value; } }

    /// <summary>
    /// Cooldown flag raised and lowered by the StopAttackForFireRateTime coroutine; while it is
    /// set, FloodAttack, the melee fire path and the normal AI guard all return early.
    /// </summary>
    protected bool m_stopAttackForFireRate;
    float m_mainWeaponFireRate;
    bool m_mainWeaponFired;
    float m_elapsedFireRateTime;
    #endregion


    /// <summary>
    /// Current ranged weapon. It is either the baseline weapon from SetDefineRangedWeapon or a
    /// temporary one attached by ChangeWeapon; every change must be followed by setMainWLookTarget
    /// and cache refreshes.
    /// </summary>
    protected MSWeapon m_manualWeapon;
    GObjectAniDetail m_objectAniDetail = null;
    public bool LockIgnoreCameraCollision { get; set; }

    //近战武器的引用
    private MSWeapon m_meleeWeapon;
    //是否是近战武器
    private bool isMeleeWeapon;

    /// <summary>
    /// Baseline weapon that restoreDefineWeapon brings back. When it is replaced it is only
    /// deactivated, whereas temporary weapons go back to SpawnManager.
    /// </summary>
    MSWeapon m_defineRangedWeapon;
    /// <summary>
    /// Both are in seconds on the Time.time clock; an effective time of 0 means the current weapon
    /// does not expire.
    /// </summary>
    float m_weaponStartTime, m_weaponEffectiveTime;
    bool m_isChangeWeapon;

    SlugAttackState m_slugAttackState;



    #region
    public GObjectLookAtTargetDetail m_mainWLookTarget;
    #endregion

    public bool useAI;
    long lastTime;
    /// <summary>
    /// Minimum gap in milliseconds between aim-direction updates in isCanChangeDir; lastTime is
    /// kept in milliseconds as Ticks / 10000.
    /// </summary>
    int changeDirInterval = 20;


    /// <summary>
    /// Order matters here: any expired temporary weapon is restored first, and only then are
    /// SlugAttackState and the owner's weapon list refreshed. The loop then sorts weapons by attack
    /// type: Slug_Melee_Knife goes to m_meleeWeapon and any other type to m_manualWeapon, so when
    /// several non-melee weapons exist the last one in the list wins.
    /// </summary>
    protected void CacheWeapons()
    {
        UpdateChangeWeapon();

        if (null != m_slugAttackState)
        {
            m_slugAttackState.ChangeCacheWeapons();
        }
        Owner.updatWeapons();
        MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(this.gameObject);
        for (int count = 0; count < weapons.Length; count++)
        {
            if (Owner.Weapons[count].Property.AttackType == (int)AttackType.Slug_Melee_Knife)
            {
                m_meleeWeapon = Owner.Weapons[count];
            }
            else
            {
                m_manualWeapon = Owner.Weapons[count];
            }
        }

        setMainWLookTarget();
    }
    /// <summary>
    /// The look-at and left/right components live on the weapon object, so this runs after every
    /// weapon change. It switches them to manual direction so that the joystick callbacks, not
    /// automatic tracking, aim the weapon, and it caches the weapon's animation component for
    /// skills.
    /// </summary>
    private void setMainWLookTarget()
    {


        if (null != m_manualWeapon)
        {
            m_mainWLookTarget = GComponentUtil.GetInterface<GObjectLookAtTargetDetail>(m_manualWeapon.gameObject);
            if (null != m_mainWLookTarget)
            {
                m_mainWLookTarget.manualDirection = true;

                UpdateLeftRightDirection _updateLeftRightDirection = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection>(this.gameObject);
                if (_updateLeftRightDirection != null)
                {
                    _updateLeftRightDirection.manualDirection = true;
                }
            }

            m_objectAniDetail = GComponentUtil.GetInterface<GObjectAniDetail>(m_manualWeapon.gameObject);
        }
    }

    /// <summary>
    /// Clears the swap timers and records the baseline weapon, but does not equip it; only
    /// restoreDefineWeapon makes it the current weapon.
    /// </summary>
    public void SetDefineRangedWeapon(MSWeapon _defineWeapon)
    {
        m_weaponStartTime = 0;
        m_weaponEffectiveTime = 0;
        m_isChangeWeapon = false;
        m_defineRangedWeapon = _defineWeapon;
    }

    /// <summary>
    /// True means a ChangeWeapon request would have an effect: no weapon, a different weapon id, or
    /// a timed swap ending before the new one would. Example: start 10, effective 5 (ends at 15),
    /// Time.time 12, request 5 gives 15 &lt; 17, so true. With the same id and a permanent weapon
    /// (effective 0), the result is false.
    /// </summary>
    public bool IsChangeWeapon(int _weaponId, int _effectiveTime)
    {
        if (null == m_manualWeapon) return true;
        if (m_manualWeapon.Property.WeaponIndex != _weaponId) return true;

        if (m_weaponEffectiveTime == 0) return false;

        if (m_weaponStartTime + m_weaponEffectiveTime < Time.time + _effectiveTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called every Update and from CacheWeapons. With start 10 and effective 5, the second check
    /// keeps the swap while Time.time is below 15 and restores the baseline weapon from 15 on.
    /// </summary>
    public void UpdateChangeWeapon()
    {
        if (false == m_isChangeWeapon) return;
        if (m_weaponStartTime + m_weaponEffectiveTime > Time.time) return;
        restoreDefineWeapon();

    }
    /// <summary>
    /// A weapon id of 0 is ignored, and nothing happens without SlugAttackState. A temporary weapon
    /// being replaced goes back to the pool, while the baseline weapon is only hidden. The new
    /// weapon copies the old one's rotation and scale so its aim and facing carry over. The timer
    /// restarts even when the id already matches, so repeated calls extend a swap, and
    /// effectiveTime 0 keeps the weapon until restoreDefineWeapon is called.
    /// </summary>
    public void ChangeWeapon(int _weaponId, int effectiveTime)
    {

        if (_weaponId == 0 || m_slugAttackState == null) return;
        if (null == m_manualWeapon || m_manualWeapon.Property.WeaponIndex != _weaponId)
        {
            if (null != m_manualWeapon && m_manualWeapon != m_defineRangedWeapon)
            {
                SpawnManager.Despawn("MSWeapon", m_manualWeapon.transform, true);
            }
            else if (null != m_manualWeapon && m_manualWeapon == m_defineRangedWeapon)
            {
                m_manualWeapon.gameObject.SetActive(false);
            }
            // The attached object is expected to carry an MSWeapon component; GetComponent is not
            // checked before it is stored as the current weapon.
            GameObject _defineWeaponObj = MSObjectGenerator.Instance.AttachWeapon(_weaponId, Owner.gameObject.transform,
                m_slugData.Info.SlugType);
            MSWeapon _changeWeapon = _defineWeaponObj.GetComponent<MSWeapon>();
            if (null != m_manualWeapon)
            {
                _defineWeaponObj.transform.rotation = m_manualWeapon.transform.rotation;
                _defineWeaponObj.transform.localScale = m_manualWeapon.transform.localScale;
            }
            m_manualWeapon = _changeWeapon;

            setMainWLookTarget();

            m_slugAttackState.ChangeCacheWeapons();
            Owner.updatWeapons();
        }

        m_weaponStartTime = Time.time;
        m_weaponEffectiveTime = effectiveTime;
        if (effectiveTime != 0)
        {
            m_isChangeWeapon = true;
        }
        else
        {
            m_isChangeWeapon = false;
        }
    }

    /// <summary>
    /// Copies the current weapon's rotation and scale onto the baseline weapon before removing the
    /// current one, so facing does not flip. When the current weapon is the baseline itself, it is
    /// hidden here and shown again below. m_defineRangedWeapon is dereferenced whenever a current
    /// weapon exists, so SetDefineRangedWeapon must have run first.
    /// </summary>
    public void restoreDefineWeapon()
    {
        m_isChangeWeapon = false;
        if (null != m_manualWeapon)
        {
            m_defineRangedWeapon.transform.rotation = m_manualWeapon.transform.rotation;
            m_defineRangedWeapon.transform.localScale = m_manualWeapon.transform.localScale;
            if (m_manualWeapon == m_defineRangedWeapon)
            {
                m_manualWeapon.gameObject.SetActive(false);
            }
            else
            {
                SpawnManager.Despawn("MSWeapon", m_manualWeapon.transform, true);
            }
        }

        m_manualWeapon = m_defineRangedWeapon;
        setMainWLookTarget();
        // 为避免隐藏时循环切换武器出现报空情况，做了非空处理
        if (null != m_manualWeapon)
        {
            m_manualWeapon.gameObject.SetActive(true);
        }

        m_slugAttackState.ChangeCacheWeapons();
        Owner.updatWeapons();

        m_weaponStartTime = 0;
        m_weaponEffectiveTime = 0;
    }




    /// <summary>
    /// Override point for subclasses; here it is true only when the main ranged weapon can attack.
    /// </summary>
    protected virtual bool CanCurWeaponAttack()
    {
        if (IsMainWeaponCanAttack())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both paths need a current weapon and a target. An MSWeaponMain asks the weapon whether that
    /// target can be hit; any other weapon type counts as ready as soon as it has a
    /// TargetingTransform, without checking the target.
    /// </summary>
    protected bool IsMainWeaponCanAttack()
    {
        if (null == m_manualWeapon)
        {
            return false;
        }
        if (null == Owner.Target)
        {
            return false;
        }
        if (m_manualWeapon as MSWeaponMain)
        {
            if (m_manualWeapon.EnableAttack(Owner.Target.gameObject))
            {
                return true;
            }
        }
        else if (null != m_manualWeapon.TargetingTransform)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares only horizontal x distance with m_minRadius; height difference is ignored. Example:
    /// unit at x 100, target at x 220, radius 150 gives a gap of 120, which counts as inside.
    /// </summary>
    protected bool IsTargetInMinDistance()
    {
        if (null == Owner.Target)
        {
            return false;
        }
        if (Mathf.Abs(Owner.CachedTrans.position.x - Owner.Target.CachedTrans.position.x) > m_minRadius)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same x-only test against m_triggerMinRadius, which InitAfterLoadData sets 20 below
    /// m_minRadius (150 gives 130), so this band is tighter.
    /// </summary>
    protected bool IsTargetInTriggerMinDistance()
    {
        if (null == Owner.Target)
        {
            return false;
        }
        if (Mathf.Abs(Owner.CachedTrans.position.x - Owner.Target.CachedTrans.position.x) > m_triggerMinRadius)
        {
            return false;
        }
        return true;
    }

    protected AIState m_aiCurState;
    protected float m_minRadius;
    protected float m_triggerMinRadius;

    /// <summary>
    /// Records whether a move-to-attack attempt has already been made for the current target.
    /// TryMainWeaponAttack reads it to choose ChangeToSubWeapon (already tried) or SlugMoveToAttack
    /// (not yet).
    /// </summary>
    bool m_tryMoveToAttack;
    /// <summary>
    /// Reset by SetTarget on a real target change; CheckTargetDistanceWhenSubWeapon allows one
    /// extra main-weapon retry by comparing it with 1.
    /// </summary>
    int m_tryMainWeaponAttackCount;

    protected bool m_isSlugMoveToAttack;
    bool m_isChangingWeapon;
    /// <summary>
    /// Holds the real target while a move-to-attack runs with Owner.Target set to null; while it is
    /// non-null, SetTarget leaves m_preTarget and the retry count untouched.
    /// </summary>
    MSGameObject m_slugMoveToAttackPreTarget;

    /// <summary>
    /// In flood mode with a target tagged Lift, any assigned state is replaced by GoToOnLift.
    /// ResetAI writes the field directly and skips this override.
    /// </summary>
    protected AIState AICurState
    {
        get { return m_aiCurState; }
        set
        {
            if (m_isFloodAttackMode && null != Owner.Target && Owner.Target.CompareTag("Lift"))
            {
                m_aiCurState = AIState.GoToOnLift;
                return;
            }
            m_aiCurState = value;
        }
    }


    #region life
    /// <summary>
    /// Looks components up only when they were not assigned beforehand. InitSlugUpper dereferences
    /// the SlugUpperStateController it finds, so one must exist on this object or a parent or
    /// child.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        if (null == m_slugData)
        {
            m_slugData = MSUtil.FindComponentInChildren_Parent<MSSlugData>(this.gameObject);
        }

        if (null == Locomotion)
        {
            Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(this.gameObject);
        }

        if (null == m_slugAttackState)
        {
            m_slugAttackState = MSUtil.FindComponentInChildren_Parent<SlugAttackState>(this.gameObject);
        }

        m_enableTeleport = false;

        lastTime = (System.DateTime.Now.Ticks / 10000);

        InitSlugUpper();
        PassiveBulletInit();
    }

    /// <summary>
    /// Starts the data-dependent setup only while the hero is still unknown, so re-enabling after
    /// setup skips it. Each listener added here is removed in OnDisable. Input direction and jump
    /// flags are reset so a unit enabled mid-jump or mid-press does not keep stale input, and
    /// StopForSkill is cleared through its setter, which does not stop movement for false.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        if (null == m_hero)
        {
            StartCoroutine(InitAfterLoadData());
        }
        if (null != IgnoreGameObjectManger.Instance)
        {
            IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(Owner);
        }

        IgnoreCameraBlockCollisions(true);

        if (m_enableTeleport
            && false == m_isConstrollerPaused)
        {
            TeleportToHero();
        }

        m_forceMoveToHero = false;

        if (false == m_isConstrollerPaused)
        {
            m_stopAttackForFireRate = false;
        }

        GMessenger.AddListener("OnCloseDoorLeft", GMessenger_OnDoorChanged);
        GMessenger.AddListener("OnCloseDoorMiddle", GMessenger_OnDoorChanged);

        GMessenger<string, int, bool, int, int>.AddListener("PassiveBulletOpen", PassiveBulletOpen);
        GMessenger.AddListener("PassiveBulletClose", PassiveBulletClose);

        m_isMoveUp = false;
        m_isMoveDown = false;
        m_isMoveLeft = false;
        m_isMoveRight = false;
        m_isJumping = false;
        m_startLandingCheck = false;

        StopForSkill = false;
        m_isChangingWeapon = false;

        m_oldPosition = Owner.CachedTrans.position;
    }

    /// <summary>
    /// Removes exactly the four listeners registered in OnEnable, keeping the two methods paired.
    /// </summary>
    protected override void OnDisable()
    {
        GMessenger.RemoveListener("OnCloseDoorLeft", GMessenger_OnDoorChanged);
        GMessenger.RemoveListener("OnCloseDoorMiddle", GMessenger_OnDoorChanged);
        GMessenger<string, int, bool, int, int>.RemoveListener("PassiveBulletOpen", PassiveBulletOpen);
        GMessenger.RemoveListener("PassiveBulletClose", PassiveBulletClose);
        m_isChangingWeapon = false;
    }

    /// <summary>
    /// Affects only the weapon cached at call time; with no weapon nothing is scaled.
    /// </summary>
    void MultiplyRangedWeaponAttackRadius(float _multiplyNumber)
    {
        if (null == m_manualWeapon)
        {
            return;
        }
        m_manualWeapon.AttackRadius *= _multiplyNumber;
    }

    void GMessenger_OnDoorChanged()
    {
        IgnoreCameraBlockCollisions(true);
    }

    /// <summary>
    /// Does nothing while the setting is locked (flood mode locks it), when the manager instance is
    /// missing, or when the player controls the unit (useAI false).
    /// </summary>
    public void IgnoreCameraBlockCollisions(bool _ignore)
    {
        if (LockIgnoreCameraCollision)
        {
            return;
        }

        if (null == IgnoreGameObjectManger.Instance)
        {
            return;
        }

        if (useAI == false)
        {
            return;
        }

        IgnoreGameObjectManger.Instance.IgnoreCameraBlockCollisions(Owner, _ignore);
    }

    /// <summary>
    /// Writes the field directly, so the Lift override in the AICurState setter does not apply
    /// here.
    /// </summary>
    public void ResetAI()
    {
        m_aiCurState = AIState.TryMainWeaponAttack;
    }

    /// <summary>
    /// Forces both body and upper model to Stand and raises m_isConstrollerPaused, which every
    /// movement, fire and jump input checks. It also stops any CheckArrival walk that is still
    /// running.
    /// </summary>
    public override void PauseController()
    {
        base.PauseController();
        Stop();
        Owner.DoForceAction(StateType.Stand);
        ChangeUpperState(StateType.Stand);
        m_isConstrollerPaused = true;
        StopSlugMoveToAttck();
    }

    /// <summary>
    /// A dead owner stays paused. The unit returns to Stand only when no fire cooldown, forced
    /// return or skill pause is active, so those keep their own state. If the owner is already
    /// attacking, the magazine is re-checked before the pause flag is cleared.
    /// </summary>
    public override void ResumeController()
    {
        if (Owner.IsDead)
        {
            return;
        }

        base.ResumeController();
        if (false == m_stopAttackForFireRate
            && false == m_forceMoveToHero
            && false == StopForSkill)
        {
            SetState(StateType.Stand);
        }
        if (StateTypeExtensions.HasValue(Owner.GetCurState, StateType.Attack))
        {
            CheckCurWeaponMagazine();
        }
        m_isConstrollerPaused = false;

    }
    void CheckCurWeaponMagazine()
    {
        if (null != m_manualWeapon)
        {
            m_manualWeapon.CheckMagzine(false);
        }
    }
    /// <summary>
    /// A positive data Height marks a unit that flies and therefore has gravity off. SearchRadius
    /// is reset from data here, which also removes any friend-unit scaling applied earlier.
    /// </summary>
    public override void Initialize()
    {
        if (0 < m_slugData.Info.Height)
        {
            Locomotion.EnableGravity(false);
        }
        else
        {
            Locomotion.EnableGravity(true);
        }

        m_isConstrollerPaused = false;

        m_stopForSkill = false;

        m_isChangingWeapon = false;

        SearchRadius = m_slugData.Info.SearchRadius;
    }

    void Broadcast_InitializeAfterDataLoad()
    {
        StartCoroutine(InitAfterLoadData());
    }

    /// <summary>
    /// Weapons and radii are cached before the hero poll, so they are ready once m_isInitialized
    /// lets the guards pass. FindHero is retried once per frame until it succeeds. Example:
    /// MinRadius 150 gives a trigger radius of 130.
    /// </summary>
    protected virtual IEnumerator InitAfterLoadData()
    {
        CacheWeapons();

        m_minRadius = GetMinRadius();
        m_triggerMinRadius = m_minRadius - 20f;

        while (false == FindHero())
        {
            yield return null;
        }

        m_isInitialized = true;
    }

    /// <summary>
    /// Takes the smaller of the data MinRadius and the current weapon's AttackRadius. Example: data
    /// 200 and weapon 150 give 150; with no weapon the data value is used.
    /// </summary>
    protected float GetMinRadius()
    {
        float minRadius = m_slugData.Info.MinRadius;

        if (null != m_manualWeapon)
        {
            minRadius = m_manualWeapon.AttackRadius < minRadius ? m_manualWeapon.AttackRadius : minRadius;
        }

        return minRadius;
    }
    #endregion


    /// <summary>
    /// Order per frame: expire any timed weapon, auto-fire when the player controls the unit and
    /// auto mode is on, let the flood path take the whole frame, then run the guards and the normal
    /// AI only if they all pass.
    /// </summary>
    protected virtual void Update()
    {
        UpdateChangeWeapon();
        if (
            useAI == false
             && GUnitySingleton<GameStatus>.instance.IsSlugAutoEnabled
            )
        {
            OnPress_MainWeaponFire();
        }

        if (UpdateFloodAttackAI())
        {
            return;
        }

        if (UpdateCheckAICondition() == false)
        {
            return;
        }

        UpdateAI();

    }

    /// <summary>
    /// The direction flags are cleared after every frame, so a combined aim such as left plus up
    /// only works when both joystick callbacks arrive within the same frame.
    /// </summary>
    protected virtual void LateUpdate()
    {
        resetAllDirBoolValue();
    }

    /// <summary>
    /// A true result makes Update skip the normal AI. In player mode the result is always true, and
    /// a hidden hero is kept at this unit's center. In flood mode the ranged weapon fires every
    /// frame that passes the guards, and the AI state machine only runs while the player is not
    /// steering.
    /// </summary>
    protected virtual bool UpdateFloodAttackAI()
    {

        if (!useAI)
        {
            if (null != m_hero && !m_hero.gameObject.activeSelf)
            {
                m_hero.CachedTrans.position = Owner.Center.position;
            }
            return true;
        }

        if (false == IsFloodAttackMode)
        {
            return false;
        }
        if (UpdateCheckFloodAttckAICondition() == false)
        {
            return true;
        }
        FloodAttackWithRangedWeapon();

        if (m_isInputControl)
        {
            return true;
        }
        UpdateAI();

        return true;
    }

    /// <summary>
    /// A smaller guard set than UpdateCheckAICondition: skill pause, forced return, fire cooldown
    /// and distance from the hero are not checked in flood mode.
    /// </summary>
    protected virtual bool UpdateCheckFloodAttckAICondition()
    {
        if (Owner.IsDead)
        {
            return false;
        }

        if (false == m_isInitialized)
        {
            return false;
        }

        if (ProcessCheckFall())
        {
            return false;
        }

        if (m_isSlugMoveToAttack)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The guards run in order, and some of them act as well as test. ProcessCheckFall may
    /// teleport, and ProcessForceMoveToHero keeps taking frames until the unit arrives. When the
    /// unit strays too far, it abandons any move-to-attack, pauses look-at, drops its target and
    /// runs at double speed; setting m_forceMoveToHero hands later frames to
    /// ProcessForceMoveToHero.
    /// </summary>
    protected virtual bool UpdateCheckAICondition()
    {
        if (Owner.IsDead)
        {
            return false;
        }

        if (false == m_isInitialized)
        {
            return false;
        }

        if (ProcessCheckFall())
        {
            return false;
        }

        if (m_stopForSkill)
        {
            return false;
        }

        if (ProcessForceMoveToHero())
        {
            return false;
        }

        if (m_stopAttackForFireRate)
        {
            return false;
        }

        if (IsSlugFarAwayFromHero())
        {
            if (m_isSlugMoveToAttack)
            {
                StopSlugMoveToAttck();
            }


            MSUtil.PauseLookAtTarget(Owner, true);
            FollowHero(m_slugData.Info.MoveSpeed * 2f);
            SetTarget(null);
            m_forceMoveToHero = true;
            return false;
        }

        if (m_isSlugMoveToAttack)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each call advances the state machine by one step, and only when there is a target; with no
    /// target it searches instead. A ready weapon fires. A weapon that is not ready goes to
    /// SlugMoveToAttack the first time and to ChangeToSubWeapon after a move attempt, and from
    /// there through ChangeToMainWeapon back to TryMainWeaponAttack, one state per frame.
    /// </summary>
    protected virtual void UpdateAI()
    {
        if (null != Owner.Target)
        {
            switch (m_aiCurState)
            {
                case AIState.TryMainWeaponAttack:
                    if (IsMainWeaponCanAttack())
                    {
                        Stop();
                        FloodAttack();
                        m_tryMoveToAttack = false;
                    }
                    else
                    {
                        Stop();
                        AICurState = m_tryMoveToAttack ? AIState.ChangeToSubWeapon : AIState.SlugMoveToAttack;
                    }
                    break;
                // The first visit marks the attempt and, unless the target is above, tries to back
                // off to a spacing point; otherwise it chases. Later visits wait while the walk
                // runs, then return to firing if the weapon is ready, give up into
                // ChangeToSubWeapon when the target is within min distance, or keep chasing.
                case AIState.SlugMoveToAttack:
                    if (m_tryMoveToAttack)
                    {
                        if (m_isSlugMoveToAttack)
                        {
                            break;
                        }

                        if (IsMainWeaponCanAttack())
                        {
                            AICurState = AIState.TryMainWeaponAttack;
                        }
                        else if (IsTargetInMinDistance())
                        {
                            Stop();
                            AICurState = AIState.ChangeToSubWeapon;
                        }
                        else
                        {
                            PursueTarget();
                        }
                    }
                    else
                    {
                        m_tryMoveToAttack = true;

                        // Returning here skips the death check for this frame; after a started
                        // walk Owner.Target is null anyway.
                        if (false == IsTargetInUpward() && TrySlugMoveToAttack())
                        {
                            return;
                        }

                        PursueTarget();
                    }
                    break;

                case AIState.ChangeToMainWeapon:
                    AICurState = AIState.TryMainWeaponAttack;
                    break;

                case AIState.ChangeToSubWeapon:
                    AICurState = AIState.ChangeToMainWeapon;
                    break;

                // With the target above, the state switches only to a different target that is not
                // above. Otherwise, with no cooldown or in flood mode, one retry of the main
                // weapon is allowed by m_tryMainWeaponAttackCount. Any case that does not break
                // falls through to the readiness test below.
                case AIState.CheckTargetDistanceWhenSubWeapon:
                    if (IsTargetInUpward())
                    {
                        MSGameObject newTarget = TryFindAnotherTarget();
                        if (null != newTarget && false == IsTargetInUpward(newTarget.Center.position))
                        {
                            SetTarget(newTarget);
                            m_tryMoveToAttack = false;
                            AICurState = AIState.ChangeToMainWeapon;
                            break;
                        }
                    }
                    else
                    {
                        if (false == m_stopAttackForFireRate || IsFloodAttackMode)
                        {
                            if (m_tryMainWeaponAttackCount < 1)
                            {
                                m_tryMoveToAttack = false;
                                AICurState = AIState.ChangeToMainWeapon;
                                m_tryMainWeaponAttackCount++;
                                break;
                            }
                        }
                        else if (false == m_stopAttackForFireRate)
                        {

                            MSGameObject newTarget = TryFindAnotherTarget();
                            if (null != newTarget)
                            {
                                SetTarget(newTarget);
                                m_tryMoveToAttack = false;
                                AICurState = AIState.SlugMoveToAttack;
                                break;
                            }
                            if (IsTargetInTriggerMinDistance())
                            {
                                m_tryMoveToAttack = false;
                                AICurState = AIState.SlugMoveToAttack;
                                break;
                            }

                        }
                    }


                    if (IsMainWeaponCanAttack())
                    {
                        AICurState = AIState.ChangeToMainWeapon;
                        m_tryMoveToAttack = false;
                    }
                    break;

                // While moving, the unit counts as on the lift once its transform is parented
                // under an object tagged Lift; it then clears the target and resumes normal
                // attacking. While standing, it walks toward the lift.
                case AIState.GoToOnLift:
                    if (Locomotion.IsMoving())
                    {
                        if (null != Owner.CachedTrans.parent && Owner.CachedTrans.parent.CompareTag("Lift"))
                        {
                            AICurState = AIState.TryMainWeaponAttack;
                            Owner.Target = null;
                        }
                    }
                    else
                    {
                        PursueTarget();
                    }
                    break;

            }

            // A target that is inactive or dead is cleared here, so the next frame goes to
            // UpdateSearchTarget.
            UpdateOnTargetDeath();
        }
        else
        {
            UpdateSearchTarget();
        }
    }

    protected void UpdateOnTargetDeath()
    {
        if (false == OnTargetDeath())
        {
            return;
        }
    }

    /// <summary>
    /// Returns null when the nearest candidate is the current target, so callers only ever switch
    /// to a different one.
    /// </summary>
    MSGameObject TryFindAnotherTarget()
    {
        MSGameObject anotherTarget = SearchTarget();
        if (null == anotherTarget)
        {
            return null;
        }

        return anotherTarget == Owner.Target ? null : anotherTarget;
    }

    /// <summary>
    /// While a move-to-attack is pending, the temporary clear to null and the later restore leave
    /// m_preTarget and the retry count alone, so a walk does not count as a target change.
    /// </summary>
    void SetTarget(MSGameObject _target)
    {
        if (null == m_slugMoveToAttackPreTarget)
        {
            m_tryMainWeaponAttackCount = 0;
            m_preTarget = Owner.Target;
        }
        Owner.Target = _target;
    }



    bool IsTargetInUpward()
    {
        return IsTargetInUpward(Owner.Target.Center.position);
    }

    /// <summary>
    /// The threshold height is the owner's y plus either Center.y (flying units) or
    /// max(CharacterHeight, 2 × CharacterRadius). Example on the ground: height 80, radius 50 gives
    /// 100, so at y 0 a target at y 100 or higher counts as above.
    /// </summary>
    bool IsTargetInUpward(Vector3 _targetPos)
    {
        float heightPos = 0;
        if (0 < m_slugData.Info.Height)
        {
            heightPos = Owner.Center.position.y;
        }
        else
        {
            heightPos = Locomotion.CharacterHeight;
            if (heightPos < Locomotion.CharacterRadius * 2)
            {
                heightPos = Locomotion.CharacterRadius * 2;
            }
        }
        heightPos += Owner.CachedTrans.position.y;

        return heightPos <= _targetPos.y;
    }

    /// <summary>
    /// True when the target has just been cleared because its root object is inactive or it is
    /// dead.
    /// </summary>
    bool OnTargetDeath()
    {
        if (null == Owner.Target)
        {
            return false;
        }

        if (true == Owner.Target.RootGameObject.activeSelf && false == Owner.Target.IsDead)
        {
            return false;
        }

        SetTarget(null);
        return true;
    }

    /// <summary>
    /// With no target the unit stops near the hero or follows at normal speed, and the state
    /// becomes None. A target tagged Lift starts GoToOnLift; any other starts TryMainWeaponAttack.
    /// </summary>
    protected virtual void UpdateSearchTarget()
    {
        SetTarget(SearchTarget());
        if (null == Owner.Target)
        {
            if (IsInFollowDistance())
            {
                Stop();
            }
            else
            {
                FollowHero(m_slugData.Info.MoveSpeed);
            }

            AICurState = AIState.None;
        }
        else
        {
            AICurState = Owner.Target.CompareTag("Lift") ?
                        AIState.GoToOnLift : AIState.TryMainWeaponAttack;
        }
    }

    /// <summary>
    /// Flood mode prefers a lift and otherwise takes the nearest enemy at unlimited range; normal
    /// mode takes the nearest enemy within SearchRadius.
    /// </summary>
    MSGameObject SearchTarget()
    {
        MSGameObject target;

        if (IsFloodAttackMode)
        {
            target = CharacterManager.Instance.SearchLift(Owner);
            if (null != target)
            {
                return target;
            }
            target = CharacterManager.Instance.SearchNearestEnemy(Owner, float.PositiveInfinity);

        }
        else
        {
            target = CharacterManager.Instance.SearchNearestEnemy(Owner, SearchRadius);

        }


        return target;
    }

    /// <summary>
    /// Acts only when the target is within min distance horizontally. The goal lies m_minRadius
    /// from the target on the unit's own side, so the unit backs away to firing range. Example:
    /// unit at x 100, target at x 200, radius 150 gives a goal of 50, so the unit moves left. With
    /// equal x the result is false and the caller chases instead.
    /// </summary>
    protected bool TrySlugMoveToAttack()
    {
        if (m_isSlugMoveToAttack)
        {
            return true;
        }

        if (false == IsTargetInMinDistance())
        {
            return false;
        }

        float targetMinDist = m_minRadius;

        if (Owner.Center.position.x < Owner.Target.Center.position.x)
        {
            MSUtil.PauseLookAtTarget(Owner, false);
            Vector3 targetPos = Owner.Target.Center.position;
            targetPos.x -= targetMinDist;

            Pursue(targetPos.x, m_slugData.Info.AttackMoveSpeed);

            StartSlugMoveToAttack(targetPos);

            return true;
        }
        else if (Owner.Target.Center.position.x < Owner.Center.position.x)
        {
            MSUtil.PauseLookAtTarget(Owner, false);
            Vector3 targetPos = Owner.Target.Center.position;
            targetPos.x += targetMinDist;

            Pursue(targetPos.x, m_slugData.Info.AttackMoveSpeed);

            StartSlugMoveToAttack(targetPos);

            return true;
        }

        return false;
    }

    /// <summary>
    /// CheckArrival is restarted with the finish callback. The target is stashed and Owner.Target
    /// cleared so that UpdateAI waits in SlugMoveToAttack, and a fresh one-second timer is started.
    /// Without a CheckArrival component nothing is stashed and the flag stays false.
    /// </summary>
    void StartSlugMoveToAttack(Vector3 _targetPos)
    {
        CheckArrival checkArrival = Owner.ComponentsObject.GetComponent<CheckArrival>();
        if (null == checkArrival)
        {
            return;
        }

        checkArrival.Stop();

        checkArrival.StartCheck(_targetPos, SlugTargetTooCloseToAttack_OnFinished);

        m_slugMoveToAttackPreTarget = Owner.Target;
        SetTarget(null);

        m_isSlugMoveToAttack = true;

        StopCoroutine(c_AutoStopSlugMoveToAttack);
        StartCoroutine(c_AutoStopSlugMoveToAttack);
    }

    /// <summary>
    /// After one second this stops the CheckArrival walk. The flag and the target are restored only
    /// in SlugTargetTooCloseToAttack_OnFinished.
    /// </summary>
    IEnumerator AutoStopSlugMoveToAttack()
    {
        yield return new WaitForSeconds(1f);

        StopSlugMoveToAttck();
    }
    void StopSlugMoveToAttck()
    {
        CheckArrival checkArrival = Owner.ComponentsObject.GetComponent<CheckArrival>();
        if (null == checkArrival)
        {
            return;
        }

        checkArrival.Stop();
    }

    /// <summary>
    /// SetTarget must run before the stash is cleared, so the restore keeps the retry count and
    /// m_preTarget. The unit is stopped only if the player is not steering it.
    /// </summary>
    void SlugTargetTooCloseToAttack_OnFinished()
    {
        SetTarget(m_slugMoveToAttackPreTarget);
        m_slugMoveToAttackPreTarget = null;

        m_isSlugMoveToAttack = false;

        MSUtil.ResumeLookAtTarget(Owner, true);
        if (false == m_isInputControl)
        {
            Stop();
        }
    }




    /// <summary>
    /// Example: unit at y -800 with the hero at y 0 exceeds 700, so the unit teleports and the AI
    /// skips that frame. m_hero is dereferenced here.
    /// </summary>
    bool ProcessCheckFall()
    {
        if (c_dropDistAwayFromHero < Mathf.Abs(Owner.Center.position.y - m_hero.Center.position.y))
        {
            TeleportToHero();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true for every frame of the forced return, including the arrival frame, on which the
    /// unit stops, resumes look-at and clears the flag.
    /// </summary>
    bool ProcessForceMoveToHero()
    {
        if (false == m_forceMoveToHero)
        {
            return false;
        }

        if (IsInFollowDistance())
        {
            Stop();
            MSUtil.ResumeLookAtTarget(Owner, true);
            m_forceMoveToHero = false;
        }
        else
        {
            FollowHero(m_slugData.Info.MoveSpeed * 2f);
        }
        return true;
    }

    /// <summary>
    /// In player mode with the hero hidden, the unit never counts as far away; otherwise only the
    /// horizontal gap is compared with 500.
    /// </summary>
    bool IsSlugFarAwayFromHero()
    {
        if (false == useAI
            && null != m_hero
            && false == m_hero.gameObject.activeSelf)
        {
            return false;
        }
        return c_teleDistAwayFromHero < Mathf.Abs(Owner.Center.position.x - m_hero.Center.position.x);
    }

    protected void PursueTarget()
    {
        if (null == Owner.Target)
        {
            return;
        }
        PursueTarget(Owner.Target, m_slugData.Info.AttackMoveSpeed);
    }
    protected virtual void PursueTarget(MSGameObject _target, float _moveSpeed)
    {
        Pursue(_target.Center.position.x, _moveSpeed);
    }
    /// <summary>
    /// Moves toward the given x, or keeps the current facing when x is equal. It then sets the
    /// speed and enters Move; SetState ignores Move while a jump is running.
    /// </summary>
    protected virtual void Pursue(float _targetPosX, float _moveSpeed)
    {
        if (_targetPosX < Owner.Center.position.x)
        {
            Locomotion.Move(MSDirection.Left);
            Owner.CurDirection = MSDirection.Left;
        }
        else if (Owner.Center.position.x < _targetPosX)
        {
            Locomotion.Move(MSDirection.Right);
            Owner.CurDirection = MSDirection.Right;
        }
        else
        {
            Locomotion.Move(Owner.CurDirection);
        }

        Locomotion.moveSpeed = _moveSpeed;

        SetState(StateType.Move);
    }

    /// <summary>
    /// Does nothing when not moving, so Stand is only set when movement actually stops.
    /// </summary>
    protected void Stop()
    {
        if (false == Locomotion.IsMoving())
        {
            return;
        }

        Locomotion.Stop();

        SetState(StateType.Stand);
    }

    /// <summary>
    /// Ignored with no current weapon, with that weapon's FireRate at or below 0, or while a
    /// cooldown is running. The gate reads m_manualWeapon's FireRate even when called for the melee
    /// weapon.
    /// </summary>
    protected void StopAttackForFireRate(float _fireRate)
    {
        if (null == m_manualWeapon)
        {
            return;
        }

        if (0 >= m_manualWeapon.FireRate)
        {
            return;
        }

        if (m_stopAttackForFireRate)
        {
            return;
        }
        StartCoroutine(StopAttackForFireRateTime(_fireRate));
    }

    /// <summary>
    /// A duration of 0.005 or less has no yield, so Unity runs the whole body inside StartCoroutine
    /// and the cooldown ends at once. At the end, a unit in Damaged or Attack (per
    /// StateTypeExtensions.HasValue) is returned to Stand.
    /// </summary>
    IEnumerator StopAttackForFireRateTime(float _fireRate)
    {
        m_stopAttackForFireRate = true;

        if (_fireRate > 0.005)
        {
            yield return new WaitForSeconds(_fireRate);
        }

        m_stopAttackForFireRate = false;
        m_mainWeaponFired = false;

        if (StateTypeExtensions.HasValue(Owner.GetCurState, StateType.Damaged | StateType.Attack))
        {
            SetState(StateType.Stand);
        }
    }

    /// <summary>
    /// Marks the main weapon as fired; the cooldown coroutine clears the mark.
    /// </summary>
    void SendMessage_OnFire(float _fireRate)
    {
        m_mainWeaponFired = true;
    }

    /// <summary>
    /// Does nothing within follow distance or in flood mode.
    /// </summary>
    void FollowHero(float _moveSpeed)
    {
        if (IsInFollowDistance())
        {
            return;
        }
        if (IsFloodAttackMode)
        {
            return;
        }
        PursueTarget(m_hero, _moveSpeed);
    }

    /// <summary>
    /// Friend units land in front of the hero and others behind. The target is dropped and movement
    /// stopped even when no teleport component is found.
    /// </summary>
    void TeleportToHero()
    {
        ActionTeleportToHero teleport = Owner.ComponentsObject.GetComponent<ActionTeleportToHero>();
        if (null != teleport)
        {
            if (m_isFriendSlug)
            {
                teleport.Teleport(ActionTeleportToHero.Direction.Front);
            }
            else
            {
                teleport.Teleport(ActionTeleportToHero.Direction.Back);
            }
        }


        SetTarget(null);
        Stop();
    }

    /// <summary>
    /// In PVP this returns true without setting m_hero. Otherwise it takes the first CharacterList
    /// entry tagged Hero and caches it, so later calls return at once.
    /// </summary>
    private bool FindHero()
    {
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            return true;
        }
        if (null != m_hero)
        {
            return true;
        }
        m_hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
        return null != m_hero;
    }

    /// <summary>
    /// Horizontal distance only: friend units use FollowDistanceForFriendSlug (300 by default), all
    /// others use 100.
    /// </summary>
    bool IsInFollowDistance()
    {
        float distance = IsFriendSlug ? FollowDistanceForFriendSlug : c_distFromHero;
        return Mathf.Abs(Owner.Center.position.x - m_hero.Center.position.x) < distance;
    }

    /// <summary>
    /// Move is refused during a jump. A state is applied to both the body and the upper model only
    /// when the current state does not already contain it, so repeated calls do not restart
    /// actions.
    /// </summary>
    protected void SetState(StateType _stateType)
    {
        if (m_isJumping
            && _stateType == StateType.Move)
        {
            return;
        }
        if (false == StateTypeExtensions.HasValue(Owner.GetCurState, _stateType))
        {
            Owner.DoAction(_stateType);
            ChangeUpperState(_stateType);
        }
    }

    #region Input Callback
    /// <summary>
    /// Pauses the controller while this component is enabled and resumes it otherwise.
    /// </summary>
    public void OnSemiAuto()
    {
        if (enabled)
        {
            PauseController();
        }
        else
        {
            ResumeController();
        }
    }

    /// <summary>
    /// Input flags: the direction flags are cleared every LateUpdate, while m_isJumping and
    /// m_startLandingCheck belong to the jump and landing flow.
    /// </summary>
    bool m_isMoveUp;
    bool m_isMoveDown;
    bool m_isMoveLeft;
    bool m_isMoveRight;
    protected bool m_isJumping;
    private bool m_startLandingCheck;
    private Vector3 m_oldPosition;
    protected bool isFlySlug;
    /// <summary>
    /// Movement is applied first. Aim only changes when already facing left or when the skill
    /// allows turning. Up and down flags set earlier in the same frame select a diagonal aim, and a
    /// plain left aim is throttled by isCanChangeDir.
    /// </summary>
    public void OnMoveLeft(JoyStickParam param)
    {
        if (m_isConstrollerPaused)
        {
            return;
        }

        OnClick_MoveLeft(param.Delta);
        if (Owner.CurDirection != MSDirection.Left && false == SkillIsTurn())
        {
            return;
        }

        m_isMoveLeft = true;

        if (null == m_mainWLookTarget) return;
        if (m_isMoveUp)
        {
            m_mainWLookTarget.LeftUpDirection(param.AngleZ, true);
        }
        else if (m_isMoveDown)
        {
            m_mainWLookTarget.LeftDownDirection(param.AngleZ, true);
        }
        else
        {
            if (isCanChangeDir())
            {
                m_mainWLookTarget.LeftDirection(param.AngleZ, true);
            }
        }
    }

    public void OnReleaseMoveLeft()
    {
    }

    float m_moveAccel = 5f;

    float m_accumLButton;
    /// <summary>
    /// With the analog stick, speed is delta + 0.25 clamped to [0, 1]: delta 0.5 gives 0.75 and
    /// delta 0.9 gives 1. Otherwise it is fixed at 1. The target is cleared and m_isInputControl
    /// raised, which keeps the flood AI and the arrival callback from taking over.
    /// </summary>
    void OnClick_MoveLeft(float _delta)
    {
        m_moveAccel = _delta;
        if (false == SettingsDataHandler.Instance.GetEnableAnalogStick())
        {
            m_moveAccel = 1.0f;
        }
        else
        {
            m_moveAccel += 0.25f;
            m_moveAccel = Mathf.Clamp01(m_moveAccel);
        }

        Move(MSDirection.Left, m_moveAccel);

        UpdateLeftRightDirection _updateLeftRightDirection = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection>(this.gameObject);
        if (_updateLeftRightDirection != null)
        {
            _updateLeftRightDirection.IsLookTowardMyDirection = true;
        }
        SetTarget(null);

        m_isInputControl = true;
    }

    float m_accumRButton;
    public void OnMoveRight(JoyStickParam param)
    {

        if (m_isConstrollerPaused)
        {
            return;
        }

        OnClick_MoveRight(param.Delta);
        if (Owner.CurDirection != MSDirection.Right && false == SkillIsTurn())
        {
            return;
        }
        m_isMoveRight = true;

        if (null == m_mainWLookTarget) return;
        if (m_isMoveUp)
        {
            m_mainWLookTarget.RightUpDirection(param.AngleZ, true);
        }
        else if (m_isMoveDown)
        {
            m_mainWLookTarget.RightDownDirection(param.AngleZ, true);
        }
        else
        {
            if (isCanChangeDir())
            {
                m_mainWLookTarget.RightDirection(param.AngleZ, true);
            }
        }
    }

    public void OnReleaseMoveRight()
    {
    }

    /// <summary>
    /// Same speed rule as moving left; this side does not set IsLookTowardMyDirection.
    /// </summary>
    void OnClick_MoveRight(float _delta)
    {
        m_moveAccel = _delta;
        if (false == SettingsDataHandler.Instance.GetEnableAnalogStick())
        {
            m_moveAccel = 1f;
        }
        else
        {
            m_moveAccel += 0.25f;
            m_moveAccel = Mathf.Clamp01(m_moveAccel);
        }

        Move(MSDirection.Right, m_moveAccel);
        SetTarget(null);

        m_isInputControl = true;
    }
    /// <summary>
    /// Does not stop the unit during a jump; ProcessLanding chooses Move or Stand on landing.
    /// </summary>
    public void OnMoveStop()
    {
        if (!m_isJumping) Stop();
        m_isInputControl = false;
    }

    /// <summary>
    /// Paused controllers and skills that forbid attacking block firing. AI mode fires without
    /// checking for a ranged weapon, since FloodAttack may use melee; player mode needs
    /// m_manualWeapon.
    /// </summary>
    public void OnPress_MainWeaponFire()
    {
        if (m_isConstrollerPaused)
        {
            return;
        }


        if (false == SkillIsAttack())
        {
            return;
        }

        if (useAI)
        {
            FloodAttack();
            return;
        }

        if (null == m_manualWeapon)
        {
            return;
        }


        FloodAttack();

    }

    public void OnRelease_MainWeaponFire()
    {
    }


    /// <summary>
    /// The down flag is set even when aiming is blocked, so a left or right press later in the same
    /// frame can combine with it.
    /// </summary>
    public void OnSitDown(JoyStickParam param)
    {
        m_isMoveDown = true;
        if (null == m_mainWLookTarget || false == SkillIsAttack())
        {
            return;
        }
        if (m_isMoveLeft)
        {
            m_mainWLookTarget.LeftDownDirection(param.AngleZ, true);
        }
        else if (m_isMoveRight)
        {
            m_mainWLookTarget.RightDownDirection(param.AngleZ, true);
        }
        else
        {
            if (isCanChangeDir())
            {
                m_mainWLookTarget.DownDirection(param.AngleZ, true);
            }
        }
    }

    /// <summary>
    /// Mirrors OnSitDown for up; the flag is set before the checks for the same reason.
    /// </summary>
    public void OnMoveUp(JoyStickParam param)
    {
        m_isMoveUp = true;
        if (null == m_mainWLookTarget || false == SkillIsAttack())
        {
            return;
        }
        if (m_isMoveLeft)
        {
            m_mainWLookTarget.LeftUpDirection(param.AngleZ, true);
        }
        else if (m_isMoveRight)
        {
            m_mainWLookTarget.RightUpDirection(param.AngleZ, true);
        }
        else
        {
            if (isCanChangeDir())
            {
                m_mainWLookTarget.UpDirection(param.AngleZ, true);
            }
        }
    }
    public void OnJump()
    {
        OnSlugJump();
    }

    /// <summary>
    /// Jump is a single press here; holding it does nothing extra.
    /// </summary>
    public bool CanHoldJump()
    {
        return false;
    }

    public void OnRelease_Jump()
    {

    }

    public void OnReturnFromSit()
    {

    }
    public void OnReturnFromUp()
    {

    }

    /// <summary>
    /// 方向控制的2个按钮的时间更新之前的1/5改变方向，解决设备抽搐的Bug
    /// </summary>
    private bool isCanChangeDir()
    {

        // Returns true at most once per 20 ms and moves lastTime forward only on success. Example:
        // last 1000, now 1015 gives false; now 1020 gives true and stores 1020.
        long NowTime = (System.DateTime.Now.Ticks / 10000);
        if ((NowTime - lastTime) >= changeDirInterval)
        {
            lastTime = NowTime;
            return true;
        }
        return false;
    }

    public void OnPress_SubWeaponFire()
    {

    }

    public void OnRelease_SubWeaponFire()
    {

    }

    #endregion

    /// <summary>
    /// A skill that forbids turning blocks moves in the other direction, while one that allows it
    /// turns first. A skill that forbids moving stops after the turn. Speed is data MoveSpeed times
    /// the input factor, so 200 × 0.75 gives 150.
    /// </summary>
    void Move(MSDirection _direction, float _accelSpeed)
    {
        if (m_isConstrollerPaused)
        {
            return;
        }

        if (Owner.CurDirection != _direction && false == SkillIsTurn())
        {
            return;
        }

        if (Owner.CurDirection != _direction && true == SkillIsTurn())
        {
            Locomotion.Turn(_direction);
        }

        if (false == SkillIsMove())
        {
            return;
        }

        Locomotion.Move(_direction);
        Locomotion.moveSpeed = m_slugData.Info.MoveSpeed * _accelSpeed;

        SetState(StateType.Move);
    }

    void resetAllDirBoolValue()
    {
        m_isMoveDown = false;
        m_isMoveLeft = false;
        m_isMoveRight = false;
        m_isMoveUp = false;
    }

    IEnumerator m_processLandingCoroutine;
    Vector3 jump_postion;

    /// <summary>
    /// For a flying unit whose hover component is active, the start height is saved, hover is
    /// turned off and gravity on, and the landing check is armed at once, since the unit may never
    /// have touched ground. Any earlier landing coroutine is stopped so only one watches the jump.
    /// </summary>
    void OnSlugJump()
    {
        if (false == SkillIsJump())
        {
            return;
        }
        if (m_isJumping || m_isConstrollerPaused)
        {
            return;
        }

        UpdateFlyHeight flyObj = Owner.ComponentsObject.GetComponent<UpdateFlyHeight>();
        if (flyObj && flyObj.enabled)
        {
            jump_postion = Locomotion.transform.position;
            flyObj.enabled = false;
            Locomotion.EnableGravity(true);

            m_startLandingCheck = true;
        }
        else
        {
            flyObj = null;
        }


        Locomotion.Jump(m_slugData.Info.JumpHeight);
        m_isJumping = true;

        Owner.DoAction(StateType.Jump);
        ChangeUpperState(StateType.Jump);

        if (null != m_processLandingCoroutine)
        {
            StopCoroutine(m_processLandingCoroutine);
        }
        m_processLandingCoroutine = ProcessLanding(flyObj);
        StartCoroutine(m_processLandingCoroutine);
    }

    /// <summary>
    /// Phases: wait one physics step; wait for the jump flag; for ground units, wait until the unit
    /// has left the ground; then wait for ground contact or, for flying units, until it falls back
    /// to the saved height, which turns hover back on. The end state depends on direction flags
    /// from the current frame only.
    /// </summary>
    private IEnumerator ProcessLanding(UpdateFlyHeight flyObj)
    {

        yield return new WaitForFixedUpdate();
        while (!m_isJumping)
        {
            yield return null;
        }

        while (false == m_startLandingCheck)
        {
            if (false == Locomotion.IsGrounded && false == MSUtil.IsOnGroundCollision(Owner.Center.position, Locomotion.CharacterHeight))
            {
                m_startLandingCheck = true;
            }

            yield return null;
        }

        while (false == Locomotion.IsGrounded)
        {
            if (null != flyObj && !flyObj.enabled)
            {
                if (Locomotion.transform.position.y <= jump_postion.y)
                {
                    flyObj.enabled = true;
                    Locomotion.EnableGravity(false);
                    Locomotion.moveDirection.y = 0;
                    m_isJumping = false;
                    break;
                }
            }
            yield return null;
        }

        if (m_isMoveLeft || m_isMoveRight)
        {

            SetState(StateType.Move);
        }
        else
        {
            Locomotion.Stop();
            SetState(StateType.Stand);
        }
        m_isJumping = false;
        m_startLandingCheck = false;
    }


    #region tilt
    int updateTiltCount = 0;
    /// <summary>
    /// Casts 100000 units downward against the DetectRayGround and Default layers. A hit must be
    /// tagged Ground and is returned raised by 0.5; Vector3.zero means no usable ground.
    /// </summary>
    Vector3 getTiltPosition(Vector3 position)
    {
        Ray ray = new Ray(position, Vector3.down);
        RaycastHit hit;
        LayerMask layerMask = (1 << LayerMask.NameToLayer("DetectRayGround")) | (1 << LayerMask.NameToLayer("Default"));
        bool isHit = Physics.Raycast(ray.origin, ray.direction, out hit, 100000f, layerMask);
        if (isHit && hit.collider.CompareTag("Ground"))
        {
            return new Vector3(hit.point.x, hit.point.y + 0.5f, hit.point.z);
        }
        else
        {
            return Vector3.zero;
        }
    }
    /// <summary>
    /// Turns the two edge directions by 90° in opposite senses and averages them. Example: curr
    /// (0,0), prev (-1,0), next (1,0) gives (0,-1) from both sides, so the result is (0,-1) on flat
    /// ground.
    /// </summary>
    Vector2 GetNormal(Vector2 curr, Vector2 prev, Vector2 next)
    {
        prev = prev - curr;
        next = next - curr;

        prev.Normalize();
        next.Normalize();

        prev = new Vector2(-prev.y, prev.x);
        next = new Vector2(next.y, -next.x);

        Vector2 nom = (prev + next) / 2.0f;
        nom.Normalize();

        return nom;
    }
    /// <summary>
    /// Skipped while jumping, and with the post-increment counter it works on every 11th call. The
    /// ground is sampled 50 units to each side; the tilt is skipped if either sample misses or both
    /// coincide, and rotations that would change by more than 25° in one step are refused.
    /// </summary>
    private void UpdateTiltAngle()
    {
        if (isJumping()) return;
        if (updateTiltCount++ < 10) return;
        updateTiltCount = 0;

        if (Owner.transform == null) return;

        Vector3 posLeft = Owner.Center.position + new Vector3(-50.0f, 0, 0);
        Vector3 posRight = Owner.Center.position + new Vector3(50.0f, 0, 0);

        posLeft = getTiltPosition(posLeft);
        posRight = getTiltPosition(posRight);

        if (posLeft == posRight) return;
        if (posLeft == Vector3.zero || posRight == Vector3.zero) return;

        float curLocalX = Owner.transform.localPosition.x;

        Vector2 posCurr = new Vector2(Owner.Center.position.x, Owner.Center.position.y);
        Vector2 posPrev = new Vector2(posLeft.x, posLeft.y);
        Vector2 posNext = new Vector2(posRight.x, posRight.y);

        Vector2 nom = GetNormal(posCurr, posPrev, posNext);

        Vector3 localRotation = Owner.transform.localRotation.eulerAngles;
        float oldLocalRotationZ = (float)(System.Math.Atan2(nom.y, nom.x) * 180.0f);

        // Example: a flat-ground normal (0,-1) gives atan2 -90°, plus 90 gives 0, so the unit
        // stands level.
        localRotation.z = (float)(System.Math.Atan2(nom.y, nom.x) * 180.0f / System.Math.PI) + 90.0f;

        Quaternion oldQuat = Owner.transform.localRotation;
        Quaternion newQuat = Quaternion.Euler(localRotation);

        float angle = Quaternion.Angle(oldQuat, newQuat);
        if (angle > 25.0f)
        {
            return;
        }

        Owner.transform.localRotation = newQuat;

    }
    #endregion

    /// <summary>
    /// Placement skills first reset the weapon's aim to its default rotation. The skill is then
    /// recorded, the weapon and upper-model animations started, and UseSkillInfo cleared after
    /// AttStopTime.
    /// </summary>
    public override void UserSkill(MSSkill _skill)
    {

        if (_skill.Property.IsPlace && null != m_manualWeapon)
        {

            GObjectLookAtTargetDetail _MainWeaponLookAtTarget = GComponentUtil.GetInterface<GObjectLookAtTargetDetail>(m_manualWeapon.gameObject);
            if (null != _MainWeaponLookAtTarget)
            {
                _MainWeaponLookAtTarget.SetDefaultRotation();
            }
        }
        UserSkillBegin(_skill);

        SetSkillAniPlay();
        StartCoroutine(UserSkillEnd(_skill.Property.AttStopTime));
    }

    /// <summary>
    /// UseSkillInfo is dereferenced, so UserSkillBegin must have set it. A looping animation gets a
    /// timed end after SkillAniTime; the upper skill state receives the skill data before Skill is
    /// entered.
    /// </summary>
    public void SetSkillAniPlay()
    {

        SlugUpperStateController _curUpperState = GetSlugUpperState();

        if (null == _curUpperState)
        {
            return;
        }

        SlugUpperSkillState _skillState = (SlugUpperSkillState)_curUpperState.GetStateType(StateType.Skill);
        if (null == _skillState)
        {
            return;
        }
        if (string.IsNullOrEmpty(UseSkillInfo.Property.SkillAniName))
        {
            return;
        }

        if (UseSkillInfo.Property.SkillAniLoop)
        {
            StartCoroutine(SkillAniEnd(UseSkillInfo.Property.SkillAniTime));
        }
        _skillState.SkillInfo = UseSkillInfo.Property;
        SetState(StateType.Skill);
    }

    /// <summary>
    /// After the wait, tells the upper model's Skill state to end; with no controller or state this
    /// does nothing.
    /// </summary>
    public IEnumerator SkillAniEnd(float _skillAniTime)
    {
        yield return new WaitForSeconds(_skillAniTime);

        SlugUpperStateController _curUpperState = GetSlugUpperState();

        if (null != _curUpperState)
        {
            SlugUpperSkillState _skillState = (SlugUpperSkillState)_curUpperState.GetStateType(StateType.Skill);

            if (_skillState != null)
            {

                _skillState.setEndState(true);
            }
        }

    }

    public override bool isJumping()
    {
        return m_isJumping;
    }

    /// <summary>
    /// Returns false only when a running skill forbids skills; every other path returns true.
    /// </summary>
    public override bool isUserSkill(MSSkill _skill)
    {
        if (false == SkillIsSkill())
        {
            return false;
        }

        SlugUpperStateController _curUpperState = GetSlugUpperState();

        if (null == _curUpperState)
        {
            return true;
        }

        SlugUpperState _skillState = _curUpperState.GetStateType(StateType.Skill);
        if (null == _skillState)
        {
            return true;
        }
        if (string.IsNullOrEmpty(_skill.Property.SkillAniName))
        {
            return true;
        }

        return true;
    }

    public override bool isReleaseSkill()
    {
        return StopForSkill;
    }

    void UserSkillBegin(MSSkill _skill)
    {
        UseSkillInfo = _skill;


        if (m_objectAniDetail)
        {
            m_objectAniDetail.PlayAnimation(_skill.Property.SkillAniName, _skill.Property.SkillAniLoop);
        }
    }

    /// <summary>
    /// Waits shorter than 0.00001 are skipped. A looping weapon animation is reset, and clearing
    /// UseSkillInfo makes every Skill* gate below allow its action again.
    /// </summary>
    IEnumerator UserSkillEnd(float _attStopTime)
    {
        if (_attStopTime > 0.00001f)
        {
            yield return new WaitForSeconds(_attStopTime);
        }

        if (m_objectAniDetail
            && null != UseSkillInfo
            && UseSkillInfo.Property.SkillAniLoop)
        {
            m_objectAniDetail.ResetAnimation();
        }
        UseSkillInfo = null;
    }


    #region
    /// <summary>
    /// These gates allow everything while no skill is running and otherwise report the running
    /// skill's own flag.
    /// </summary>
    public bool SkillIsMove()
    {
        if (null == UseSkillInfo)
        {
            return true;
        }

        return UseSkillInfo.Property.IsMove;
    }
    public bool SkillIsTurn()
    {
        if (null == UseSkillInfo)
        {
            return true;
        }

        return UseSkillInfo.Property.IsTurn;
    }
    public bool SkillIsJump()
    {
        if (null == UseSkillInfo)
        {
            return true;
        }

        return UseSkillInfo.Property.IsJump;
    }
    public bool SkillIsAttack()
    {
        if (null == UseSkillInfo)
        {
            return true;
        }

        return UseSkillInfo.Property.IsAttack;
    }
    public bool SkillIsSkill()
    {
        if (null == UseSkillInfo)
        {
            return true;
        }

        return UseSkillInfo.Property.IsSkill;
    }
    #endregion

    #region  passive
    /// <summary>
    /// Fires every MSSkill under the owner whose AttackType is negative.
    /// </summary>
    public void ActivationPassiveBuff()
    {
        MSSkill[] skills = Owner.gameObject.GetComponentsInChildren<MSSkill>();
        for (int i = 0; i < skills.Length; i++)
        {
            if (skills[i].Property.AttackType < 0)
            {
                skills[i].Fire();
            }
        }
    }

    /// <summary>
    /// Passive bullet settings, filled by the PassiveBulletOpen message and used by
    /// PassiveBulletFire.
    /// </summary>
    private bool isPassiveBullet = false;
    private string passiveBulletName = "";
    private int passiveBulletNum = 0;
    private bool passiveBulletIsSearch = false;
    private int passiveMinRandom = 0;
    private int passiveMaxRandom = 0;
    private int passiveCurFireNum = 0;
    private int passiveMaxFireNum = 0;

    public void PassiveBulletInit()
    {
        passiveBulletName = "";
        passiveBulletNum = 0;
        passiveBulletIsSearch = false;
        passiveMinRandom = 0;
        passiveMaxRandom = 0;
        passiveCurFireNum = 0;
        passiveMaxFireNum = 0;
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its maximum: min 2 and max 5 give a shot threshold of
    /// 2, 3 or 4. The shot counter restarts at 0.
    /// </summary>
    public void PassiveBulletOpen(string _bulletName, int _bulletNum, bool _isSearchTarget,
                                    int _minFireRandom, int _maxFireRandom)
    {
        isPassiveBullet = true;
        passiveBulletName = _bulletName;
        passiveBulletNum = _bulletNum;
        passiveBulletIsSearch = _isSearchTarget;
        passiveMinRandom = _minFireRandom;
        passiveMaxRandom = _maxFireRandom;
        passiveCurFireNum = 0;
        passiveMaxFireNum = UnityEngine.Random.Range(_minFireRandom, _maxFireRandom);
    }

    /// <summary>
    /// Turns the feature off and closes any passive bullet the current weapon still has open.
    /// </summary>
    public void PassiveBulletClose()
    {
        isPassiveBullet = false;
        if (null != m_manualWeapon)
        {
            m_manualWeapon.ClosePassiveBullet();
        }


    }

    /// <summary>
    /// Called on each ranged fire. The counter must reach a re-rolled threshold: with 3, calls 1
    /// and 2 return and call 3 fires; a threshold of 0 or 1 fires on every call. The weapon's
    /// passive bullet is opened, aimed at the nearest enemy or NPC when it searches, fired
    /// passiveBulletNum times, then closed. Calls are skipped while the weapon's passive bullet is
    /// already open.
    /// </summary>
    public void PassiveBulletFire()
    {
        if (false == isPassiveBullet || m_manualWeapon == null || m_manualWeapon.IsPassiveBullet)
        {
            return;
        }



        passiveCurFireNum++;
        if (passiveCurFireNum < passiveMaxFireNum)
        {
            return;
        }
        passiveCurFireNum = 0;
        passiveMaxFireNum = UnityEngine.Random.Range(passiveMinRandom, passiveMaxRandom);

        m_manualWeapon.OpenPassiveBullet(passiveBulletName, passiveBulletIsSearch);

        if (m_manualWeapon.IsSearchTarget)
        {
            MSGameObject target = CharacterManager.Instance.SearchNearestEnemy(Owner, SearchRadius);

            if (null == target)
            {
                target = CharacterManager.Instance.SearchNearestNpc(Owner, SearchRadius);
            }


            if (null != target)
            {
                m_manualWeapon.FireTarget(target.Center);
                SetTarget(target);


            }
            else
            {
                SetTarget(null);
            }

        }
        else
        {
            SetTarget(null);
            m_manualWeapon.FireTarget(null);

        }

        if (true == m_manualWeapon.IsPassiveBullet)
        {
            for (int i = 0; i < passiveBulletNum; i++)
            {
                m_manualWeapon.Fire();
                m_manualWeapon.DisableFire();
            }
            m_manualWeapon.ClosePassiveBullet();
        }
    }

    #endregion

    #region  FloodAttack
    bool m_isFloodAttackMode;
    /// <summary>
    /// Raised by the move callbacks and cleared by OnMoveStop and by leaving flood mode; while set,
    /// the flood AI and the arrival callback leave movement to the player.
    /// </summary>
    bool m_isInputControl;
    bool m_preLockIgnoreCameraCollision;
    /// <summary>
    /// Reused buffers; IsInMeleeAttackRange clears both after each query.
    /// </summary>
    List<MSGameObject> m_enemyList = new List<MSGameObject>();
    List<MSGameObject> m_npcList = new List<MSGameObject>();

    /// <summary>
    /// When enabling, non-PVP controllers resume or pause according to semi-auto and restart the
    /// AI. The camera-block setting is applied before the lock is raised, since a raised lock makes
    /// IgnoreCameraBlockCollisions return early. When disabling, the saved lock is restored before
    /// collisions are ignored again. If the owner is not the active unit, the field is set to false
    /// and the method returns.
    /// </summary>
    public bool IsFloodAttackMode
    {
        get
        {
            return m_isFloodAttackMode;
        }
        set
        {
            if (value == true)
            {
                if ((this as PVPSlugController) == null)
                {
                    if (GUnitySingleton<GameStatus>.instance.IsSemiAutoEnabled)
                    {
                        Owner.ResumeController(null);
                    }
                    else
                    {
                        Owner.PauseController(null);
                    }

                    AICurState = AIState.TryMainWeaponAttack;
                }

                Owner.LockController(this);
                if (Owner.gameObject.activeSelf)
                {
                    IgnoreCameraBlockCollisions(false);
                }
                m_preLockIgnoreCameraCollision = LockIgnoreCameraCollision;
                LockIgnoreCameraCollision = true;

                var CommandChecker = base.GetComponent<SlugControllerUpdater>();
                CommandChecker.StartFloodAttack(m_manualWeapon);
                StopSlugMoveToAttck();
            }
            else
            {
                Owner.ClearCommander();
                Owner.ResumeController(null);
                m_isInputControl = false;

                LockIgnoreCameraCollision = m_preLockIgnoreCameraCollision;
                IgnoreCameraBlockCollisions(true);


                var CommandChecker = base.GetComponent<SlugControllerUpdater>();
                CommandChecker.StopFloodAttack();



                Owner.Target = null;
                AICurState = AIState.TryMainWeaponAttack;


                if (Owner != MSUtil.FindActiveSlug())
                {
                    m_isFloodAttackMode = false;
                    return;
                }

            }

            m_isFloodAttackMode = value;
        }
    }


    /// <summary>
    /// In flood mode only weapons that MSUtil.IsRangedWeapon accepts fire every frame.
    /// </summary>
    protected void FloodAttackWithRangedWeapon()
    {
        if (null == m_manualWeapon)
        {
            return;
        }
        if (MSUtil.IsRangedWeapon(m_manualWeapon))
        {
            FloodAttack();
        }
    }

    /// <summary>
    /// Enemies on the attack lines within melee radius are preferred, and NPCs are used only when
    /// there are none; the lowest-cost candidate is picked. The final test is the full 3D distance,
    /// so a candidate on the lines can still be out of reach.
    /// </summary>
    bool IsInMeleeAttackRange()
    {
        MSGameObject target = null;
        if (null == m_meleeWeapon)
        {
            return false;
        }

        if (CollectAllEnemiesInAttackLines(m_meleeWeapon.Property.AttackRadius))
        {
            if (CharacterManager.Instance.FindNearestMSGameObjectByCost(Owner, m_enemyList) is MSGameObject _GObject && _GObject != null)
            {
                target = _GObject;
            }
        }
        else
        {
            CheckAttackLine.GetAllNPCInAttackLines(Owner, m_meleeWeapon.Property.AttackRadius, m_meleeWeapon.Property.AttackRadius, m_npcList);

            if (CharacterManager.Instance.FindNearestMSGameObjectByCost(Owner, m_npcList) is MSGameObject _GObject && _GObject != null)
            {
                target = _GObject;
            }
        }
        m_enemyList.Clear();
        m_npcList.Clear();

        if (target)
        {
            return Vector3.Distance(Owner.Center.position, target.Center.position) <= m_meleeWeapon.Property.AttackRadius;
        }
        return false;
    }

    /// <summary>
    /// The list is only re-queried while empty; since IsInMeleeAttackRange clears it each time,
    /// every call starts fresh.
    /// </summary>
    bool CollectAllEnemiesInAttackLines(float AttackRadius)
    {
        if (m_enemyList.Count <= 0)
        {
            CheckAttackLine.GetAllEnemiesInAttackLines(Owner, AttackRadius, AttackRadius, m_enemyList);
        }
        return 0 < m_enemyList.Count;
    }
    /// <summary>
    /// The cooldown blocks both weapons; melee is used only when flagged and a target is in reach,
    /// and otherwise the ranged path runs.
    /// </summary>
    protected void FloodAttack()
    {
        if (m_stopAttackForFireRate)
        {
            return;
        }
        if (IsMeleeWeapon && IsInMeleeAttackRange())
        {

            MeleeWeaponAttackFire();
        }
        else
        {
            RangedWeaponsAttackFire();
        }
    }

    /// <summary>
    /// Plays the melee action on the body and the attack state on the upper model, then starts the
    /// cooldown with the melee FireRate.
    /// </summary>
    void MeleeWeaponAttackFire()
    {
        if (null == m_meleeWeapon)
        {
            return;
        }

        if (m_stopAttackForFireRate)
        {
            return;
        }
        Owner.DoAction(StateType.MeleeAttack);
        ChangeUpperState(StateType.Attack);
        StopAttackForFireRate(m_meleeWeapon.FireRate);
    }

    /// <summary>
    /// The passive bullet check runs first, then the weapon fires with no target. Without a look-at
    /// component, attack types 3 and 4 pick the nearest enemy or NPC within SearchRadius instead.
    /// Missiles fire immediately and start the cooldown; other types enter the attack state (the
    /// body only when standing still) and start the cooldown.
    /// </summary>
    protected virtual void RangedWeaponsAttackFire()
    {
        PassiveBulletFire();
        SetTarget(null);

        if (null == m_manualWeapon)
        {
            return;
        }

        m_manualWeapon.FireTarget(null);

        if (null == m_mainWLookTarget)
        {
            if (m_manualWeapon.Property.AttackType == 3 ||
        m_manualWeapon.Property.AttackType == 4)
            {
                MSGameObject target = CharacterManager.Instance.SearchNearestEnemy(Owner, SearchRadius);

                if (null == target)
                {
                    target = CharacterManager.Instance.SearchNearestNpc(Owner, SearchRadius);
                }

                if (null != target)
                {
                    m_manualWeapon.FireTarget(target.Center);
                    SetTarget(target);
                }
                else
                {
                    SetTarget(null);
                }
            }
        }

        if (m_manualWeapon.Property.AttackType == (int)SlugAttackType.Missile)
        {
            m_manualWeapon.Fire();
            m_manualWeapon.DisableFire();
            StopAttackForFireRate(m_manualWeapon.FireRate);
        }
        else
        {
            if (null == m_manualWeapon)
            {
                return;
            }

            if (m_stopAttackForFireRate)
            {
                return;
            }

            if (!Locomotion.IsMoving())
            {
                Owner.DoAction(StateType.Attack);
            }
            ChangeUpperState(StateType.Attack);
            StopAttackForFireRate(m_manualWeapon.FireRate);
        }
    }
    #endregion

    #region UpperModel Behievors
    MSSlugObject m_slugObject;
    /// <summary>
    /// Caches the owner cast to MSSlugObject; it stays null for owners of other types.
    /// </summary>
    public MSSlugObject SlugObjectUpper
    {
        get
        {
            if (Owner != null)
            {

                if (Owner as MSSlugObject)
                {
                    m_slugObject = Owner as MSSlugObject;
                }

            }
            return m_slugObject;
        }
    }

    private SlugUpperStateController m_stateController = null;

    /// <summary>
    /// Called from Awake; links the upper-model state controller to this controller and to the
    /// owner.
    /// </summary>
    public void InitSlugUpper()
    {
        if (m_stateController == null)
        {
            m_stateController = MSUtil.FindComponentInChildren_Parent<SlugUpperStateController>(this.gameObject);
        }
        m_stateController.SlugController = this;
        m_stateController.InitStateController(SlugObjectUpper);
    }

    /// <summary>
    /// Only owners with an upper model change the upper state; for all others this is a no-op.
    /// </summary>
    public void ChangeUpperState(StateType _chageState)
    {
        if (SlugObjectUpper == null)
        {
            return;
        }
        if (!SlugObjectUpper.IsUpperModel)
        {
            return;
        }

        m_stateController.ChangeUpperState(_chageState);
    }

    public SlugUpperStateController GetSlugUpperState()
    {
        return m_stateController;
    }
    #endregion
}
