/*
 * Drives a player hero from UI input and from per-frame logic. Button and stick callbacks set
 * press flags and call the Stop, Move, Sit, Stand and Jump helpers, which keep m_isMoving,
 * m_isSitting and m_isJumping in step with the owner's state machine. Update runs a fixed
 * PreProcess, Process and PostProcess pass; in semi-auto mode that pass searches for a target,
 * pursues it and fires once it is inside the attack lines. Temporary ranged weapons and grenade
 * skills expire by bullet count or by timer and then revert to the cached defaults. Grenade stock
 * refills on a real-time interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MSHeroController : MSControllerBase, IUIInputController
{
	public bool m_drawGizmos = false;
	private MSHeroData m_msHeroData;
	private HeroAttackState m_msHeroAttackState;
	private HeroSkillState m_msHeroSkillState;
	/// <summary>
	/// Filled lazily by CollectAllEnemiesInAttackLines and cleared at the end of PostProcess, so
	/// every check within one Update shares a single scan; input callbacks between frames find it
	/// empty and scan again.
	/// </summary>
	private List<MSGameObject> m_enemyList = new List<MSGameObject>();
	private List<MSGameObject> m_npcList = new List<MSGameObject>();
	/// <summary>
	/// Destination of the last MoveTo; CheckReachTargetPosition compares only its x against the
	/// owner to detect arrival.
	/// </summary>
	private Vector3 m_moveTargetPosition = Vector3.zero;
	private LayerMask m_rayGroundMask = 0;
	/// <summary>
	/// IsStaying is true only while both m_isMoving and m_isToMove are false; ProcessManualControl
	/// resets m_isToMove to false every frame.
	/// </summary>
	private bool m_isMoving;
	private bool m_isToMove;
	private bool m_isJumping;
	/// <summary>
	/// Raised by ProcessLanding once the hero is airborne and clear of the ground or overhead
	/// probes; it gates the final wait for touchdown.
	/// </summary>
	private bool m_startLandingCheck;
	private bool m_isSitting;
	/// <summary>
	/// True when AttackNearestEnemy adopted the target from the attack lines;
	/// ProcessTargetNotInAttackLines drops such a target as soon as it leaves the lines, while
	/// searched or input targets are kept.
	/// </summary>
	protected bool m_isTargetedByAttackLine;
	protected bool m_isTargetedByInput;
	protected MSGameObject m_attackLineTarget;
	private bool m_stopSearchingOnSemiAuto;
	private bool m_isPauseLookAtTarget;
	/// <summary>
	/// Set together with m_stopCheckReachTarget when pursuing from a floor that is not tagged
	/// Ground; both are cleared by StopPursueTargetOnFloor.
	/// </summary>
	private bool m_isPursuingTargetOnFloor;
	/// <summary>
	/// Look-at flag saved by PauseLookAtTarget and written back by ResumeLookAtTarget.
	/// </summary>
	private bool m_preIsLookAtTargetValue;
	private bool m_stopCheckReachTarget;
	private bool m_isAttackStart;
	/// <summary>
	/// Set when semi-auto targets an NPC; ProcessReleaseNPC then waits until the hero stands within
	/// melee range and attacks once.
	/// </summary>
	private bool m_isGoingToReleaseNPC;
	[HideInInspector]
	public bool m_isDebuffGlue = false;
	private UIBlinkSprite m_uiUnattackableTarget;
	private bool m_isUnattackableUIVisible;
	private MSDirection m_oldDirection;
	/// <summary>
	/// Cooldown gates raised by the Stop*AttackForTime coroutines for the weapon's fire rate;
	/// Attack refuses to start an action while the relevant gate is up.
	/// </summary>
	private bool m_stopMeleeAttack;
	private bool m_stopShotAttack;
	private MSWeapon m_meleeWeapon;
	private MSWeapon m_rangedWeapon;
	/// <summary>
	/// Default ranged weapon; while a temporary weapon is in use it is only deactivated, never
	/// despawned, so restoreDefineWeapon can bring it back.
	/// </summary>
	private MSWeapon m_defineRangedWeapon;
	/// <summary>
	/// Shots left on a temporary weapon. Example: ChangeWeapon(id, 3) sets 3, and UpdateWeaponFire
	/// steps it to 2, 1, 0 and then -1; the default returns only on that fourth decrement, because
	/// UpdateChangeWeapon restores only below zero.
	/// </summary>
	private float m_weaponBulletNum = 0;
	private bool m_isChangeWeapon = false;

	private bool m_stopGrenadeAttack;
	private MSWeapon m_grenadeWeapon;
	private MSSkill m_defineGrenadeSkill;
	private MSSkill m_grenadeSkill;
	/// <summary>
	/// Defaults that Initialize overwrites from the hero data's bomb count and bomb time.
	/// </summary>
	private int m_grenadeMaxNum = 10;
	private int m_grenadeCurNum = 10;
	private float m_grenadeIntervalTime = 5.0f;
	private float m_skillStartTime = 0;
	/// <summary>
	/// Zero means the swapped grenade skill has no expiry.
	/// </summary>
	private float m_skillEffectiveTime = 0;
	private bool m_isChangeSkill = false;
	/// <summary>
	/// Fraction of the refill interval elapsed since m_grenadeRestoreTime, for display; it is reset
	/// to 0 whenever the stock is full.
	/// </summary>
	private float m_grenadeCurCDPercent = 0;
	/// <summary>
	/// Real time at which the current refill period began; 0 means no refill is running.
	/// </summary>
	private float m_grenadeRestoreTime = 0;
	public int GrenadeCurNum { get { return m_grenadeCurNum; } set { m_grenadeCurNum = value; } }
	public float GrenadeCurCDPercent { get { return m_grenadeCurCDPercent; } set { m_grenadeCurCDPercent = value; } }

	/// <summary>
	/// Set by Attack only after an attack action is issued and cleared in Broadcast_AttackEnd; the
	/// stop logic uses it to tell commanded attacks apart from idle.
	/// </summary>
	private bool m_commandedAttack;
	/// <summary>
	/// True between a stick move and OnClick_MoveStop; while it is set, automatic logic neither
	/// stops nor redirects the hero.
	/// </summary>
	private bool m_isStickMove = false;
	private bool m_isPressShootButton;
	private bool m_isPressSkillButton;
	private bool m_isSemiAutoControl;
	/// <summary>
	/// Speed multiplier for stick moves. In digital mode it is forced to 1; in analog mode each
	/// left or right callback adds 0.25 and the sum is clamped to [0,1].
	/// </summary>
	public float moveAccel = 5f;

	public bool StopSearchingOnSemiAuto { set { m_stopSearchingOnSemiAuto = value; } }
	public bool IsPressShootButton { get { return m_isPressShootButton; } }
	public bool IsPressSkillButton { get { return m_isPressSkillButton; } }

	public bool IsSemiAutoControl
	{
		get
		{
			return m_isSemiAutoControl;
		}
		// The setter also switches the static CheckAttackLine flag to the opposite value, so it is
		// on in manual mode and off in semi-auto.
		set
		{
			m_isSemiAutoControl = value;
		  CheckAttackLine.s_checkWith2UpRayCast = !value;
		}
	}

	float _accumLButton = 0;
	float _accumRButton = 0;

	/// <summary>
	/// Looks up each reference only when it is still null, so references assigned beforehand are
	/// kept. The last step hooks the up-direction component, if present, so that releasing the up
	/// aim calls back into OnRemoveUpDirection.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		if (Locomotion == null)
		{
			Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		}
		if (m_msHeroData== null)
		{
			m_msHeroData = MSUtil.FindComponentInChildren_Parent<MSHeroData>(gameObject);
		}
		if (m_msHeroAttackState == null)
		{
			m_msHeroAttackState = MSUtil.FindComponentInChildren_Parent<HeroAttackState>(gameObject);
		}
		if (m_msHeroSkillState == null)
		{
			m_msHeroSkillState = MSUtil.FindComponentInChildren_Parent<HeroSkillState>(gameObject);
		}
		// Turns the layer index into a one-bit mask, so the ground raycast in IsGround hits only
		// that layer.
		m_rayGroundMask = (1 << LayerMask.NameToLayer("DetectRayGround"));
		m_uiUnattackableTarget = MSUtil.FindComponentInChildren_Parent<UIBlinkSprite>(gameObject);
		m_isDebuffGlue = false;
		// UpdateUpDirectionByAttackLine 초기화
		UpdateUpDirectionByAttackLine updateUpDirectionByAttackLine = Owner.ComponentsObject.GetComponent<UpdateUpDirectionByAttackLine>();
		if (updateUpDirectionByAttackLine == null)
			return;
		updateUpDirectionByAttackLine.onRemoveUpDirection = OnRemoveUpDirection;
	}

	/// <summary>
	/// Runs when the up aim is dropped. While airborne, or while the shoot button is held, the
	/// current state is left alone so the jump or attack continues; otherwise it returns to Move,
	/// or forces Stand when idle.
	/// </summary>
	protected void OnRemoveUpDirection()
	{
		if (m_isJumping)
		{
			return;
		}

		if(!m_isPressShootButton)
		{
			if (m_isMoving)
			{
				Owner.DoAction(StateType.Move);
			}
			else
			{
				ForceStand();
			}
		}
	}

	/// <summary>
	/// Caches the weapons, sets the attack-line ray spacing and loads the grenade capacity,
	/// starting with a full stock and no refill running. Without hero data, the grenade defaults of
	/// 10 and 5 seconds stay in place.
	/// </summary>
	public override void Initialize()
	{
		CacheWeapons();
		SetAttackLineRadius();
		m_grenadeRestoreTime = 0;
		if (m_msHeroData == null)
		{
			m_msHeroData = MSUtil.FindComponentInChildren_Parent<MSHeroData>(gameObject);
		}
		if (m_msHeroData == null)
		{
			return;
		}
		m_grenadeMaxNum = m_msHeroData.Info.bombNum;
		m_grenadeCurNum = m_grenadeMaxNum;
		m_grenadeIntervalTime = m_msHeroData.Info.bombTime;
	}

	/// <summary>
	/// UpdateChangeWeapon runs first so that an exhausted temporary weapon is swapped back before
	/// the weapons are classified.
	/// </summary>
	protected void CacheWeapons()
	{
		UpdateChangeWeapon();
		if (m_msHeroAttackState != null)
		{
			m_msHeroAttackState.ChangeCacheWeapons();
		}
		Owner.updatWeapons();
		// Each weapon is sorted by AttackType; anything that is neither melee nor grenade counts
		// as ranged, and if several share a type the last one wins.
		for (int weaponIndex = 0; weaponIndex < Owner.Weapons.Length; weaponIndex++)
		{
			if (Owner.Weapons[weaponIndex].Property.AttackType == (int)MSAttackType.Melee)
			{
				m_meleeWeapon = Owner.Weapons[weaponIndex];
			}
			else if (Owner.Weapons[weaponIndex].Property.AttackType == (int)MSAttackType.Grenade)
			{
				m_grenadeWeapon = Owner.Weapons[weaponIndex];
			}
			else
			{
				m_rangedWeapon = Owner.Weapons[weaponIndex];
			}
		}
		// Only on the first call, the first MSSkill found under the owner becomes both the default
		// and the current grenade skill.
		if (m_defineGrenadeSkill == null)
		{
			MSSkill[] msskillcomponents = Owner.gameObject.GetComponentsInChildren<MSSkill>();
			if (msskillcomponents != null && msskillcomponents.Length > 0)
			{
				SetDefineRangedSkill(msskillcomponents[0]);
			}
		}
	}

	/// <summary>
	/// Records the default ranged weapon and clears the temporary-swap state; the weapon currently
	/// equipped is not touched.
	/// </summary>
	public void SetDefineRangedWeapon(MSWeapon _defineWeapon)
	{
		m_weaponBulletNum = 0;
		m_isChangeWeapon = false;
		m_defineRangedWeapon = _defineWeapon;
	}

	public void UpdateChangeWeapon()
	{
		if (!m_isChangeWeapon)
		{
			return;
		}

		if (m_weaponBulletNum >= 0)
		{
			return;
		}

		restoreDefineWeapon();
	}

    /// <summary>
    /// Counts shots only while a temporary weapon is equipped, tells the Lua view layer the new
    /// count, and restores the default once the count drops below zero.
    /// </summary>
    public void UpdateWeaponFire()
    {
        if (!m_isChangeWeapon)
        {
            return;
        }

        m_weaponBulletNum--;
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", m_weaponBulletNum);
        UpdateChangeWeapon();
    }
    
	/// <summary>
	/// Ignored for weapon id 0, a missing attack state or a non-positive count. If the requested
	/// weapon is already held, only the bullet count is refilled.
	/// </summary>
	public void ChangeWeapon(int _weaponId, int _bulletNum)
	{
		if (_weaponId == 0 || m_msHeroAttackState == null || _bulletNum <= 0)
		{
			return;
		}

		if (m_rangedWeapon == null || m_rangedWeapon.Property.WeaponIndex != _weaponId)
		{
			// An outgoing temporary weapon goes back to the spawn pool, while the default one is
			// only hidden so it can be restored later.
			if (m_rangedWeapon != null && m_rangedWeapon != m_defineRangedWeapon)
			{
				SpawnManager.Despawn("MSWeapon", m_rangedWeapon.transform, true);
			}
			else if (m_rangedWeapon != null && m_rangedWeapon == m_defineRangedWeapon)
			{
				m_rangedWeapon.gameObject.SetActive(false);
			}

			// The new weapon is attached to the connected hero, and the attack state and the
			// owner's weapon list are refreshed so later attacks use it.
			GameObject weapon = MSObjectGenerator.Instance.AttachWeaponToHero(CharacterManager.Instance.ConnectHeroTarget.transform, _weaponId);
			MSWeapon msweapon = weapon.GetComponent<MSWeapon>();
			m_rangedWeapon = msweapon;
			m_msHeroAttackState.ChangeCacheWeapons();
			Owner.updatWeapons();
		}

		m_weaponBulletNum = _bulletNum;
		m_isChangeWeapon = true;
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", m_weaponBulletNum);
	}
	
	/// <summary>
	/// Ends a temporary swap. The outgoing weapon's rotation and scale are copied onto the default
	/// first, so the default comes back in the same orientation. When the default itself was
	/// equipped, it is hidden and then reactivated.
	/// </summary>
	public void restoreDefineWeapon()
	{
		m_isChangeWeapon = false;
		if (m_rangedWeapon != null)
		{
			m_defineRangedWeapon.transform.rotation = m_rangedWeapon.transform.rotation;
			m_defineRangedWeapon.transform.localScale = m_rangedWeapon.transform.localScale;

			if (m_rangedWeapon == m_defineRangedWeapon)
			{
				m_rangedWeapon.gameObject.SetActive(false);
			}
			else
			{
				SpawnManager.Despawn("MSWeapon", m_rangedWeapon.transform, true);
			}
		}

		m_rangedWeapon = m_defineRangedWeapon;

		if (m_rangedWeapon != null)
		{
			m_rangedWeapon.gameObject.SetActive(true);
		}

		m_msHeroAttackState.ChangeCacheWeapons();
		Owner.updatWeapons();
		m_weaponBulletNum = 0;
	}

	/// <summary>
	/// Makes the given skill both the default and the current grenade skill and clears any timed
	/// swap.
	/// </summary>
	public void SetDefineRangedSkill(MSSkill _defineSkill)
	{
        m_skillStartTime= 0;
		m_skillEffectiveTime = 0;
		m_isChangeSkill = false;
		m_defineGrenadeSkill = _defineSkill;
		m_grenadeSkill = _defineSkill;
	}

	/// <summary>
	/// Decides whether a skill pickup should apply. It returns true for no current skill, a
	/// different index, or a timed swap ending before now plus the new duration. Example: a swap
	/// started at 10 s lasting 30 s, checked at 20 s: a 15 s offer gives 40 &lt; 35, false; a 25 s
	/// offer gives 40 &lt; 45, true. A permanent swap of the same index always returns false.
	/// </summary>
	public bool IsChangeSkill(int _skillIndex, int _effectiveTime)
	{
		if (m_grenadeSkill == null)
		{
			return true;
		}

		if (m_grenadeSkill.Property.SkillIndex != _skillIndex)
		{
			return true;
		}

		if (m_skillEffectiveTime == 0)
		{
			return false;
		}

		if (m_skillStartTime + m_skillEffectiveTime < Time.time + _effectiveTime)
		{
			return true;
		}

		return false;
	}

	
	/// <summary>
	/// Restores the default skill once Time.time reaches start plus duration; permanent swaps never
	/// set m_isChangeSkill, so they are skipped here.
	/// </summary>
	public void UpdateChangeSkill()
	{
		if (!m_isChangeSkill)
		{
			return;
		}

		if (m_skillStartTime + m_skillEffectiveTime > Time.time)
		{
			return;
		}

		restoreDefineSkill();
	}

	// effectiveTime가 0이면 변경된 수류탄기능은 사용을지속
	public void ChangeSkill(int _skillIndex, int effectiveTime)
	{


        // Index 0 or a missing skill state is ignored. When the same index is already equipped,
        // only the timer below restarts, so a repeat pickup runs its full duration from now.
        if (_skillIndex == 0 || m_msHeroSkillState == null)
		{
			return;
		}

        if (m_grenadeSkill == null || m_grenadeSkill.Property.SkillIndex != _skillIndex)
       {
			if (m_grenadeSkill != null && m_grenadeSkill != m_defineGrenadeSkill)
			{
				SpawnManager.Despawn("MSSkill", m_grenadeSkill.transform, true);
			}
			else if (m_grenadeSkill != null && m_grenadeSkill == m_defineGrenadeSkill)
			{
				m_grenadeSkill.gameObject.SetActive(false);
			}

			GameObject skill = MSObjectGenerator.Instance.AttachSkillToHero(CharacterManager.Instance.ConnectHeroTarget.transform, _skillIndex);
			MSSkill msskill = skill.GetComponent<MSSkill>();
			// The new skill is initialised with no argument and then registered with the skill
			// state so GrenadeAttack can find it by id.
			msskill.InitSkill(null);
			m_grenadeSkill = msskill;
			m_msHeroSkillState.updateSkills();
         }
		m_skillStartTime = Time.time;
		m_skillEffectiveTime = effectiveTime;
		if (effectiveTime != 0)
		{
			m_isChangeSkill = true;
		}
		else
		{
			m_isChangeSkill = false;
		}
	}

	/// <summary>
	/// Mirrors restoreDefineWeapon for skills: the temporary skill is despawned, or the default is
	/// hidden and then shown again, and the timer fields are zeroed.
	/// </summary>
	public void restoreDefineSkill()
	{
		m_isChangeSkill = false;
		if (m_grenadeSkill != null)
		{
			if (m_grenadeSkill == m_defineGrenadeSkill)
			{
				m_grenadeSkill.gameObject.SetActive(false);
			}
			else
			{
				SpawnManager.Despawn("MSSkill", m_grenadeSkill.transform, true);
			}
		}

		m_grenadeSkill = m_defineGrenadeSkill;

		if (m_grenadeSkill != null)
		{
			m_grenadeSkill.gameObject.SetActive(true);
		}

		m_msHeroSkillState.updateSkills();
        m_skillStartTime = 0;
		m_skillEffectiveTime = 0;
	}

	/// <summary>
	/// The spacing is a static field, so this hero's CharacterController radius sets it for every
	/// CheckAttackLine check.
	/// </summary>
	private void SetAttackLineRadius()
	{
		CharacterController characterController = Owner.GetComponent<CharacterController>();
		CheckAttackLine.s_UpRayInteval = characterController.radius;
	}

	/// <summary>
	/// Calls Start by hand so that re-enabling returns a non-standing owner to Stand, then clears
	/// every movement, attack and cooldown flag. Unity also calls Start itself on the first enable.
	/// </summary>
	protected override void OnEnable()
	{
		Start();
		m_stopMeleeAttack = false;
		m_stopShotAttack = false;
		m_commandedAttack = false;
		m_isStickMove = false;
		m_isMoving = false;
		m_isToMove = false;
		m_isJumping = false;
		m_startLandingCheck = false;
		m_isSitting = false;

		m_stopGrenadeAttack = false;
	}

	protected void Start()
	{
		if (Owner == null)
		{
			return;
		}

		if (Owner.GetCurState != StateType.Stand)
		{
			Stop();
		}
	}

	/// <summary>
	/// Pins the move target to the current position and cancels any pending Invoke calls.
	/// </summary>
	protected override void OnDisable()
	{
		Realease();
		CancelInvoke();
	}

	private void Realease()
	{
		m_moveTargetPosition = transform.position;
	}

	private void Broadcast_AttackStart()
	{
		m_isAttackStart = true;
	}

	/// <summary>
	/// Ends an attack. In manual mode, when idle with no button held, it settles into Sit or Stand;
	/// if still moving on the ground with no button held, it resumes the move animation.
	/// </summary>
	private void Broadcast_AttackEnd()
	{
		m_isAttackStart = false;
		if (IsSemiAutoControl == false && IsStaying() && !m_isPressShootButton && !m_isPressSkillButton)
		{
			if (m_isSitting)
			{
				Sit();
			}
			else
			{
				Stand();
			}
		}

		if (!m_isJumping && m_isMoving && !m_isPressShootButton && !m_isPressSkillButton)
		{
			Move();
		}

		m_commandedAttack = false;
	}

	/// <summary>
	/// Cooldown gate: the flag stays up for the given number of seconds and then drops.
	/// </summary>
	private IEnumerator StopMeleeAttackForTime(float _fireRate)
	{
		m_stopMeleeAttack = true;
		yield return new WaitForSeconds(_fireRate);
		m_stopMeleeAttack = false;
	}

	private IEnumerator StopShotAttackForTime(float _fireRate)
	{
		m_stopShotAttack = true;
		yield return new WaitForSeconds(_fireRate);
		m_stopShotAttack = false;
	}

	private IEnumerator StopGrenadeAttackForTime(float _fireRate)
	{
        m_stopGrenadeAttack = true;
        yield return new WaitForSeconds(_fireRate);
        m_stopGrenadeAttack = false;
    }
 
	/// <summary>
	/// Halts movement, stands unless airborne, and drops both the owner's target and the
	/// attack-line target.
	/// </summary>
	public override void PauseController()
	{
		base.PauseController();
		Stop();
		if (!m_isJumping)
		{
			ForceStand();
		}
		Owner.Target = null;
		m_attackLineTarget = null;
	}

	// IUIInputController members
	private void OnClick_SemiAutoButton()
	{
		IsSemiAutoControl = !IsSemiAutoControl;
		Stop();
		Owner.Target = null;
		ResumeLookAtTarget();
		if (IsSemiAutoControl)
		{
			ResumeController();
		}
		else
		{
			StopPursueTargetOnFloor();
			StopUnattackableTargetUIOnSemiAuto();
		}
	}

	/// <summary>
	/// If no attack animation is running, end handling happens now; otherwise Broadcast_AttackEnd
	/// will do it when the animation finishes.
	/// </summary>
	public void OnRelease_MainWeaponFire()
	{
		m_isPressShootButton = false;

		if (!m_isAttackStart)
		{
			Broadcast_AttackEnd();
		}
	}

	// -----------------------------------------------------
	public void OnPress_ShootButton()
	{
		// A sit-moving hero is halted into Sit before the input checks, so this happens even when
		// input is blocked.
		m_isPressShootButton = true;
		if (Owner.GetCurState.HasValue(StateType.SitMove) && !m_isJumping)
		{
			Stop();
			Owner.DoAction(StateType.Sit);
		}

		if (BlockInputOnDiabled())
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (!MSUtil.IsNoReloadingWeaponExist(Owner, true))
		{
			return;
		}

		if (m_stopMeleeAttack && m_stopShotAttack)
		{
			return;
		}

		// Prefers the enemy in the attack lines with the lowest cost; with none, it falls back to
		// the nearest NPC in the same lines.
		if (CollectAllEnemiesInAttackLines() == true)
		{
			MSGameObject targetObj = CharacterManager.Instance.FindNearestMSGameObjectByCost(Owner, m_enemyList);
			if (targetObj != null)
			{
				SetTarget(targetObj);
				SetWeaponTarget(targetObj.Center);
			}

			if (IsSemiAutoControl && !m_isStickMove)
				LookAtTarget();
		} else
        {
			CheckAttackLine.GetAllNPCInAttackLines(Owner, m_msHeroData.HorizontalAttakLineLength, m_msHeroData.VerticalAttakLineLength, m_npcList);
			MSGameObject targetObj = CharacterManager.Instance.FindNearestMSGameObjectByCost(Owner, m_npcList);
			if (targetObj != null)
			{
				SetTarget(targetObj);
				SetWeaponTarget(targetObj.Center);
			}
		}

		// With no target found, Attack receives null; the melee test fails for null, so a ranged
		// shot is fired in the facing direction. The target is then cleared so one press leaves no
		// lingering target, which also clears the NPC-release flag.
		AttackTarget();
		SetTarget(null);
	}

	/// <summary>
	/// Turns the left/right facing toward the current target's position; does nothing without a
	/// target.
	/// </summary>
	private void LookAtTarget()
	{
		if (Owner.Target == null)
		{
			return;
		}

		UpdateLeftRightDirection upLeftRightDirection = Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
		upLeftRightDirection.LookAt(Owner.Target.CachedTrans.position);
	}
	// IUIInputController

	public void OnSemiAuto()
	{
		OnClick_SemiAutoButton();
	}

	/// <summary>
	/// The joystick parameter is ignored; the handler always uses moveAccel.
	/// </summary>
	public void OnMoveLeft(JoyStickParam param)
	{
		OnClick_MoveLeft();
	}

	public void OnReleaseMoveLeft()
	{

	}

	public void OnMoveRight(JoyStickParam param)
	{
		OnClick_MoveRight();
	}

	public void OnReleaseMoveRight()
	{

	}

	public void OnMoveStop()
	{
		OnClick_MoveStop();
	}

	public void OnPress_MainWeaponFire()
	{
		OnPress_ShootButton();
	}

	public void OnSitDown(JoyStickParam param)
	{
		OnClick_SitDown();
	}

	public void OnMoveUp(JoyStickParam param)
	{
		OnClick_MoveUp();
	}

	/// <summary>
	/// Removing the Down bit cancels a jump-sit. Mid-air, the Jump state is replayed instead of
	/// going idle; on the ground the sit ends and Stop picks Stand or the held-button attack.
	/// </summary>
	public void OnReturnFromSit()
	{
		// 점프 중에 버튼이 Up 되었다면, 점프를 최종 취소
		if (Owner.CurDirection.HasValue(MSDirection.Down))
		{
			// XOR clears the bit only because HasValue confirmed it is set; on an absent bit it
			// would set it instead.
			Owner.CurDirection ^= MSDirection.Down;
		}

		// 점프 중이라면 Idle 상태 진행 막음
		if (m_isJumping)
		{
			Owner.DoAction(StateType.Jump);
		}
		else
		{
			if (m_isSitting)
			{
				Owner.BroadcastMessage("Callback_OnStand");
			}
			m_isSitting = false;
			Stop();
		}
	}

	/// <summary>
	/// Handles the up aim being released. With the shoot button held, the Attack state is replayed
	/// so the shot follows the new direction.
	/// </summary>
	public void OnReturnFromUp()
	{
		OnRemoveUpDirection();

		if (Owner.CurDirection.HasValue(MSDirection.Up))
		{
			Owner.CurDirection ^= MSDirection.Up;
		}

		if (m_isPressShootButton)
		{
			Owner.DoAction(StateType.Attack);
		}
	}

    public void OnPress_SubWeaponFire()
	{
		m_isPressSkillButton = true;
		GrenadeAttack();
	}

	/// <summary>
	/// Refills grenades by whole intervals. Example: a 5 s interval, a period starting at 100 and
	/// now 112 give a percent of 2.4, so 2 grenades are added and the period restarts at 112; the
	/// remaining 2 s are not carried over. At full stock the timer is cleared instead.
	/// </summary>
	void UpdateGrenadeTime()
	{
		m_grenadeCurCDPercent = (Time.realtimeSinceStartup - m_grenadeRestoreTime) / m_grenadeIntervalTime;
		if (m_grenadeCurNum >= m_grenadeMaxNum)
		{
			m_grenadeRestoreTime = 0;
			m_grenadeCurCDPercent = 0;
			return; 
		}

		if (Time.realtimeSinceStartup - m_grenadeRestoreTime < m_grenadeIntervalTime)
		{
			return;
		}

		m_grenadeCurNum = m_grenadeCurNum + (int)m_grenadeCurCDPercent;
		m_grenadeRestoreTime = Time.realtimeSinceStartup;

		if (m_grenadeCurNum >= m_grenadeMaxNum)
		{
			m_grenadeCurNum = m_grenadeMaxNum;
			m_grenadeRestoreTime = 0;
			m_grenadeCurCDPercent = 0;
		}
	}

	/// <summary>
	/// Adds num grenades, capping at the maximum only when isMaxLimit is set. A refill period
	/// starts if the stock ends below the maximum with none running, and stops at or above the
	/// maximum.
	/// </summary>
	public void AddGrenadeNum(int num, bool isMaxLimit)
	{
		m_grenadeCurNum = m_grenadeCurNum + num;

		if (isMaxLimit && m_grenadeCurNum >= m_grenadeMaxNum)
		{
			m_grenadeCurNum = m_grenadeMaxNum;
		}

		if (m_grenadeCurNum < m_grenadeMaxNum && m_grenadeRestoreTime == 0)
		{
			m_grenadeRestoreTime = Time.realtimeSinceStartup;
		}
		else if (m_grenadeCurNum >= m_grenadeMaxNum)
		{
			m_grenadeRestoreTime = 0;
		}
	}

	/// <summary>
	/// Only raises the cap; a lower value is ignored. The stock is not refilled, but a refill
	/// period starts if the stock is now below the new cap.
	/// </summary>
	public void setMaxGrenadeNum(int maxNum)
	{
		if (maxNum < m_grenadeMaxNum)
		{
			return;
		}

		m_grenadeMaxNum = maxNum;

		if (m_grenadeCurNum < m_grenadeMaxNum && m_grenadeRestoreTime == 0)
		{
			m_grenadeRestoreTime = Time.realtimeSinceStartup;
		}
	}

	public void OnRelease_SubWeaponFire()
	{
		m_isPressSkillButton = false;

		if (!m_isAttackStart)
		{
			Broadcast_AttackEnd();
		}
	}

	/// <summary>
	/// Horizontal stick input overrides automatic targeting: the target is cleared and look-at is
	/// paused, so facing follows the stick.
	/// </summary>
	private void OnClick_MoveLeft()
	{
		if (BlockInputOnDiabled())
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (!SettingsDataHandler.Instance.GetEnableAnalogStick())
		{
			moveAccel = 1f;
		}
		else
		{
			// analog
			moveAccel += 0.25f;

			moveAccel = Mathf.Clamp01(moveAccel);
		}

		StickMove(MSDirection.Left, moveAccel);
		Owner.Target = null;		// Left, Right는 Target이 존재하지 않음.
		PauseLookAtTarget();
	}

	private void OnClick_MoveRight()
	{
		if (BlockInputOnDiabled())
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (!SettingsDataHandler.Instance.GetEnableAnalogStick())
		{
			moveAccel = 1f;
		}
		else
		{
			// analog
			moveAccel += 0.25f;

			moveAccel = Mathf.Clamp01(moveAccel);
		}

		StickMove(MSDirection.Right, moveAccel);
		Owner.Target = null;		// Left, Right는 Target이 존재하지 않음.
		PauseLookAtTarget();
	}

	/// <summary>
	/// Sets the speed from hero data. Example: MoveSpeed 8 with accel 1 gives 8 standing and 2
	/// sitting. While sitting with the shoot button held or grenade cooldown active, the speed is 0
	/// and the method returns before entering Move or setting m_isStickMove.
	/// </summary>
	private void StickMove(MSDirection _direction, float accel = 1)
	{
		Locomotion.Move(_direction, null, accel);
		//진행방향에 따라서 앉아서 이속에서 차이가있음

		if (m_isSitting)
		{
			if (m_isPressShootButton || m_stopGrenadeAttack)
			{
				Locomotion.moveSpeed = 0;
				return;
			}
			else
			{
				Locomotion.moveSpeed = m_msHeroData.Info.MoveSpeed * accel / 4f;
			}
		}
		else
		{
			Locomotion.moveSpeed = m_msHeroData.Info.MoveSpeed * accel;
		}

		// On the ground, Move is reapplied whenever the hero was not yet moving or another action
		// replaced the Move state.
		if (!m_isJumping)
		{
			if (!m_isMoving)
			{
				Move();
			}
			else if (!Owner.GetCurState.HasValue(StateType.Move))
			{
				Move();
			}
		}

		m_isStickMove = true;
	}

	/// <summary>
	/// On the ground, stops only if actually moving; in the air, stops only in semi-auto, so a
	/// manual jump keeps its horizontal motion. It then restores look-at and ends stick control.
	/// </summary>
	private void OnClick_MoveStop()
	{
		if (BlockInputOnDiabled())
		{
			print("BlockInputOnDiabled : " + BlockInputOnDiabled());
			return;
		}

		_accumRButton = 0;
		_accumLButton = 0;

		if (!m_isJumping && !IsStaying())
		{
			Stop();
		}
		else if(m_isJumping && IsSemiAutoControl)
		{
			Stop();
		}
		ResumeLookAtTarget();
		m_isStickMove = false;
	}

	/// <summary>
	/// A jump is allowed if either Locomotion reports the hero grounded or the separate jump-ground
	/// check passes.
	/// </summary>
	private void OnClick_Jump()
	{
		if (BlockInputOnDiabled())
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (false == Locomotion.IsGrounded && false == IsJumpGround())
		{
			return;
		}

		Jump();
	}

	/// <summary>
	/// Clears both vertical bits first. In the air it sets Down and switches to JumpSit; on the
	/// ground it sits.
	/// </summary>
	private void OnClick_SitDown()
	{
		if (BlockInputOnDiabled())
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (Owner.CurDirection.HasValue(MSDirection.Up))
		{
			Owner.CurDirection ^= MSDirection.Up;
		}
		if (Owner.CurDirection.HasValue(MSDirection.Down))
		{
			Owner.CurDirection ^= MSDirection.Down;
		}

		if (m_isJumping)
		{
			if (!Owner.CurDirection.HasValue(MSDirection.Down))
			{
				Owner.CurDirection |= MSDirection.Down;
			}
			ProcessJumpSit();
		}
		else
		{
			Sit();
		}
	}

	/// <summary>
	/// JumpSit is skipped while the grenade cooldown is active.
	/// </summary>
	private void ProcessJumpSit()
	{
		if (!m_stopGrenadeAttack)
		{
			Owner.DoAction(StateType.JumpSit);
		}
	}

	/// <summary>
	/// Acts only when Up is newly added. While shooting, Attack is replayed so the shot aims
	/// upward; during grenade cooldown with no shot held, the state is left as it is.
	/// </summary>
	private void OnClick_MoveUp()
	{
		// 아래 방향이 있었다면 제거
		if (Owner.CurDirection.HasValue(MSDirection.Down))
		{
			Owner.CurDirection ^= MSDirection.Down;
		}
		if (!Owner.CurDirection.HasValue(MSDirection.Up))	// 원래 없는 방향을 추가
		{
			Owner.CurDirection |= MSDirection.Up;
			if (!m_isPressShootButton && !m_stopGrenadeAttack)
			{
				ProcessMoveUp();
			}
			else if (m_isPressShootButton)
			{
				Owner.DoAction(StateType.Attack);
			}
		}
	}

	/// <summary>
	/// Refreshes Move or Stand so the animation picks up the up aim; skipped while sitting or
	/// jumping.
	/// </summary>
	private void ProcessMoveUp()
	{
		if (m_isSitting)
		{
			return;
		}

		if (m_isJumping)
		{
			return;
		}

		if (m_isMoving)
		{
			Owner.DoAction(StateType.Move);
		}
		else
		{
			Owner.DoAction(StateType.Stand);
		}
	}

	public void OnJump()
	{
		OnClick_Jump();
	}

	public bool CanHoldJump()
	{
		return false;
	}

	/// <summary>
	/// OnRelease_Jump inherited from IUIInputController
	/// </summary>
	public void OnRelease_Jump()
	{

	}

	// -----------------------------------------------------
	private bool BlockInputOnDiabled()
	{
		return (enabled == false);
	}

	/// <summary>
	/// The order matters: PreProcess finds a target before Process acts on it, and PostProcess
	/// clears the enemy lists last so one scan serves the whole frame. Expiry checks and grenade
	/// refill follow, and all of it is skipped while the owner is dead.
	/// </summary>
	protected virtual void Update()
	{
		if (Owner.IsDead)
		{
			return;
		}

		PreProcess();
		Process();
		PostProcess();
		UpdateChangeWeapon();
		UpdateChangeSkill();
		UpdateGrenadeTime();
    
	}

	/// <summary>
	/// Direction changes are compared after every Update has run.
	/// </summary>
	private void LateUpdate()
	{
		ProcessOnChangeDirection();
	}

	/// <summary>
	/// Target searching happens only in semi-auto and only while the hero is standing still.
	/// </summary>
	private void PreProcess()
	{
		if (!IsSemiAutoControl)
		{
			return;
		}
		if (IsStaying())
		{
			ProcessSemiAutoControl();
		}
	}

	/// <summary>
	/// Arrival checks are skipped during stick control, since the stick, not a destination, drives
	/// the move.
	/// </summary>
	protected void Process()
	{
		ProcessManualControl();
		ProcessReleaseNPC();
		if (IsSemiAutoControl)
		{
			ProcessAttackLines();
		}
        if (m_isStickMove)
		{
			return;
		}
		if (m_isMoving)
		{
			CheckReachTargetPosition();
		}
	}

	/// <summary>
	/// Waits until the hero has stopped within melee range of the NPC target, then attacks once and
	/// clears the target.
	/// </summary>
	private void ProcessReleaseNPC()
	{
		if (!m_isGoingToReleaseNPC)
		{
			return;
		}

		if (!IsStaying())
		{
			return;
		}

		if (!IsInMeleeAttackRange(Owner.Target))
		{
			return;
		}

		AttackTarget();
		SetTarget(null);
		m_isGoingToReleaseNPC = false;
	}

	protected void PostProcess()
	{
		ProcessTargetDie();
		PostProcessUnattackableTarget();
		m_enemyList.Clear();
		m_npcList.Clear();
	}

	/// <summary>
	/// Arrival means the owner has passed the target x in the facing direction. Example: facing
	/// left at x 5 toward x 3, it keeps going until x &lt; 3. Before that, melee range stops the
	/// hero early; otherwise MoveTo is reissued each frame. Mid-air frames and suppressed checks do
	/// nothing.
	/// </summary>
	protected void CheckReachTargetPosition()
	{
		if (m_stopCheckReachTarget)
		{
			return;
		}

		if (Owner.CurDirection.HasValue(MSDirection.Left))
		{
			if (Owner.CachedTrans.position.x < m_moveTargetPosition.x)
			{
				StopAtReachTargetPosition();
			}
			else
			{
				if (m_isJumping)
				{
					return;
				}

				if (IsInMeleeAttackRange(Owner.Target))
				{
					StopAtReachTargetPosition();
				}
				else
				{
					MoveTo(m_moveTargetPosition);
				}
			}
		}
		else if (Owner.CurDirection.HasValue(MSDirection.Right))
		{
			if (m_moveTargetPosition.x < Owner.CachedTrans.position.x)
			{
				StopAtReachTargetPosition();
			}
			else
			{
				if (m_isJumping)
				{
					return;
				}

				if (IsInMeleeAttackRange(Owner.Target))
				{
					StopAtReachTargetPosition();
				}
				else
				{
					MoveTo(m_moveTargetPosition);
				}
			}
		}
	}
	
	/// <summary>
	/// Stops on the ground only; a jump keeps its motion until landing.
	/// </summary>
	protected void StopAtReachTargetPosition()
	{
		if (!m_isJumping)
		{
			Stop();
		}
		ResumeLookAtTarget();
	}

	/// <summary>
	/// Runs only without a current target and while searching is allowed. Outside survival mode a
	/// lift takes priority: the hero walks to it and no target is set. In survival mode NPCs are
	/// excluded. The result, possibly null, becomes the target with both origin flags cleared.
	/// </summary>
	protected void ProcessSemiAutoControl()
	{
		if (Owner == null)
		{
			return;
		}

		if (Owner.IsDead)
		{
			return;
		}

		if (Owner.Target != null)
		{
			return;
		}

		if (m_stopSearchingOnSemiAuto)
		{
			return;
		}

		// 이동
		MSGameObject targetObj;
		if (InstanceManager.GetInstance.GameState != GameStateType.GameSurvival)
		{
			targetObj = CharacterManager.Instance.SearchLift(Owner);
			if (targetObj == null)
			{
				targetObj = CharacterManager.Instance.SearchNearestEnemyByCost(Owner);
			}
			else
			{
				GoToLift();
				return;
			}
		}
		else
		{
			targetObj = CharacterManager.Instance.SearchNearestEnemyByCost_ExceptNPC(Owner);
		}

		SetTarget(targetObj);
		m_isTargetedByInput = false;
		m_isTargetedByAttackLine = false;
	}

	/// <summary>
	/// Moves only when farther than one character radius from the lift, so a hero already on it
	/// does not keep re-moving.
	/// </summary>
	private void GoToLift()
	{
		MSGameObject targetObj = CharacterManager.Instance.SearchLift(Owner);
		if (targetObj == null)
		{
			return;
		}

        if (Locomotion.CharacterRadius < Vector3.Distance(Owner.CachedTrans.position, targetObj.CachedTrans.position))
		{
			MoveTo(targetObj);
		}
	}

	private bool IsOnLift()
	{
		return Owner.CachedTrans.parent != null && Owner.CachedTrans.parent.CompareTag("Lift");
	}

	/// <summary>
	/// Every target change goes through here so the NPC-release flag always matches the target; in
	/// semi-auto, an NPC target also starts pursuit.
	/// </summary>
	private void SetTarget(MSGameObject _target)
	{
		Owner.Target = _target;
		if (IsSemiAutoControl && Owner.Target != null && Owner.Target.CompareTag("NPC"))
		{
			PursueTarget();
			m_isGoingToReleaseNPC = true;
		}
		else
		{
			m_isGoingToReleaseNPC = false;
		}
	}

	/// <summary>
	/// Casts down from the owner's center for twice the character height, for example 4 units at
	/// height 2, on the ground layer only; the hit must also be tagged Ground.
	/// </summary>
	private bool IsGround()
	{
		Ray ray = new Ray(Owner.Center.position, Vector3.down);
		RaycastHit hitResult;
		if (Physics.Raycast(ray.origin, ray.direction, out hitResult, Locomotion.CharacterHeight * 2, m_rayGroundMask))
		{
			if (hitResult.collider.CompareTag("Ground"))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Saves the look-at flag only on the first pause, so a repeated pause cannot overwrite the
	/// saved value with false.
	/// </summary>
	private void PauseLookAtTarget()
	{
		if (m_isPauseLookAtTarget)
		{
			return;
		}
		UpdateLeftRightDirection upLeftRightDirection = Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
		if (upLeftRightDirection == null)
		{
			return;
		}
		m_preIsLookAtTargetValue = upLeftRightDirection.IsLookingAtTarget;
		upLeftRightDirection.IsLookingAtTarget = false;
		m_isPauseLookAtTarget = true;
	}

	private void ResumeLookAtTarget()
	{
		if (!m_isPauseLookAtTarget)
		{
			return;
		}
		UpdateLeftRightDirection upLeftRightDirection = Owner.ComponentsObject.GetComponent<UpdateLeftRightDirection>();
		if (upLeftRightDirection != null)
		{
			upLeftRightDirection.IsLookingAtTarget = m_preIsLookAtTargetValue;
		}
		m_isPauseLookAtTarget = false;
	}

	private void StopPursueTargetOnFloor()
	{
		ResumeLookAtTarget();
		m_isPursuingTargetOnFloor = false;
		m_stopCheckReachTarget = false;
	}

	/// <summary>
	/// Resets m_isToMove each frame and ends a floor pursuit once the ground ray finds a
	/// Ground-tagged surface below.
	/// </summary>
	private void ProcessManualControl()
	{
		m_isToMove = false;

		if (!m_isPursuingTargetOnFloor)
		{
			return;
		}

		if (IsGround())
		{
			StopPursueTargetOnFloor();
		}
	}

	private IEnumerator m_processLandingCoroutine;
	/// <summary>
	/// Landing watcher started by Jump. It waits a frame and for m_isJumping, then for the hero to
	/// be airborne with a failed ground or overhead probe, then for Locomotion to report grounded.
	/// Only then are the jump flags cleared.
	/// </summary>
	private IEnumerator ProcessLanding()
	{
		yield return new WaitForEndOfFrame();
		while (false == m_isJumping)
		{
			yield return null;
		}

		while (m_startLandingCheck == false)
		{
			// 플레이어가 아래에서 올라옴으로 같이 끌려 올라감을 방지.
			if (false == Locomotion.IsGrounded)
			{
				if (false == MSUtil.IsOnGroundCollision(Owner.Center.position, Locomotion.CharacterHeight)
					|| false == MSUtil.IsUpResistCollision(Owner.Center.position, Locomotion.CharacterHeight))
				{
					m_startLandingCheck = true;
				}
			}
			yield return null;
		}

		while (m_startLandingCheck == false)
		{
			yield return null;
		}
		while (false == Locomotion.IsGrounded)
		{
			yield return null;
		}

		// After landing: idle heroes stop; manual mode without the stick also stops; otherwise
		// Move resumes.
		m_isJumping = false;
		m_startLandingCheck = false;
		if (!m_isMoving && !Owner.GetCurState.HasValue(StateType.Move))
		{
			Stop();
		}
		else if (IsSemiAutoControl == false && m_isStickMove == false)
		{
			Stop();
		}
		else
		{
			Owner.DoAction(StateType.Move);
		}
	}

	/// <summary>
	/// When the target came from input and the hero is standing with no enemy in the attack lines,
	/// the unattackable marker blinks for one second.
	/// </summary>
	private void PostProcessUnattackableTarget()
	{
		if (!m_isTargetedByInput)
		{
			return;
		}

		if (!IsStaying())
		{
			return;
		}

		if (CollectAllEnemiesInAttackLines() == false)
		{
			m_uiUnattackableTarget.StartBlink(1f);
		}
	}

	/// <summary>
	/// In semi-auto the order is: the nearest enemy, then the closest attackable enemy in the
	/// facing direction, then, if the stick is not steering, the current target. Any hit ends a
	/// floor pursuit. With nothing in the lines, stick control leaves everything as it is.
	/// </summary>
	private void ProcessAttackLines()
	{
		if (CollectAllEnemiesInAttackLines() == true)
		{
			if (IsSemiAutoControl)
			{
				if(AttackNearestEnemy() == true)
				{
					StopWhenAttackTarget();
				}
				else if (AttackAttackableEnemy() == true) // 자동공격 가능
				{
					StopWhenAttackTarget();
				}
				else if (m_isStickMove == false)
				{
					AttackTargetedEnemy();
				}

				if (m_isPursuingTargetOnFloor)
				{
					StopPursueTargetOnFloor();
				}
			}
			else
			{
				if (AttackTargetedEnemy() == true)
				{
					return;
				}
				if (AttackNearestEnemy() == true)
				{
					if(m_isStickMove == false)
						OnTargetInAttackLines();
				}
				else
				{
					AttackAttackableEnemy();
				}
			}
		}
		else
		{
			if (IsSemiAutoControl && m_isStickMove)
			{
				return;
			}

			ProcessTargetNotInAttackLines();
		}
	}

	/// <summary>
	/// Targets taken from the attack lines are dropped once outside them. A remaining target is
	/// meleed if in range; if it is directly above or below, the hero stops and shows the
	/// unattackable marker when it is beyond vertical reach; otherwise the hero pursues. Without a
	/// target, a moving hero searches and pursues, and an idle one stops unless an attack was
	/// commanded.
	/// </summary>
	private void ProcessTargetNotInAttackLines()
	{
		if (m_isTargetedByAttackLine)
		{
			Owner.Target = null;
			m_isTargetedByAttackLine = false;
		}

		if (Owner.Target != null)
		{
			if (Owner.Target.IsDead)
			{
				return;
			}

			if (IsStaying() && !ShouldAttackingContinue())
			{
				Stand();
			}

			if (IsInMeleeAttackRange(Owner.Target))
			{
				AttackTarget();
				StopUnattackableTargetUIOnSemiAuto();
			}
			// 땅에 같이 있을때는 PursueTarget 하지 않도록 함 (공격라인 없을 시에만 땅에 있기 때문에 일부러 검사 안 함)
			else if (IsSamePosOnXAxis())
			{
				if (!IsTargetInVerticalAttackLineDistance())
				{
					Stop();
					StartUnattackableTargetUIOnSemiAuto();
				}
				else if (AttackTargetedEnemy() && IsStaying() == false)
				{
					Stop();
				}
			}
			else
			{
                    PursueTarget();      
				StopUnattackableTargetUIOnSemiAuto();
			}
		}
		else
		{
			if (IsStaying() == false)
			{
				ProcessSemiAutoControl();
				if (Owner.Target != null)
				{
					PursueTarget();
				}
				return;
			}

			if (m_commandedAttack == false)
			{
				Stop();
			}
		}
	}

	/// <summary>
	/// Uses the full 3D distance from the owner's center to the target's position, measured against
	/// the vertical attack-line length.
	/// </summary>
	private bool IsTargetInVerticalAttackLineDistance()
	{
		if (m_msHeroData.VerticalAttakLineLength < Vector3.Distance(Owner.Center.position, Owner.Target.CachedTrans.position))
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Never interrupts stick movement. A commanded attack that has finished forces Stand and
	/// clears m_isMoving; while an attack is running, or when no attack was commanded, a moving
	/// hero is stopped.
	/// </summary>
	private void StopWhenAttackTarget()
	{
		if (m_isStickMove)
		{
			return;
		}
		if (m_commandedAttack == true && !ShouldAttackingContinue())
		{
			Locomotion.Stop();
			Stand();
			m_isMoving = false;
		}
		else if (ShouldAttackingContinue())
		{
			if (IsStaying() == false)
			{
				Stop();
			}
		}
		else if (m_commandedAttack == false && !ShouldAttackingContinue())
		{
			if (IsStaying() == false)
			{
				Stop();
			}
		}
		else if(MSUtil.IsWeaponReloading(Owner, true))
		{
			Stop();
		}
	}

	private bool IsStaying()
	{
		return (!m_isToMove && !m_isMoving);
	}

	/// <summary>
	/// On Ground-tagged floor or a lift, the hero simply walks to the target. Elsewhere it issues
	/// one MoveTo only when grounded and not already pursuing in motion, then pauses look-at and
	/// suppresses arrival checks until ProcessManualControl sees Ground.
	/// </summary>
	private void PursueTarget()
	{
		if (IsGround() || IsOnLift())
		{
			MoveTo(Owner.Target);
		}
		else
		{
			if (!Locomotion.IsGrounded)
			{
				return;
			}
			if (m_isPursuingTargetOnFloor && Locomotion.IsMoving())
			{
				return;
			}
			MoveTo(Owner.Target);
			PauseLookAtTarget();
			m_isPursuingTargetOnFloor = true;
			m_stopCheckReachTarget = true;
		}
	}

	/// <summary>
	/// Scans only if the list is still empty this frame; the result is whether any enemy was found.
	/// </summary>
	private bool CollectAllEnemiesInAttackLines()
	{
        if (m_enemyList.Count <= 0)
            CheckAttackLine.GetAllEnemiesInAttackLines(Owner, m_msHeroData.HorizontalAttakLineLength, m_msHeroData.VerticalAttakLineLength, m_enemyList);

        return (0 < m_enemyList.Count);
	}

	/// <summary>
	/// Fires if the target is in the attack lines; otherwise it pursues and reports false.
	/// </summary>
	private bool AttackTargetedEnemy()
    {
        if (Owner.Target == null)
		{
			return false;
		}

		if (Owner.Target.IsDead)
		{
			return false;
		}

		if (OnTargetInAttackLines())
		{
			Attack(Owner.Target);
			return true;
		}
		else
		{
			// 자동 공격 모드에서 가까이 있는 적에게도 공격 명령을 내리되, 시야 내에 있지 않다면 추격하도록 함
			PursueTarget();
			return false;
		}
	}

	/// <summary>
	/// Besides the check, this aims the weapon at the target and stops any movement.
	/// </summary>
	private bool OnTargetInAttackLines()
	{
		if (false == CheckAttackLine.CheckTargetEnemyInAttackLines(Owner, m_msHeroData.HorizontalAttakLineLength, m_msHeroData.VerticalAttakLineLength))
		{
            return false;
		}

		if (Owner.Target != null)
		{
			SetWeaponTarget(Owner.Target.Center);
		}

		if (m_isMoving)
		{
			Stop();
		}

		return true;
	}

	/// <summary>
	/// An unattackable nearest enemy gives false. One in the facing direction is fired at
	/// immediately and recorded as the attack-line target. While moving it gives false; when idle,
	/// the enemy is adopted as an attack-line target and attacked or pursued, and true is returned
	/// either way. An empty list calls Stop while idle, which re-applies the pose.
	/// </summary>
	private bool AttackNearestEnemy()
	{
		MSGameObject targetObj = CharacterManager.Instance.FindNearestMSGameObjectByCost(Owner, m_enemyList);
		if (targetObj != null)
		{
			if (!MSUtil.IsAttackableTarget(targetObj))
			{
				return false;
			}
			if (IsLookAtPoint(targetObj.CachedTrans.position))
			{
				Attack(targetObj);
				SetWeaponTarget(targetObj.Center);
				m_attackLineTarget = targetObj;
				return true;
			}
			else if (!IsStaying())
			{
				return false;
			}
			SetTarget(targetObj);
			m_isTargetedByInput = false;
			m_isTargetedByAttackLine = true;
			AttackTargetedEnemy();
			return true;
		}
		else
		{
			if (IsStaying())
			{
				Stop();
			}
			return false;
		}
	}

	/// <summary>
	/// Picks the closest attackable enemy in the facing direction by squared center distance, which
	/// keeps the same order without a square root. Each IsLookAtPoint call can also turn the
	/// camera.
	/// </summary>
	private bool AttackAttackableEnemy()
	{
		float minCenter = Mathf.Infinity;
		MSGameObject target = null;
		foreach (MSGameObject enemy in m_enemyList)
		{
			if (IsLookAtPoint(enemy.CachedTrans.position) == false)
			{
				continue;
			}
			if (!MSUtil.IsAttackableTarget(enemy))
			{
				continue;
			}
			float center = (enemy.Center.position - Owner.Center.position).sqrMagnitude;
			if (center < minCenter)
			{
				target = enemy;
				minCenter = center;
			}
		}

		if (target == null)
		{
			return false;
		}
		Attack(target);
		SetWeaponTarget(target.Center);
		m_attackLineTarget = target;
		return true;
	}

	/// <summary>
	/// Passes the enemy's transform to the target provider so the weapon aims at it.
	/// </summary>
	protected void SetWeaponTarget(Transform _enemy)
	{
		m_targetProvider.SendUpdate(new SearchTargetParam { TargetTrans = _enemy });
	}

	/// <summary>
	/// A dead target goes through the full death handling, while one whose root object was
	/// deactivated is just cleared; the attack-line target is handled the same way.
	/// </summary>
	private void ProcessTargetDie()
	{
		if (Owner.Target != null)
		{
			if (Owner.Target.IsDead)
			{
				OnTargetDied();
			}
            else if (!Owner.Target.RootGameObject.activeSelf)
            {
                SetTarget(null);
            }
		}
		if (m_attackLineTarget == null)
		{
			return;
		}
		if (m_attackLineTarget.IsDead)
		{
			OnAttackLineTargetDied();
		} 
        else if (!m_attackLineTarget.RootGameObject.activeSelf)
        {
            m_attackLineTarget = null;
        }
	}

	private void OnTargetDied()
	{
		// 1. 자동공격 제자리
		Owner.Target = null;
		if (m_isMoving)
		{
			Stop();
		}
		else if (!m_isJumping)
		{
			Owner.DoAction(StateType.Stand);
		}
		m_isTargetedByInput = false;
		ResumeLookAtTarget();
		StopUnattackableTargetUIOnSemiAuto();
	}

	/// <summary>
	/// Drops the attack-line target, stops or stands, and ends any floor pursuit.
	/// </summary>
	private void OnAttackLineTargetDied()
	{
		m_attackLineTarget = null;
		if (m_isMoving)
		{
			Stop();
		}
		else
		{
			Stand();
		}
		StopPursueTargetOnFloor();
	}

	/// <summary>
	/// Up takes precedence: when Up is set, only higher targets count and left or right is not
	/// checked. A horizontal match also turns the camera to that side, even when this is only
	/// called as a check.
	/// </summary>
	protected bool IsLookAtPoint(Vector3 _targetPos)
	{
		if ((Owner.CurDirection & MSDirection.Up) != 0)
		{
			if (Owner.transform.position.y < _targetPos.y)
			{
				return true;
			}
		}
		else if ((Owner.CurDirection & MSDirection.Left) != 0)
		{
			if (_targetPos.x < Owner.transform.position.x)
			{
				if (CameraController._instance)
				{
					CameraController._instance.SetCameraDir(-1);
				}
				return true;
			}
		}
		else if ((Owner.CurDirection & MSDirection.Right) != 0)
		{
			if (Owner.transform.position.x < _targetPos.x)
			{
				if (CameraController._instance)
				{
					CameraController._instance.SetCameraDir(1);
				}
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Expired skill swaps are restored first. With no grenades left, the press is released
	/// instead. A configured skill takes precedence over a grenade weapon, and each path starts a
	/// cooldown when its cool time or fire rate is positive.
	/// </summary>
	private void GrenadeAttack()
    {
        UpdateChangeSkill();
        if (m_stopGrenadeAttack)
        {
            return;
        }

		if (m_grenadeCurNum <= 0)
		{
			m_isPressSkillButton = false;

			if (!m_isAttackStart)
			{
				Broadcast_AttackEnd();
			}
			return;
		}

		m_grenadeCurNum--;
		// The refill period starts only if none is running, so one already under way keeps its
		// progress.
		if (m_grenadeRestoreTime == 0)
		{
			m_grenadeRestoreTime = Time.realtimeSinceStartup;
		}

		if (m_grenadeSkill != null)
		{
			if (Owner.GetCurState.HasValue(StateType.SitMove) && !m_isJumping)
			{
				Stop();
				Owner.DoAction(StateType.Sit);
			}

			HeroSkillState heroSkillState = Owner.GetComponent<HeroSkillState>();
			if (heroSkillState == null)
				return;
			// The skill state is told to use slot 0 with the current skill's id, which must be
			// registered in it.
			int skillIndex = 0;
			int skillId = m_grenadeSkill.Property.SkillIndex;
			MSSkill skill = heroSkillState.GetSkill(skillId);
			if (skill == null)
				return;
			heroSkillState.skillIndex = skillIndex;
			heroSkillState.skillID = skillId;

			Owner.DoAction(StateType.Skill);

			if (0 < m_grenadeSkill.CoolTime)
			{
				StartCoroutine(StopGrenadeAttackForTime(m_grenadeSkill.CoolTime));
			}
		}
		else if (m_grenadeWeapon != null)
		{
            if (Owner.GetCurState.HasValue(StateType.SitMove) && !m_isJumping)
            {
                Owner.DoAction(StateType.Sit);
            }

            Owner.DoAction(StateType.GrenadeAttack);

			if (0 < m_grenadeWeapon.FireRate)
            {
                StartCoroutine(StopGrenadeAttackForTime(m_grenadeWeapon.FireRate));
            }
        }
    }

    protected void AttackTarget()
	{
		Attack(Owner.Target);
	}

	/// <summary>
	/// Melee is chosen in knife range unless the hero is sit-moving, jump-sitting or aiming up, and
	/// only the melee cooldown blocks it. A ranged shot is blocked by any of the three cooldowns.
	/// While reloading, only an idle hero's pose is adjusted. m_commandedAttack is set only after
	/// an attack action is issued.
	/// </summary>
	protected void Attack(MSGameObject _target)
	{
		StopUnattackableTargetUIOnSemiAuto();

		if (IsInMeleeAttackRange(_target) && !Owner.GetCurState.HasValue(StateType.SitMove) && !Owner.GetCurState.HasValue(StateType.JumpSit) && !Owner.CurDirection.HasValue(MSDirection.Up))
		{
			if (m_stopMeleeAttack)
			{
				return;
			}
			HideNoBulletWeaponEffect();
			Owner.DoAction(StateType.MeleeAttack);
			if (m_meleeWeapon != null && 0 < m_meleeWeapon.FireRate)
			{
				StartCoroutine(StopMeleeAttackForTime(m_meleeWeapon.FireRate));
			}
		}
		else
		{
			if (m_stopMeleeAttack || m_stopShotAttack || m_stopGrenadeAttack)
			{
				return;
			}
			if (MSUtil.IsWeaponReloading(Owner, true))
			{
				if (!IsStaying())
				{
					return;
				}
				if (IsSemiAutoControl && !m_isStickMove)
				{
					Stop();
				}
				else if (m_isSitting)
				{
					Sit();
				}
				else
				{
					Stand();
				}
				return;
			}
			Owner.DoAction(StateType.Attack);
      
            if (m_rangedWeapon != null && 0 < m_rangedWeapon.FireRate)
			{
				StartCoroutine(StopShotAttackForTime(m_rangedWeapon.FireRate));
			}
		}
		m_commandedAttack = true;
	}

	/// <summary>
	/// Null targets and targets marked IgnoreMelee never count; otherwise it compares the
	/// center-to-center distance with KnifeAttackRadius.
	/// </summary>
	private bool IsInMeleeAttackRange(MSGameObject _target)
	{
		if (_target != null)
		{
			if (_target.GameObjectData != null && _target.GameObjectData.IgnoreMelee)
			{
				return false;
			}

			return Vector3.Distance(Owner.Center.position, _target.Center.position) <= m_msHeroData.Info.KnifeAttackRadius;
		}
		return false;
	}

	/// <summary>
	/// True when the target's center x lies within one character radius of the owner's. Example:
	/// radius 0.5 at x 10 accepts 9.5 to 10.5.
	/// </summary>
	private bool IsSamePosOnXAxis()
	{
		if ((Owner.Center.position.x - Locomotion.CharacterRadius) <= Owner.Target.Center.position.x && Owner.Target.Center.position.x <= Owner.Center.position.x + Locomotion.CharacterRadius)
		{
			return true;
		}
		return false;
	}

	private void MoveTo(MSGameObject _target)
	{
		if (_target == null)
		{
			return;
		}

		MoveTo(_target.CachedTrans.position);
	}

	/// <summary>
	/// Ignored while a grounded attack animation is running. Sitting halves the speed. Direction
	/// comes from x alone, and equal x keeps the current direction. In the air the move state is
	/// not changed, but m_isMoving is still set.
	/// </summary>
	private void MoveTo(Vector3 _targetPos)
	{
		if (ShouldAttackingContinue() && Locomotion.IsGrounded)
		{
			return;
		}
		m_moveTargetPosition = _targetPos;

		//진행방향에 따라서 앉아서 이속에서 차이가있음
		if (m_isSitting)
		{
			Locomotion.moveSpeed = m_msHeroData.Info.MoveSpeed / 2f;
		}
		else
		{
			Locomotion.moveSpeed = m_msHeroData.Info.MoveSpeed;
		}

		if (_targetPos.x < Owner.CachedTrans.position.x)
		{
			Locomotion.Move(MSDirection.Left, null);
			if (CameraController._instance)
			{
				CameraController._instance.SetCameraDir(-1);
			}
		}
		else if (Owner.CachedTrans.position.x < _targetPos.x)
		{
			Locomotion.Move(MSDirection.Right, null);
			if (CameraController._instance)
			{
				CameraController._instance.SetCameraDir(1);
			}
		}
		else
		{
			Locomotion.Move(Owner.CurDirection, null);
		}

		if (!m_isJumping)
		{
			Move();
		}
		m_isMoving = true;
	}

	/// <summary>
	/// Sitting heroes switch to SitMove unless the grenade cooldown is active; standing heroes
	/// switch to Move only on the ground. The moving flag is set in every case.
	/// </summary>
	private void Move()
	{
		if (m_isSitting)
		{
			if (!Owner.GetCurState.HasValue(StateType.SitMove) && !m_stopGrenadeAttack)
			{
				Owner.DoAction(StateType.SitMove);
			}
		}
		else if (!m_isJumping && !Owner.GetCurState.HasValue(StateType.Move))
		{
			Owner.DoAction(StateType.Move);
		}
		m_isMoving = true;
	}

	/// <summary>
	/// Halts locomotion and then picks a pose. Sitting keeps the sit pose. On the ground with a
	/// button held, the base state becomes Stand and Attack or Skill is replayed so the action
	/// continues. In the air only the moving flag changes.
	/// </summary>
	private void Stop()
	{
        Locomotion.Stop();
		if (m_isSitting)
		{
			Sit();
		}
		else if (!m_isJumping)
		{
			if (!m_isPressShootButton && !m_isPressSkillButton)
			{
				Stand();
			}
			else
			{
				Owner.CurBaseStateType = StateType.Stand;
				if (m_isPressShootButton)
				{

					Owner.DoAction(StateType.Attack);
				}
				else if (m_isPressSkillButton)
				{
					Owner.DoAction(StateType.Skill);
				}
				else
				{
					Stand();
				}
			}
		}
		m_isMoving = false;
	}

	/// <summary>
	/// Sends Callback_OnStand only when leaving a sit, so listeners are told once per transition.
	/// </summary>
	protected void Stand()
	{
		if (!Owner.GetCurState.HasValue(StateType.Stand))
		{
			if (!m_isJumping)
			{
				Owner.DoAction(StateType.Stand);
			}
		}
		if (m_isSitting)
		{
			Owner.BroadcastMessage("Callback_OnStand");
		}
		m_isSitting = false;
	}

	private void ForceStand()
	{
		Owner.DoForceAction(StateType.Stand);
	}

	/// <summary>
	/// Blocked by the glue debuff and during a jump. Sitting turns the jump into JumpSit and ends
	/// the sit. Any previous landing watcher is stopped so that only one coroutine clears the jump
	/// flags.
	/// </summary>
	private void Jump()
	{
        if (m_isDebuffGlue)
            return;

		if (m_isJumping)
		{
			return;
		}

		Locomotion.Jump(m_msHeroData.Info.JumpSize);

		if (m_isSitting)
		{
			Owner.DoAction(StateType.JumpSit);
		}
		else
		{
			Owner.DoAction(StateType.Jump);
		}

		if (m_isSitting)
		{
			Owner.BroadcastMessage("Callback_OnStand");
		}

		m_isJumping = true;
		m_isSitting = false;
		if (m_processLandingCoroutine != null)
		{
			StopCoroutine(m_processLandingCoroutine);
		}
		m_processLandingCoroutine = ProcessLanding();
		StartCoroutine(m_processLandingCoroutine);
	}

	/// <summary>
	/// An already seated hero that is shooting, mid-attack or on grenade cooldown is left alone so
	/// the attack pose is not overridden. The pose is Sit or SitMove by the moving flag, and
	/// Callback_OnSit is sent only on the transition.
	/// </summary>
	private void Sit()
	{
		if (m_isSitting)
		{
			if (m_isPressShootButton || m_isAttackStart || m_stopGrenadeAttack)
			{
				return;
			}
		}

		if (!m_isMoving && !Owner.GetCurState.HasValue(StateType.Sit))
		{
			Owner.DoAction(StateType.Sit);
		}
		if (m_isMoving && !Owner.GetCurState.HasValue(StateType.SitMove))
		{
			Owner.DoAction(StateType.SitMove);
		}
		if (!m_isSitting)
		{
			Owner.BroadcastMessage("Callback_OnSit");
		}
		m_isSitting = true;
	}

	private bool ShouldAttackingContinue()
	{
		if (m_isAttackStart)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The visible flag is tracked in both modes, but the blink itself starts or stops only in
	/// semi-auto.
	/// </summary>
	private void StartUnattackableTargetUIOnSemiAuto()
	{
		if (!m_isUnattackableUIVisible)
		{
			if (IsSemiAutoControl)
			{
				m_uiUnattackableTarget.StartBlink();
			}
			m_isUnattackableUIVisible = true;
		}
	}

	protected void StopUnattackableTargetUIOnSemiAuto()
	{
		if (m_isUnattackableUIVisible)
		{
			if (IsSemiAutoControl)
			{
				m_uiUnattackableTarget.StopBlink();
			}
			m_isUnattackableUIVisible = false;
		}
	}

	/// <summary>
	/// Hides the weapon effect when the aim leaves Up or flips horizontally. m_oldDirection is
	/// updated only at those transitions, or when it held none of Up, Left or Right.
	/// </summary>
	private void ProcessOnChangeDirection()
	{
		if (m_oldDirection.HasValue(MSDirection.Up))
		{
			if (!Owner.CurDirection.HasValue(MSDirection.Up))
			{
				HideNoBulletWeaponEffect();
				m_oldDirection = Owner.CurDirection;
			}
		}
		else if (m_oldDirection.HasValue(MSDirection.Right))
		{
			if (Owner.CurDirection.HasValue(MSDirection.Up) || Owner.CurDirection.HasValue(MSDirection.Left))
			{
				HideNoBulletWeaponEffect();
				m_oldDirection = Owner.CurDirection;
			}
		}
		else if (m_oldDirection.HasValue(MSDirection.Left))
		{
			if (Owner.CurDirection.HasValue(MSDirection.Up) || Owner.CurDirection.HasValue(MSDirection.Right))
			{
				HideNoBulletWeaponEffect();
				m_oldDirection = Owner.CurDirection;
			}
		}
		else
		{
			m_oldDirection = Owner.CurDirection;
		}
	}

	/// <summary>
	/// Only weapons whose WeaponType is 6 or 7 have their default effect hidden, for the current
	/// direction.
	/// </summary>
	private void HideNoBulletWeaponEffect()
	{
		if (Owner.Weapons == null)
		{

			return;
		}

		for (int weaponIndex = 0; weaponIndex < Owner.Weapons.Length; weaponIndex++)
		{
			if (Owner.Weapons[weaponIndex].Property.WeaponType == 6
				|| Owner.Weapons[weaponIndex].Property.WeaponType == 7)
			{
				Owner.Weapons[weaponIndex].HideDefaultEffect(Owner.CurDirection);
			}
		}
	}
}
