/*
 * Turns UI input (stick moves, sit, up, jump, main fire and grenade presses) into movement, state
 * bits and skeleton animation for the unit in Unit. Input handlers check the enabled flag or
 * CanMove, edit Unit.CurDirection as a bit set, drive StickMove, Move, Stop, Sit and Jump, and
 * change Unit.StateID through DoAction, DoForceAction and UndoAction, which also record the last
 * state. Each frame Update runs the process steps and then UpdateAni, which builds an animation
 * name from StateID and direction and plays it on the upper skeleton; LateUpdate then compares
 * facing changes to hide some weapon effects. Firing subscribes OnEvent and OnComplete to the
 * upper skeleton, so spine events trigger the skill and completion ends it. Jump and boarding
 * start coroutines that wait for the unit to leave and regain the ground, and UpdateFrame, driven
 * by the update manager joined in Awake, refills grenades over time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Linq;
using Spine;

public class HeroController : MonoBehaviour, IUIInputController, IUpdateFrame
{
	const float kDuration = 0.5f;

    /// <summary>
    /// Starts at 5, but OnMoveLeft and OnMoveRight overwrite it before use: with the analog setting
    /// on they add 0.25 and clamp to 0..1 (5 + 0.25 = 5.25 clamps to 1), otherwise they set it to
    /// 1, so StickMove gets at most 1.
    /// </summary>
    public float moveAccel = 5.0f;

    #region define data

        private MSUnitObject unit;
        public MSUnitObject Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        private bool m_isSemiAutoControl = false;
        /// <summary>
        /// The setter also writes the opposite value into the static
        /// CheckAttackLine.s_checkWith2UpRayCast, so turning semi-auto on turns that shared check
        /// off for every user of the flag.
        /// </summary>
        public bool IsSemiAutoControl
        {
            get
            {
                return m_isSemiAutoControl;
            }
            set
            {
                m_isSemiAutoControl = value;
                CheckAttackLine.s_checkWith2UpRayCast = !value;
            }
        }

        private bool m_isAttackStart = false;
        /// <summary>
        /// Set by OnPress_MainWeaponFire and cleared on release; while true, StickMove freezes a
        /// crouched unit, Stop re-adds the Skill state instead of standing, and OnMoveUp and
        /// OnReturnFromUp re-add Skill.
        /// </summary>
        private bool m_isPressShootButton = false;
        public bool IsPressShootButton
        {
            get
            {
                return m_isPressShootButton;
            }
        }

        /// <summary>
        /// Set by GrenadeAttack even when m_stopGrenadeAttack then stops the throw, and cleared by
        /// OnRelease_SubWeaponFire.
        /// </summary>
        private bool m_isPressGrenadeButton = false;
        public bool IsPressGrenadeButton
        {
            get
            {
                return m_isPressGrenadeButton;
            }
        }

        public MonoBehaviour LockTrigger
        {
            get; set;
        }

        /// <summary>
        /// While m_stopGrenadeAttack is true, sit-move, jump-sit and move-up transitions are
        /// skipped, Stop keeps the Skill state, and StickMove zeroes speed while crouched; OnFire
        /// returns early only when both the melee and shot flags are true.
        /// </summary>
        private bool m_stopGrenadeAttack = false;
        private bool m_stopMeleeAttack = false;
        private bool m_stopShotAttack = false;

        /// <summary>
        /// Last facing accepted by ProcessOnChangeDirection; it only moves forward when an effect
        /// hide happens or when it holds none of Up, Left or Right.
        /// </summary>
        private MSDirection m_oldDirection;
        /// <summary>
        /// Horizontal stick direction from OnMoveLeft or OnMoveRight, separate from
        /// Unit.CurDirection; the move handlers read it to decide whether a new press reverses the
        /// facing.
        /// </summary>
        private MSDirection dirNow;
        public MSDirection DirNow
        {
            set
            {
                dirNow = value;
            }
            get
            {
                return dirNow;
            }
        }
        private bool m_isStickMove = false;
        public bool IsStickMove
        {
            get
            {
                return m_isStickMove;
            }
        }

        /// <summary>
        /// m_isMoving is set by Move and cleared by Stop; Sit and ProcessMoveUp read it to choose
        /// moving or standing postures, and IsStaying needs it and m_isToMove both false.
        /// </summary>
        private bool m_isMoving = false;
        private bool m_isToMove = false;
        /// <summary>
        /// Shared with ProcessLanding and ProcessBoarding: each coroutine sets its flag once the
        /// unit has left the ground and clears it when the unit has landed.
        /// </summary>
        private bool m_startLandingCheck = false;
        private bool m_startBoardingCheck = false;
        private Vector3 m_moveTargetPosition = Vector3.zero;
        /// <summary>
        /// Single-layer mask for DetectRayGround, built in Awake and used by IsGround.
        /// </summary>
        private LayerMask m_rayGroundMask = 0;
        private bool m_isSitting = false;
        public bool IsSitting
        {
            get
            {
                return m_isSitting;
            }
        }

        public bool IsMoving
        {
            get
            {
                return m_isMoving;
            }
        }

        public OnBoadingEnd OnHeroBoadingEnd;

        /// <summary>
        /// Kept so Jump and Boarding can stop a previous coroutine before starting a new one,
        /// leaving at most one landing and one boarding wait running.
        /// </summary>
        private IEnumerator m_processLandingCoroutine;
        private IEnumerator m_processBoardingCoroutine;

        /// <summary>
        /// Cached copies filled lazily by the properties below; once cached they are not refreshed
        /// if the unit's models change later.
        /// </summary>
        protected SkeletonAnimation skeletonAnim;
        protected SkeletonAnimation skeletonAnimUpper;
        protected Bone weaponBone;

        /// <summary>
        /// Reused for every animation name; each Create method resets Length to 0 before appending.
        /// </summary>
        protected StringBuilder aniNameBuilder = new StringBuilder(40);

        /// <summary>
        /// Copies Unit.MainModel on the first read where it is non-null, and returns null until
        /// then.
        /// </summary>
        protected SkeletonAnimation SkeletonAnim
        {
            get{
                if (skeletonAnim == null && Unit.MainModel != null)
                {
                    skeletonAnim = Unit.MainModel;
                }
                return skeletonAnim;
            }
        }

        protected SkeletonAnimation SkeletonAnimUpper
        {
            get{
                if (skeletonAnimUpper == null && Unit.UpperModel != null)
                {
                    skeletonAnimUpper = Unit.UpperModel;
                }
                return skeletonAnimUpper;
            }
        }

        /// <summary>
        /// Characters look up Weapon_Rotate on the upper model and other unit types on the main
        /// model; a failed lookup leaves the field null, so the search repeats on the next read.
        /// </summary>
        protected Bone WeaponBone
        {
            get
            {
                if (Unit.UnitType == UnitType.Character)
                {
                    if (weaponBone == null && SkeletonAnimUpper != null)
                    {
                        weaponBone = SkeletonAnimUpper.skeleton.FindBone("Weapon_Rotate");
                    }
                }
                else
                {
                    if (weaponBone == null && SkeletonAnim != null)
                    {
                        weaponBone = SkeletonAnim.skeleton.FindBone("Weapon_Rotate");
                    }
                }
                return weaponBone;
            }
        }

        /// <summary>
        /// The skill chosen by CastAndPlay; TriggerSkill and SetAnimTimeScaleByWeaponFireRate act
        /// on it and do nothing while it is null.
        /// </summary>
        private Skill skill;
        /// <summary>
        /// Result of the last cast or play. UpdateAni returns at once while it is false, so after a
        /// failure animation updates stop until CastAndPlay, TriggerSkill or OnSkillEnd sets it
        /// again.
        /// </summary>
        private bool isCastOK = false;
        /// <summary>
        /// Reused Euler vector; only z is written, giving a rotation about the screen axis for
        /// Unit.SkillDirection.
        /// </summary>
        private Vector3 angleV = Vector3.zero;
        /// <summary>
        /// Suffixes MixAni appends to each animation-name prefix, e.g. Shot_Front_ plus MachineGun
        /// gives Shot_Front_MachineGun.
        /// </summary>
        private readonly string[] guns = new[] {"MachineGun"};
        private float t0, t1, t2;
        
    #endregion
        
    #region define function oration

        /// <summary>
        /// NameToLayer gives the layer index and the shift turns it into a one-bit mask for
        /// Physics.Raycast.
        /// </summary>
        private void Awake()
        {
            m_rayGroundMask = 1 << LayerMask.NameToLayer("DetectRayGround");

            // Joining the update manager is what makes UpdateFrame, and so the grenade refill, run
            // each tick.
            GUnitySingleton<GUpdateManager>.instance.AddListenner(this);
        }

		/// <summary>
		/// Leaves the update manager joined in Awake, so UpdateFrame stops being called.
		/// </summary>
		public void Destory()
		{
			GUnitySingleton<GUpdateManager>.instance.RemoveListenner(this);
		}

        /// <summary>
        /// Unit can still be unassigned when the component is enabled; the guard skips the
        /// animation-mix setup in that case.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (Unit == null)
            {
                return;
            }
            if (Unit.UnitType == UnitType.Character)
            {
                InitAnimationMix();
            }
        }

        protected virtual void OnDisable()
        {
        }

        /// <summary>
        /// Disabling the behaviour makes BlockInputOnDiabled return true, so guarded input handlers
        /// are ignored, and Unity stops calling Update and LateUpdate for it.
        /// </summary>
        public virtual void PauseController()
        {
            enabled = false;
            Stop();
            // An airborne unit keeps its jump state; forcing Stand here would replace the jump
            // pose.
            if (Unit.StateID != StateID.Jump && Unit.StateID != StateID.JumpSit)
            {
                SmartStand();
            }
        }

        public virtual void ResumeController()
        {
            enabled = true;
        }

        private void OnClick_SemiAutoButton()
        {
        }

    #endregion

    #region basic data process

        public void OnSemiAuto() {
            OnClick_SemiAutoButton();
        }

        public void OnMoveLeft(JoyStickParam param)
	    {
			if (!CanMove())
			{
				return;
			}

			// Marks the facing as changed so UpdateAni replays a running skill animation for the
			// new direction.
			Unit.IsDirChanged = true;

			//如果旋转过渡的过程就 return.
			if (DirNow.HasValue(MSDirection.Right) || DirNow.HasValue(MSDirection.RightUp)) 
			{
                // A reversal from a right-facing stick is refused when the unit cannot turn or its
                // casting skill forbids turning; continuing in the same direction is not affected.
                if (!Unit.IsCanTurn || (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsTurn))
                {
                    return;
                }
			}

            // With the analog setting on, each move event adds 0.25 and clamps to 1; with it off,
            // movement always runs at full acceleration.
            if (SettingsDataHandler.Instance.GetEnableAnalogStick())
            {
                moveAccel += 0.25f;
                moveAccel = Mathf.Clamp01(moveAccel);
            }
            else
            {
                moveAccel = 1f;
            }

            // DirNow is updated before StickMove so later checks see the new stick direction.
            DirNow = MSDirection.Left;

            StickMove(MSDirection.Left, moveAccel);

			// Manual movement drops the current target.
			Unit.Target = null;
			PauseLookAtTarget();
			UpdateDirection(DirNow);
			// Passes the up and down key states so a slug's aim can tilt diagonally; CheckLeft
			// does nothing for non-slug units.
			CheckLeft(param.AngleZ, param.IsKeyWUp, param.IsKeySUp, param.IsEightAixes, param.GetJoyStickDirection());
	    }

        public void OnReleaseMoveLeft()
        {
        }

        /// <summary>
        /// 设置Slug的瞄准圆点效果
        /// </summary>
        public void CheckDown(float anZ, bool keyA = true, bool keyD = true, bool isEightAixes = true, MSDirection dir = MSDirection.Right)
        {
            // Only slug units with an unlocked weapon get aim changes;
            // CheckGObjectLookAtTargetDetail returns false for everything else.
            if (!CheckGObjectLookAtTargetDetail())
            {
                return;
            }

            // The key flag wins over the stick direction, and the defaults are true, so
            // CheckDown(anZ) alone always aims left-down.
            if (keyA || dir == MSDirection.LeftDown)
            {
                m_mainWLookTarget.LeftDownDirection(anZ, isEightAixes);
            }
            else if (keyD || dir == MSDirection.RightDown)
            {
                m_mainWLookTarget.RightDownDirection(anZ, isEightAixes);
            }
            else
            {
                m_mainWLookTarget.DownDirection(anZ, isEightAixes);
            }
        }

        /// <summary>
        /// 设置Slug的瞄准圆点效果
        /// </summary>
        public void CheckUp(float anZ, bool keyA = true, bool keyD = true, bool isEightAixes = true, MSDirection dir = MSDirection.Right)
        {
            if (!CheckGObjectLookAtTargetDetail())
            {
                return;
            }

            // Same priority as CheckDown: the A key or a LeftUp stick aims left-up, then the D key
            // or RightUp, otherwise straight up.
            if (keyA || dir == MSDirection.LeftUp)
            {
                m_mainWLookTarget.LeftUpDirection(anZ, isEightAixes);
            }
            else if (keyD || dir == MSDirection.RightUp)
            {
                m_mainWLookTarget.RightUpDirection(anZ, isEightAixes);
            }
            else
            {
                m_mainWLookTarget.UpDirection(anZ, isEightAixes);
            }
        }

		/// <summary>
		/// Movement is vetoed when input is disabled, the unit is dead, boarding, pushed, not
		/// allowed to move, or casting a skill that forbids moving.
		/// </summary>
		private bool CanMove()
		{
            if (BlockInputOnDiabled())
            {
                return false;
            }

            if (Unit.IsDead)
            {
                return false;
            }

            if (Unit.Motion.IsBoarding)
            {
                return false;
            }

            if (Unit.IsPushed)
            {
                return false;
            }

            if (!Unit.IsCanMove)
            {
                return false;
            }

            if (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsMove)
            {
                return false;
            }

			return true;
		}

        /// <summary>
        /// 设置Slug的瞄准圆点效果
        /// </summary>
        public void CheckLeft(float anZ, bool keyW = true, bool keyS = true, bool isEightAixes = true, MSDirection dir = MSDirection.Right)
        {
            // Up key or LeftUp stick aims left-up, then down key or LeftDown, otherwise straight
            // left; with the defaults the result is always left-up.
            if (!CheckGObjectLookAtTargetDetail())
            {
                return;
            }

            if (keyW || dir == MSDirection.LeftUp)
            {
                m_mainWLookTarget.LeftUpDirection(anZ, isEightAixes);
            }
            else if (keyS || dir == MSDirection.LeftDown)
            {
                m_mainWLookTarget.LeftDownDirection(anZ, isEightAixes);
            }
            else
            {
                m_mainWLookTarget.LeftDirection(anZ, isEightAixes);
            }
        }

        /// <summary>
        /// 设置Slug的瞄准圆点效果
        /// </summary>
        public void CheckRight(float anZ, bool keyW = true, bool keyS = true, bool isEightAixes = true, MSDirection dir = MSDirection.Right)
        {
            // Mirror of CheckLeft for the right side, with the same key-over-stick priority.
            if (!CheckGObjectLookAtTargetDetail())
            {
                return;
            }

            if (keyW || dir == MSDirection.RightUp)
            {
                m_mainWLookTarget.RightUpDirection(anZ, isEightAixes);
            }
            else if (keyS || dir == MSDirection.RightDown)
            {
                m_mainWLookTarget.RightDownDirection(anZ, isEightAixes);
            }
            else
            {
                m_mainWLookTarget.RightDirection(anZ, isEightAixes);
            }
        }

        GObjectLookAtTargetDetail m_mainWLookTarget;

        /// <summary>
        /// Returns true only for a SlugObject whose weapon is not locked, and prepares its aim
        /// component as a side effect.
        /// </summary>
        public bool CheckGObjectLookAtTargetDetail()
        {
            if (Unit is SlugObject)
            {
                SlugObject unit = Unit as SlugObject;

                // The aim component is looked up once on the slug's weapon object and added there
                // if it is absent, then cached in m_mainWLookTarget.
                if (m_mainWLookTarget == null)
                {
                    m_mainWLookTarget = unit.SlugWeaponSkObj.GetComponent<GObjectLookAtTargetDetail>();
                }

                if (m_mainWLookTarget == null)
                {
                    m_mainWLookTarget = unit.SlugWeaponSkObj.AddComponent<GObjectLookAtTargetDetail>();
                }

                // Manual direction and the owning unit are written on every call, even when the
                // weapon is locked and false is returned.
                m_mainWLookTarget.manualDirection = true;
                m_mainWLookTarget.Unit = Unit;

                if (unit.LockWeapon)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        public void OnMoveRight(JoyStickParam param)
	    {
			if (!CanMove())
			{
				return;
			}

			Unit.IsDirChanged = true;

			//如果旋转过渡的过程就 return.
			if (DirNow.HasValue(MSDirection.Left) || DirNow.HasValue(MSDirection.LeftUp)) 
			{
                if (!Unit.IsCanTurn || (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsTurn))
                {
                    return;
                }
			}

            if (SettingsDataHandler.Instance.GetEnableAnalogStick())
            {
                moveAccel += 0.25f;
                moveAccel = Mathf.Clamp01(moveAccel);
            }
            else
            {
                moveAccel = 1f;
            }

            DirNow = MSDirection.Right;

            StickMove(MSDirection.Right, moveAccel);

			Unit.Target = null;

			PauseLookAtTarget();
			UpdateDirection(DirNow);
			CheckRight(param.AngleZ, param.IsKeyWUp, param.IsKeySUp, param.IsEightAixes, param.GetJoyStickDirection());
	    }

        public void OnReleaseMoveRight()
        {
        }

        /// <summary>
        /// Unlike the move handlers this does not go through CanMove, so a dead or pushed unit can
        /// still receive the stop.
        /// </summary>
        public void OnMoveStop()
        {
            if (BlockInputOnDiabled())
            {
                return;
            }

            Unit.IsDirChanged = true;

            // On the ground a moving unit is stopped; in the air only semi-auto control stops it,
            // so manual jumps keep their horizontal motion.
            if (!Unit.Motion.IsJumping && !IsStaying())
            {
                Stop();
            }
            else if (Unit.Motion.IsJumping && IsSemiAutoControl)
            {
                Stop();
            }
            
            ResumeLookAtTarget();

			// Cleared so Process and later StickMove calls see that the stick is released.
			m_isStickMove = false;

            UpdateDirection(Unit.CurDirection);
        }

        /// <summary>
        /// Input is dropped when disabled, when the unit may not attack, or when the casting skill
        /// forbids attacking.
        /// </summary>
        public void OnPress_MainWeaponFire()
	    {
            if (BlockInputOnDiabled())
            {
                return;
            }

			if (!Unit.IsCanAttack || (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsAttack))
			{
				return;
			}

            Unit.IsDirChanged = true;

            // The flag is set before OnFire so Stop and StickMove, reached from it, already treat
            // the unit as shooting.
            m_isPressShootButton = true;
            OnFire(Unit.ReadySkill);
	    }

        public void OnRelease_MainWeaponFire()
        {
            m_isPressShootButton = false;
            Unit.IsDirChanged = true;
        }

        public void OnPress_SubWeaponFire()
	    {
            // GrenadeAttack does its own enabled and attack checks; the direction dirty flag is
            // set whether or not a grenade is thrown.
            GrenadeAttack();
            Unit.IsDirChanged = true;
	    }

        public void OnPress_SkillFire(int index)
        {

        }

        public void OnRelease_SubWeaponFire()
        {
            m_isPressGrenadeButton = false;
            Unit.IsDirChanged = true;
        }

        /// <summary>
        /// Fires the unit's ready skill after checks, either through the skeleton-event path in
        /// OnSkill or by only adding the Skill state.
        /// </summary>
        public void OnFire(Skill skill)
        {
            if (BlockInputOnDiabled())
            {
                return;
            }

            if (Unit.IsDead)
            {
                return;
            }

            // A unit crouch-walking on the ground is stopped first; Stop calls Sit again, so it
            // keeps crouching but stands still to shoot.
            if (MSUtil.CheckBaseState(Unit.StateID, StateID.SitMove, Unit)
                && !Unit.Motion.IsJumping)
            {
                Stop();
            }

			// Any reload result other than Err.Ok cancels the shot.
			if (skill.CheckReloading() != Err.Ok)
			{
				return;
			}

            if (m_stopMeleeAttack && m_stopShotAttack)
            {
                return;
            }

            // Characters outside PVP cast through OnSkill so the shot follows animation events;
            // other units and PVP only add the Skill state bit.
            if (Unit.UnitType == UnitType.Character && InstanceManager.GetInstance.GameState != GameStateType.GamePVP)
            {
                OnSkill();
            }
            else
            {
                DoAction(StateID.Skill);
            }


        }

		#region Control

			/// <summary>
			/// Sets the facing to Down, then crouches or jump-crouches the unit, and updates slug
			/// aim.
			/// </summary>
			public void OnSitDown(JoyStickParam param) 
			{
				if (BlockInputOnDiabled())
				{
					return;
				}

                if (Unit.IsDead)
                {
                    return;
                }

				Unit.IsDirChanged = true;

				// The XOR runs only when Up is present, so it always clears the bit instead of
				// setting it.
				if (Unit.CurDirection.HasValue(MSDirection.Up))
				{
					Unit.CurDirection ^= MSDirection.Up;
				}
				if (!Unit.CurDirection.HasValue(MSDirection.Down))
				{
					Unit.CurDirection |= MSDirection.Down;
				}

				// The direction is already changed before this return, so a boarding unit still
				// faces down without changing state.
				if (Unit.Motion.IsBoarding || MSUtil.CheckState(Unit.StateID, StateID.Boarding))
				{
					return;
				}

                // Slugs never crouch; they only get the aim update below.
                if (Unit.UnitType != UnitType.Slug)
                {
                    if (Unit.Motion.IsJumping)
                    {
                        if (!Unit.CurDirection.HasValue(MSDirection.Down))
                        {
                            Unit.CurDirection |= MSDirection.Down;
                        }

                        ProcessJumpSit();
                    }
                    else
                    {
                        Sit();
                    }
                }
				
				// Uses the A and D key-up flags so a slug aims down-left or down-right.
				CheckDown(param.AngleZ, param.IsKeyAUp, param.IsKeyDUp, param.IsEightAixes, param.GetJoyStickDirection());

				UpdateDirection(MSDirection.Down);
			}

			/// <summary>
			/// Sets the Up facing and refreshes the upper-body pose, with separate rules for slugs
			/// and other units.
			/// </summary>
			public void OnMoveUp(JoyStickParam param) 
			{
                if (Unit.UnitType != UnitType.Slug)
                {
                    if (Unit.Motion.IsBoarding || MSUtil.CheckState(Unit.StateID, StateID.Boarding))
                    {
                        return;
                    }

                    Unit.IsDirChanged = true;

                    if (Unit.CurDirection.HasValue(MSDirection.Down))
                    {
                        Unit.CurDirection ^= MSDirection.Down;
                    }
                    // Posture changes only on the press that first adds Up; holding up again does
                    // nothing new.
                    if (!Unit.CurDirection.HasValue(MSDirection.Up))
                    {
                        Unit.CurDirection |= MSDirection.Up;

                        if (!m_isPressShootButton && !m_stopGrenadeAttack)
                        {
                            ProcessMoveUp();
                        }
                        else if (m_isPressShootButton)
                        {
                            DoAction(StateID.Skill);
                        }
                    }

                    UpdateDirection(MSDirection.Up);
                }
                else
                {
                    // A slug that is casting ignores the up input entirely, including the aim
                    // update below.
                    if (Unit.CastingSkill != null)
                    {
                        return;
                    }

                    Unit.IsDirChanged = true;

                    if (Unit.CurDirection.HasValue(MSDirection.Down))
                    {
                        Unit.CurDirection ^= MSDirection.Down;
                    }
                    if (!Unit.CurDirection.HasValue(MSDirection.Up))
                    {
                        Unit.CurDirection |= MSDirection.Up;
                    }

                    UpdateDirection(MSDirection.Up);
                }
				

                CheckUp(param.AngleZ, param.IsKeyAUp, param.IsKeyDUp, 
                        param.IsEightAixes, param.GetJoyStickDirection());
			}

			/// <summary>
			/// Clears Down and the Sit state, then either returns to the jump pose or stands the
			/// unit.
			/// </summary>
			public void OnReturnFromSit()
			{
				if (Unit.CurDirection.HasValue(MSDirection.Down))
				{
					Unit.CurDirection ^= MSDirection.Down;
				}

				Unit.IsDirChanged = true;

				// Removed before the jump check so a unit that crouched in mid-air drops back to
				// plain Jump.
				UndoAction(StateID.Sit);

				if (Unit.Motion.IsJumping)
				{
					DoAction(StateID.Jump);
				}
				else
				{
					// The stand callback fires only on a real sit-to-stand change, and m_isSitting
					// is cleared before Stop so Stop stands the unit instead of sitting it again.
					if (m_isSitting)
					{
						Unit.BroadcastMessage("Callback_OnStand");
					}
					m_isSitting = false;
					Stop();
				}

				UpdateDirection(Unit.CurDirection);
			}

            /// <summary>
            /// Slugs ignore this; other units get their posture restored and lose the Up bit.
            /// </summary>
            public void OnReturnFromUp()
            {
                if (Unit.UnitType != UnitType.Slug)
                {
                    OnRemoveUpDirection();

                    Unit.IsDirChanged = true;

                    if (Unit.CurDirection.HasValue(MSDirection.Up))
                    {
                        Unit.CurDirection ^= MSDirection.Up;
                    }

                    // Re-adding Skill while the shoot button is held keeps the shot running in the
                    // new forward facing.
                    if (m_isPressShootButton)
                    {
                        DoAction(StateID.Skill);
                    }

                    UpdateDirection(Unit.CurDirection);
                }
            }
        #endregion
        
        /// <summary>
        /// Applies stick movement at the given acceleration, choosing speed from unit type and
        /// posture, and starts the move state when needed.
        /// </summary>
        private void StickMove(MSDirection _direction, float accel = 1)
		{
            //避免不改变方向的情况下产生 ReberAnim
            Unit.Motion.Move(_direction, accel, !Unit.CurDirection.HasValue(_direction), 0);

            // Slugs move at base speed times acceleration and skip posture rules.
            if (Unit.UnitType == UnitType.Slug)
            {
                Unit.Motion.moveSpeed = Unit.GetMoveSpeed() * accel;
                Move();
            }
            else
            {
                // While crouched and shooting or grenade-stopped the unit is held still, and the
                // early return leaves m_isStickMove unchanged.
                if (m_isSitting)
                {
                    if (m_isPressShootButton || m_stopGrenadeAttack)
                    {
                        Unit.Motion.moveSpeed = 0f;
                        return;
                    }
                    else
                    {
                        // Crouch-walking is a quarter of normal speed: base speed 4 with accel 1
                        // gives 1.
                        Unit.Motion.moveSpeed = Unit.GetMoveSpeed() * accel / 4f;
                    }
                }
                else
                {
                    Unit.Motion.moveSpeed = Unit.GetMoveSpeed() * accel;
                }

                // Move is started only on the ground and not while boarding, and only when not
                // moving yet or when the Move bit has been lost from StateID.
                if (!Unit.Motion.IsJumping && !Unit.Motion.IsBoarding)
                {
                    if (!m_isMoving)
                    {
                        Move();
                    }
                    else
                    {
                        if (!MSUtil.CheckState(Unit.StateID, StateID.Move))
                            Move();
                    }
                }
            }

			m_isStickMove = true;
		}


		/// <summary>
		/// Adds JumpSit unless grenade attacks are stopped.
		/// </summary>
		private void ProcessJumpSit()
		{
            if (!m_stopGrenadeAttack)
            {
                DoAction(StateID.JumpSit);
            }
		}

		/// <summary>
		/// Up-facing posture is refreshed only when standing on the ground and not boarding: Move
		/// while moving, otherwise Stand.
		/// </summary>
		private void ProcessMoveUp()
		{
			if (m_isSitting)
			{
				return;
			}

			if (Unit.Motion.IsJumping)
			{
				return;
			}

			if (Unit.Motion.IsBoarding)
			{
				return;
			}
				
			if (m_isMoving)
			{
				DoAction(StateID.Move);
			}
			else
			{
				DoAction(StateID.Stand);
			}
		}

		/// <summary>
		/// Disabled controllers ignore the press; otherwise Jump runs with both speeds zero.
		/// </summary>
		public void OnJump()
		{
			if (BlockInputOnDiabled())
			{
				return;
			}
            
			Unit.IsDirChanged = true;
			// Zero speeds make Jump use the default height from the unit info.
			Jump(0f, 0f);
		}

        public bool CanHoldJump()
        {
            return false;
        }

        public void OnRelease_Jump()
        {
            Unit.IsDirChanged = true;
        }

		/// <summary>
		/// Input is blocked exactly when this behaviour is disabled, as PauseController does.
		/// </summary>
		private bool BlockInputOnDiabled()
		{
			return !enabled;
		}

    #endregion

    #region update

        /// <summary>
        /// Per-frame order is pre-process, process, post-process, then animation, so UpdateAni sees
        /// the states set earlier in the same frame.
        /// </summary>
        private void Update()
        {
            if (Unit == null)
            {
                return;
            }

			// A dead unit skips everything, including animation updates.
			if (Unit.IsDead)
			{
				return;
			}

            // PreProcess only acts in semi-auto mode when the unit is neither moving nor about to
            // move.
            PreProcess();
            Process();
            PostProcess();

            UpdateAni();
        }

        /// <summary>
        /// Running after all Update calls lets the direction check see facing changes made by this
        /// frame's input.
        /// </summary>
        private void LateUpdate()
        {
            if (Unit == null)
            {
                return;
            }

            ProcessOnChangeDirection();
        }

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

        private void Process()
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
        }
        
		private void ProcessReleaseNPC()
		{
		}

        private void PostProcess()
        {
            PostProcessUnattackableTarget();
        }

        private void CheckReachTargetPosition()
        {

        }

        private void StopAtReachTargetPosition()
        {

        }

        private void ProcessSemiAutoControl()
        {

        }

        private void GoToLift()
        {
        }


        /// <summary>
        /// The unit counts as on a lift when its transform's parent carries the Lift tag.
        /// </summary>
        private bool IsOnLift()
        {
            return Unit.transform.parent != null && Unit.transform.parent.CompareTag("Lift");
        }

        private void SetTarget(MSGameObject _target)
        {
        }

        #region pushed
          
            /// <summary>
            /// Casts down from the unit centre for twice the collider height, e.g. 2 for a height
            /// of 1, against the DetectRayGround layer only, and needs the hit collider tagged
            /// Ground.
            /// </summary>
            public bool IsGround()
            {
                Ray ray = new Ray(Unit.Center.position, Vector3.down);

                RaycastHit hit;
                if (Physics.Raycast(ray.origin, ray.direction, out hit, Unit.GetColliderHeight() * 2, m_rayGroundMask)
                    && hit.collider.CompareTag("Ground"))
                {
                    return true;
                }

                return false;
            }
        #endregion

		private void PauseLookAtTarget()
		{
		}

		private void ResumeLookAtTarget()
		{
		}

        private void StopPursueTargetOnFloor()
        {
        }

		private void ProcessManualControl()
	    {
	    }


        /// <summary>
        /// Waits for a jump to land and then clears the jump and restores the standing pose.
        /// </summary>
        private IEnumerator ProcessLanding()
        {
            // Waiting to the end of the frame first lets Unit.Motion.Jump, called just before,
            // mark the unit as jumping.
            yield return new WaitForEndOfFrame();

            while (!Unit.Motion.IsJumping)
            {
                yield return null;
            }

            // Landing is armed only after the unit is airborne and either off the ground collision
            // or free of the up-resist collision; without this phase the grounded check below
            // would pass on the take-off frame.
            while (!m_startLandingCheck)
            {
                if (!Unit.Motion.IsGrounded)
                {
                    if (!MSUtil.IsOnGroundCollision(Unit.Center.position, 
                                                    Unit.Motion.CharacterHeight) 
                        || !MSUtil.IsUpResistCollision(Unit.Center.position, 
                                                       Unit.Motion.CharacterHeight))
                    {
                        m_startLandingCheck = true;
                    }
                }

                yield return null;
            }

            while (!m_startLandingCheck)
            {
                yield return null;
            }

            // Unit.Motion.IsGrounded becoming true again marks the landing.
            while (!Unit.Motion.IsGrounded)
            {
                yield return null;
            }

            // JumpFinish is cleared right after it runs, so each callback fires for one landing
            // only.
            Unit.Motion.IsJumping = false;
            if (Unit.Motion.JumpFinish != null) 
            {
                Unit.Motion.JumpFinish();
                Unit.Motion.JumpFinish = null;
            }

            // The flag is reset so the next jump has to arm the landing check again.
            m_startLandingCheck = false;
            Stop();
            SmartStand();
        }

        /// <summary>
        /// Same phases as ProcessLanding, but on the boarding flags, and it stops the unit without
        /// forcing a stand.
        /// </summary>
        private IEnumerator ProcessBoarding()
        {
            yield return new WaitForEndOfFrame();

            while (!Unit.Motion.IsBoarding)
            {
                yield return null;
            }

            while (!m_startBoardingCheck)
            {
                if (!Unit.Motion.IsGrounded)
                {
                    if (!MSUtil.IsOnGroundCollision(Unit.Center.position, Unit.Motion.CharacterHeight)
                        || !MSUtil.IsUpResistCollision(Unit.Center.position, Unit.Motion.CharacterHeight))
                    {
                        m_startBoardingCheck = true;
                    }
                }

                yield return null;
            }


            while (!m_startBoardingCheck)
            {
                yield return null;
            }

            while (!Unit.Motion.IsGrounded)
            {
                yield return null;
            }

            // Stop runs while IsBoarding is still true and before BoardFinish is invoked.
            Stop();

            m_startBoardingCheck = false;
            Unit.Motion.IsBoarding = false;
            if (Unit.Motion.BoardFinish != null)
            {
                Unit.Motion.BoardFinish();
                Unit.Motion.BoardFinish = null;
            }
        }

        private void PostProcessUnattackableTarget()
        {
        }


		private void ProcessAttackLines()
		{
		}

		private void ProcessTargetNotInAttackLines()
		{
		}

		/// <summary>
		/// True only when the unit neither moves nor is about to move.
		/// </summary>
		private bool IsStaying()
		{
			return !m_isToMove && !m_isMoving;
		}
    #endregion

    #region Move

        /// <summary>
        /// Reports whether a point lies in the facing direction and, for left or right, also points
        /// the camera that way.
        /// </summary>
        private bool IsLookAtPoint(Vector3 _targetPos)
        {
            // Up takes priority over Left and Right, so an up-left facing only compares heights.
            if ((Unit.CurDirection & MSDirection.Up) != 0)
            {
                if (Unit.transform.position.y < _targetPos.y)
                {
                    return true;
                }
            }
            else if (Unit.CurDirection.HasValue(MSDirection.Left))
            {
                if (_targetPos.x < Unit.transform.position.x)
                {
                    if(CameraController._instance)
                    {  
                        CameraController._instance.SetCameraDir(-1);
                    }  
                    return true;
                }
            }
            else if (Unit.CurDirection.HasValue(MSDirection.Right))
            {
                if (Unit.transform.position.x < _targetPos.x)
                {
                    if(CameraController._instance )
                    {
                        CameraController._instance.SetCameraDir(1);
                    }
                    return true;
                }
            }
            return false;
        }
    #endregion

    #region grenade

        /// <summary>
        /// Refreshed from the assist skill's MaxAmmo on every read; without an assist skill the
        /// last value is kept, 0 at first.
        /// </summary>
        private int _grenadeMaxNum;
        public int GrenadeMaxNum
        {
            get { 
                Skill skill = Unit.GetAssistSkill();
                if (skill != null)
                {
                    _grenadeMaxNum = skill.Res.MaxAmmo;
                }
                
                return _grenadeMaxNum; 
            }
        }

        /// <summary>
        /// Fraction of the refill interval elapsed, written by UpdateGrenadeTime; 1.5 s into a 3 s
        /// interval gives 0.5.
        /// </summary>
        private float _grenadeCurCDPercent;
        public float GrenadeCurCDPercent
        {
            get { 
                return _grenadeCurCDPercent; 
            }
            set { _grenadeCurCDPercent = value; }
        }

        /// <summary>
        /// Zero means not loaded yet; the getter retries the assist skill until it finds one.
        /// </summary>
        private float _grenadeIntervalTime = 0f;
        public float GrenadeIntervalTime
        {
            get
            {
                if (_grenadeIntervalTime == 0f)
                {
                    Skill skill = Unit.GetAssistSkill();
                    if (skill != null)
                    {
                        // ReloadTime is in milliseconds and the 1f factor keeps the division
                        // floating-point, so 3500 gives 3.5 seconds rather than 3 for an integer
                        // field.
                        _grenadeIntervalTime = 1f * skill.Res.ReloadTime / 1000;
                    }
                }

                return _grenadeIntervalTime;
            }
        }

        private float _grenadeRestoreTime = 0f;
        /// <summary>
        /// A zero _grenadeRestoreTime means the refill is idle; after each full interval one
        /// grenade is added, and reaching the maximum returns the timer to idle.
        /// </summary>
        private void UpdateGrenadeTime()
        {
            // Worked trace, interval 3 s, max 3: a throw at t=10 leaves 2 and starts the timer; at
            // t=13 the count becomes 3 and the timer restarts; at t=16 the count is full, so the
            // timer and percent go back to 0.
            _grenadeCurCDPercent = (Time.realtimeSinceStartup - _grenadeRestoreTime) / GrenadeIntervalTime;
            if (Time.realtimeSinceStartup - _grenadeRestoreTime < GrenadeIntervalTime)
            {
                return;
            }

            // The timer restarts now, so the next grenade needs another full interval.
            _grenadeRestoreTime = Time.realtimeSinceStartup;
            if (GrenadeCurNum >= GrenadeMaxNum)
            {
                GrenadeCurNum = GrenadeMaxNum;
                _grenadeRestoreTime = 0f;
                _grenadeCurCDPercent = 0f;
            }
            else
            {
                GrenadeCurNum += 1;
            }
        }

        //与技能中的弹药数互通
        private int _grenadeCurNum = -1;
        /// <summary>
        /// Returns -1 until an assist skill has been seen; afterwards it follows the skill's
        /// current ammo.
        /// </summary>
        public int GrenadeCurNum
        {
            get
            {
                Skill skill = Unit.GetAssistSkill();
                // The first read with an assist skill starts from a full load, MaxAmmo.
                if (_grenadeCurNum == -1)
                {
                    if (skill != null)
                    {
                        _grenadeCurNum = skill.Res.MaxAmmo;
                    }
                }
                else
                {
                    if (skill != null)
                    {
                        _grenadeCurNum = skill.CurAmmo;
                    }
                }

                return _grenadeCurNum;
            }
            // Writes go to both the skill's CurAmmo and the cache, so later reads agree.
            set { 
                Skill skill = Unit.GetAssistSkill();
                if (skill != null)
                {
                    skill.CurAmmo = value;
                }
                
                _grenadeCurNum = value; 
            }
        }

        /// <summary>
        /// Throws the assist skill through OnFire when the unit may attack, has grenades, and is
        /// not already in the Skill state.
        /// </summary>
        private void GrenadeAttack()
        {
            if (BlockInputOnDiabled())
            {
                return;
            }

            if (!Unit.IsCanAttack)
            {
                return;
            }

            // A crouch-walking unit on the ground is stopped and kept crouched before throwing.
            if (MSUtil.CheckBaseState(Unit.StateID, StateID.SitMove, Unit) && !Unit.Motion.IsJumping)
            {
                Stop();
                DoAction(StateID.Sit);
            }

            // The pressed flag is set before the stop check, so it is true even when no grenade is
            // thrown.
            m_isPressGrenadeButton = true;

            if (m_stopGrenadeAttack)
            {
                return;
            }

            // An idle refill timer starts at the moment of the first throw attempt.
            if (_grenadeRestoreTime == 0f)
            {
                _grenadeRestoreTime = Time.realtimeSinceStartup;
            }

            //扔Assist技能
            Skill assistSkill = Unit.GetAssistSkill();
            if (assistSkill != null)
            {
                // An empty stock or a running skill cancels the throw; the count is read from the
                // assist skill's ammo.
                if (GrenadeCurNum == 0 || MSUtil.CheckState(Unit.StateID, StateID.Skill))
                {
                    return;
                }

                if (GrenadeCurNum > 0)
                {
                    Unit.SelectSkill(Unit.GetAssistSkill());
                    OnFire(Unit.ReadySkill);
                }
            }
        }
    #endregion 

	private bool IsInMeleeAttackRange(MSGameObject _target)
	{
		if (_target != null)
		{
		}

		return false;
	}

	private bool IsSamePosOnXAxis()
	{
		return false;
	}

	/// <summary>
	/// A null target is ignored; otherwise the call forwards the target's cached position.
	/// </summary>
	private void MoveTo(MSGameObject _target)
	{	
		if (_target == null)
		{
			return;
		}
		MoveTo(_target.CachedTrans.position);
	}

	private void MoveTo(Vector3 _targetPos)
	{
	}


	/// <summary>
	/// Crouching units switch to SitMove unless grenade attacks are stopped; standing units on the
	/// ground get the Move bit if it is missing.
	/// </summary>
	private void Move()
	{
		if (m_isSitting)
		{
            if (!m_stopGrenadeAttack)
            {
                DoAction(StateID.SitMove);
            }
		}
		else
        {
			if (!Unit.Motion.IsJumping && !Unit.Motion.IsBoarding)
			{
				if ((Unit.StateID & StateID.Move) == 0) // 如果没有正在Move就进行 play
				{
					DoAction(StateID.Move);
				}
			}
		}

	    // The unit counts as moving even when no state was added, e.g. while jumping.
	    m_isMoving = true;
    }

	/// <summary>
	/// Halts motion and re-derives the resting posture from the sitting and shooting flags.
	/// </summary>
	public void Stop()
	{
		UndoAction(StateID.Move);
		Unit.Motion.Stop(null);

		// Cleared before Sit is called, so Sit picks Sit instead of SitMove.
		m_isMoving = false;

		if (m_isSitting)
		{
			Sit();
		}
		else
		{
			if (!Unit.Motion.IsJumping)
			{
				if (!m_isPressShootButton && !m_stopGrenadeAttack)
				{
					Stand();
				}
                else
				{
					// The whole state is reset to Stand and Skill is added back, so a held shot
					// continues from a standing pose.
					DoForceAction(StateID.Stand);

					DoAction(StateID.Skill);
				}
			}
		}
	}


    /// <summary>
    /// Stands the unit unless its state is empty or it is in the air, and sends the stand callback
    /// only on a sit-to-stand change.
    /// </summary>
    private void Stand()
    {
        if (Unit.StateID != 0 && !Unit.Motion.IsJumping)
        {
            SmartStand();
        }

        if (m_isSitting)
        {
            Unit.BroadcastMessage("Callback_OnStand");
        }
        m_isSitting = false;
    }

    /// <summary>
    /// DoForceAction replaces every state bit with Stand; a Skill bit that was set is added back
    /// through AddState, which admits it only when the state is attackable.
    /// </summary>
    private void SmartStand()
    {
        if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
        {
            DoForceAction(StateID.Stand);
            DoAction(StateID.Skill);
        }
        else
        {
            DoForceAction(StateID.Stand);
        }
    }

	/// <summary>
	/// Starts a jump when allowed, picks its height and speed, sets the jump pose and restarts the
	/// landing coroutine.
	/// </summary>
	public void Jump(float moveSpeed = 0f, float speedY = 0f)
	{
        if (!Unit.IsCanJump || 
            (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsJump))
        {
            return;
        }

        if (Unit.IsDead)
        {
            return;
        }

        // Either Unit.Motion.IsGrounded or the ground collision probe is enough to allow the jump.
        if (!Unit.Motion.IsGrounded && !MSUtil.IsOnGroundCollision(Unit.Center.position, Unit.Motion.CharacterHeight))
        {
            return;
        }

		if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
		{
			return;
		}

		if (Unit.Motion.IsJumping)
		{
			return;
		}

		if (Unit.Motion.IsBoarding || MSUtil.CheckState(Unit.StateID, StateID.Boarding))
		{
			return;
		}

        // Custom values are used only when both are non-zero: Jump(3, 0) still uses the default
        // height and keeps the current move speed.
        if (MSUtil.FloatEqual(speedY, 0f) || MSUtil.FloatEqual(moveSpeed, 0f))
        {
            Unit.Motion.Jump(Unit.GetUnitInfo().GetJumpHeight());
        }
        else
        {
            Unit.Motion.Jump(speedY);
            Unit.Motion.moveSpeed = moveSpeed;
        }

		// A crouched unit jumps into JumpSit and is announced as standing, since m_isSitting is
		// cleared below.
		if (m_isSitting)
		{
			DoAction(StateID.JumpSit);
			Unit.BroadcastMessage("Callback_OnStand");
		}
		else
		{
			DoAction(StateID.Jump);
		}
		UndoAction(StateID.Move);

		// 准备接受特殊情况结束JUMP.
		m_isSitting = false;
        // Any landing coroutine from an earlier jump is stopped before a new one is started.
        if (m_processLandingCoroutine != null)
        {
            StopCoroutine(m_processLandingCoroutine);
        }
        m_processLandingCoroutine = ProcessLanding();
        StartCoroutine(m_processLandingCoroutine);
    }

    /// <summary>
    /// No jump or state checks run here; the boarding jump starts at once and the boarding
    /// coroutine is restarted.
    /// </summary>
    public void Boarding()
    {
        Unit.Motion.Boarding(Unit.GetUnitInfo().GetJumpHeight());

        if (m_processBoardingCoroutine != null)
        {
            StopCoroutine(m_processBoardingCoroutine);
        }
        m_processBoardingCoroutine = ProcessBoarding();
        StartCoroutine(m_processBoardingCoroutine);
    }

	/// <summary>
	/// Crouches the unit, moving or still, and sends the sit callback on the first crouch only.
	/// </summary>
	private void Sit()
	{
		if (m_isSitting)
		{
			// An already crouched unit that is shooting, attacking or grenade-stopped keeps its
			// current state.
			if (m_isPressShootButton || m_isAttackStart || m_stopGrenadeAttack)
			{
				return;
			}
		}

		if (m_isMoving)
		{
			DoAction(StateID.SitMove);
		}
		else
		{
			UndoAction(StateID.Move);
			DoAction(StateID.Sit);
		}

		// The callback runs before the flag is set, so it fires once per crouch.
		if (!m_isSitting)
		{
			Unit.BroadcastMessage("Callback_OnSit");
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

	private void StartUnattackableTargetUIOnSemiAuto()
	{
	}

    private void StopUnattackableTargetUIOnSemiAuto()
	{
       
	}


	/// <summary>
	/// Hides weapon effects when the facing leaves Up, or turns from Right to Up or Left, or from
	/// Left to Up or Right; e.g. old Right and now Right|Down changes nothing and m_oldDirection
	/// stays Right.
	/// </summary>
	private void ProcessOnChangeDirection()
	{
        if (m_oldDirection.HasValue(MSDirection.Up))
		{
			if (!Unit.CurDirection.HasValue(MSDirection.Up))
			{
                HideNoBulletWeaponEffect();

				m_oldDirection = Unit.CurDirection;
			}
        }
		else if (m_oldDirection.HasValue(MSDirection.Right))
		{
            if (Unit.CurDirection.HasValue(MSDirection.Up) || Unit.CurDirection.HasValue(MSDirection.Left))
            {
                HideNoBulletWeaponEffect();

                m_oldDirection = Unit.CurDirection;
            }
		}
		else if (m_oldDirection.HasValue(MSDirection.Left))
		{
            if (Unit.CurDirection.HasValue(MSDirection.Up) || Unit.CurDirection.HasValue(MSDirection.Right))
            {
                HideNoBulletWeaponEffect();

                m_oldDirection = Unit.CurDirection;
            }
		}
		else
		{
			m_oldDirection = Unit.CurDirection;
		}
	}

    /// <summary>
    /// Only weapons whose Property.WeaponType is 6 or 7 are told to hide their default effect for
    /// the current facing.
    /// </summary>
    private void HideNoBulletWeaponEffect()
	{
		if (Unit.Weapons == null)
		{
			return;
		}

		for (var i = 0; i < Unit.Weapons.Length; ++i)
		{
			switch (Unit.Weapons[i].Property.WeaponType)
			{
				case 6:
				case 7:
					Unit.Weapons[i].HideDefaultEffect(Unit.CurDirection);
					break;
				default:
					break;
			}
		}
	}


	/// <summary>
	/// Adds the state bit under AddState's rules, then records the last state.
	/// </summary>
	public void DoAction(StateID stateID)
	{
		if (!IsCanDoAction(stateID))
		{
			return;
		}
		AddState(stateID);
        SetLastState(stateID);
	}

    /// <summary>
    /// Replaces the whole StateID with the given value instead of adding a bit, e.g. Move|Skill
    /// becomes just Stand.
    /// </summary>
    public void DoForceAction(StateID stateID)
    {
        if (!IsCanDoAction(stateID))
        {
            return;
        }

        Unit.StateID = stateID;
        SetLastState(stateID);
    }

    /// <summary>
    /// Not gated by IsCanDoAction, so states can be removed even while damaged, dying or boarding.
    /// </summary>
    public void UndoAction(StateID stateID)
	{
		RemoveState(stateID);
        SetLastState(stateID);
	}

	/// <summary>
	/// The requested state is not consulted; only the current state decides, and a current Damaged,
	/// Die, Victory or Boarding bit blocks every DoAction and DoForceAction.
	/// </summary>
	private bool IsCanDoAction(StateID stateID)
	{
		if (MSUtil.CheckState(Unit.StateID, StateID.Damaged | StateID.Die | StateID.Victory | StateID.Boarding))
		{
			return false;
		}

		return true;
	}

    /// <summary>
    /// Calls about Skill leave LastStateID and IsStateDirty untouched, even though the Skill bit
    /// itself was changed.
    /// </summary>
    private void SetLastState(StateID stateID)
    {
        if (MSUtil.CheckState(stateID, StateID.Skill))
        {
            return;
        }

        if (Unit.StateID != Unit.LastStateID)
        {
            Unit.IsStateDirty = true;
            Unit.LastStateID = Unit.StateID;
        }
    }

	/// <summary>
	/// Die is absorbing: once set nothing more is added, and a Die request replaces every other
	/// bit; Damaged is always added.
	/// </summary>
	public void AddState(StateID stateID)
	{
        if (MSUtil.CheckState(Unit.StateID, StateID.Die))
        {
            return;
        }

        if (MSUtil.CheckState(stateID, StateID.Die))
        {
            Unit.StateID = stateID;
            return;
        }

        if (MSUtil.CheckState(stateID, StateID.Damaged))
        {
            Unit.StateID |= stateID;
            return;
        }

        // Skill is added only while the state is attackable: with Stand|Ready, adding Skill is
        // refused but adding Move gives Stand|Ready|Move.
        if (!MSUtil.CheckState(Unit.StateID, StateID.Skill))
        {
            if (MSUtil.CheckState(stateID, StateID.Skill))
            {
                if (IsStateIDAttackable())
                {
                    Unit.StateID |= stateID;
                }
            }
            else
            {
                Unit.StateID |= stateID;
            }
        }
        else
        {
            Unit.StateID |= stateID;
        }
	}

	public void RemoveState(StateID stateID)
	{
		Unit.StateID = MSUtil.RemoveState(Unit.StateID, stateID);
	}

	/// <summary>
	/// The new state still passes AddState's rules, so a replacement can end up only removing the
	/// old state.
	/// </summary>
	public void ReplaceState(StateID stateIDOld, StateID stateIDNew)
	{
		RemoveState(stateIDOld);
		AddState(stateIDNew);
	}

	/// <summary>
	/// Swaps one of two mutually exclusive states for the other when the current state holds one
	/// and the request holds the other.
	/// </summary>
	private void ReplaceMutualExclusiveState(StateID stateID, StateID left, StateID right)
	{
		if (MSUtil.CheckState(Unit.StateID, left) && MSUtil.CheckState(stateID, right))
		{
			ReplaceState(left, right);
		}

		if (MSUtil.CheckState(Unit.StateID, right) && MSUtil.CheckState(stateID, left))
		{
			ReplaceState(right, left);
		}
	}

	/// <summary>
	/// Attackable means none of Ready, Damaged or Die is set.
	/// </summary>
	private bool IsStateIDAttackable()
	{
		if (!MSUtil.CheckState(Unit.StateID, StateID.Ready | StateID.Damaged | StateID.Die))
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// Turns the unit toward its target's position; nothing happens without a target.
    /// </summary>
    private void LookAtTarget()
    {
        if (Unit.Target == null)
        {
            return;
        }
        Unit.Motion.LookAt(Unit.Target.transform.position);
    }

    /// <summary>
    /// On the ground and not shooting, dropping Up restores Move when moving or forces Stand
    /// otherwise.
    /// </summary>
    private void OnRemoveUpDirection()
    {
        if (Unit.Motion.IsJumping)
        {
            return;
        }
        
        if (!m_isPressShootButton)
        {
            if (m_isMoving)
            {
                DoAction(StateID.Move);
            }
            else
            {
                DoForceAction(StateID.Stand);
            }
        }
    }

    public void OnDirectionChange()
    {
        
    }

	/// <summary>
	/// Sets Unit.SkillDirection's rotation from Unit.CurDirection; the argument is not read.
	/// </summary>
	private void UpdateDirection(MSDirection dir)
	{
		if (WeaponBone == null)
		{
			return;
		}

		float angle = 0f;
		// Up gives 90, Down gives 270 only while jumping, Left 180, else 0; e.g. Left|Down on the
		// ground gives 180. Reading WeaponBone here also fills the weaponBone field that
		// TriggerSkill checks.
		if (Unit.CurDirection.HasValue(MSDirection.Up))
		{
			angle = 90f;
		}
		else if (Unit.Motion.IsJumping && Unit.CurDirection.HasValue(MSDirection.Down))
		{
			angle = 270f;
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Left))
		{
			angle = 180f;
		}
		else if (Unit.CurDirection.HasValue(MSDirection.Right))
		{
			angle = 0f;
		}
		angleV.z = angle;
		Unit.SkillDirection.rotation = Quaternion.Euler(angleV);
	}


    /// <summary>
    /// Runs DoBoarding as a coroutine on this behaviour.
    /// </summary>
    public void UnBoarding()
    {
        StartCoroutine(DoBoarding());
    }

	/// <summary>
	/// Pauses input until the unit is grounded, then resumes and sets the Boarding state.
	/// </summary>
	public IEnumerator DoBoarding()
	{
		PauseController();
		yield return new WaitForFixedUpdate();
		while (!Unit.Motion.IsGrounded)
		{
			yield return new WaitForFixedUpdate();
		}
		ResumeController();

		// Assigned directly, bypassing AddState; because Boarding blocks IsCanDoAction, DoAction
		// and DoForceAction do nothing until the bit is removed.
		Unit.StateID = StateID.Boarding;
	}

    #region sprite animation

        /// <summary>
        /// Each row pairs an animation-name prefix in column 0 with another in column 1, the layout
        /// MixAni reads, where a gun suffix completes each name.
        /// </summary>
        private void InitAnimationMix()
        {
            string[,] twowaySwitch = new string[,]{
                {"Stand_Front_", "Stand_Top_"},
                {"Shot_Front_", "Shot_Top_"},
                {"Shot_Front_", "Shot_Down_"},
                {"Shot_Top_", "Shot_Down_"},
                {"Stand_Front_", "Shot_Top_"},
                {"Move_Front_", "Move_Top_"},
                {"Jump_Front_", "Jump_Down_"},
                {"Jump_Front_", "Shot_Top_"},
                {"Jump_Front_", "Shot_Down_"}
            };

            string[,] onewaySwitch = new string[,]{
                {"Shot_Front_", "Stand_Front_"},
                {"Shot_Top_", "Stand_Top_"},
                {"Shot_Front_", "Stand_Top_"},
                {"Shot_Top_", "Stand_Front_"},
                {"Shot_Front_", "Move_Front_"},
                {"Shot_Top_", "Move_Top_"},
                {"Shot_Front_", "Move_Top_"},
                {"Shot_Top_", "Move_Front_"},
                {"Sit_Front_", "Jump_Down_"},
                {"Sit_Front_", "Shot_Down_"},
                {"SitShot_Front_", "Jump_Down_"},
                {"SitShot_Front_", "Shot_Down_"},
                {"SitShot_Front_", "Shot_Top_"}
            };
        }

        /// <summary>
        /// Writes crossfade times into the skeleton data's shared AnimationStateData for every gun
        /// suffix.
        /// </summary>
        private void MixAni(SkeletonAnimation ani, string[,] twowaySwitch, string[,] onewaySwitch)
        {
            var mix = ani.skeletonDataAsset.GetAnimationStateData();
            
            for (int i = 0; i < guns.Length; ++i)
            {
                for (int j = 0; j < twowaySwitch.GetLength(0); ++j)
                {
                    // Two-way rows get a 0.5 s mix in both directions, e.g. Stand_Front_MachineGun
                    // to Stand_Top_MachineGun and back.
                    string from1 = twowaySwitch[j, 0] + guns[i];
                    string to1 = twowaySwitch[j, 1] + guns[i];

                    mix.SetMix(from1, to1, 0.5f);
                    mix.SetMix(to1, from1, 0.5f);
                }

                // One-way rows blend only from column 0 to column 1, so Shot_Front_ to
                // Stand_Front_ is smoothed but not the reverse.
                for (int j = 0; j < onewaySwitch.GetLength(0); ++j)
                {
                    string from2 = onewaySwitch[j, 0] + guns[i];
                    string to2 = onewaySwitch[j, 1] + guns[i];

                    mix.SetMix(from2, to2, 0.5f);
                }

            }
        }

		/// <summary>
		/// Handles spine events from the upper skeleton while a skill plays, matching event names
		/// by substring.
		/// </summary>
		public void OnEvent(object _sender, EventTriggeredArgs _args)
		{
            // The ignore checks run first, so a name containing both Event_Shot and _Complete
            // triggers nothing.
            if (_args.Event.Data.Name.Contains("_Complete"))
            {
				return;
            }

            if (_args.Event.Data.Name.Contains("Nothing"))
			{
				return;
			}

			if (_args.Event.Data.Name.Contains("Event_Melee"))
			{
				TriggerSkill();
			}
			else if (_args.Event.Data.Name.Contains("Event_Shot"))
			{
				TriggerSkill();
			}
			else if (_args.Event.Data.Name.Contains("Event_Shake"))
			{
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
			}
		}

		/// <summary>
		/// Tests the text of the sender object; a completion whose text contains Shot or Skill ends
		/// the skill.
		/// </summary>
		private void OnComplete(object _sender, CompleteArgs _args)
        {
            if (_sender.ToString().Contains("Shot")
                || _sender.ToString().Contains("Skill"))
            {
                OnSkillEnd();
            }
        }
    #endregion

        #region ani name process
            /// <summary>
            /// Skill takes priority over Jump, and Jump over the normal name.
            /// </summary>
            private void CreateAnimationName()
            {
                if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
				{
                    CreateAnimationNameOnSkill();
				}
                else if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
                {
                    CreateAnimationNameJump();
                }
                else
                {
                    CreateAnimationNameNormal();
                }
            }

            /// <summary>
            /// Builds Shot_Down_ plus the anim name for a crouching jump, Sit plus Shot_ plus
            /// direction for a crouch, otherwise Shot_ plus direction; if the direction text is
            /// Front and GetAniName returns MachineGun, the result is Shot_Front_MachineGun.
            /// </summary>
            private void CreateAnimationNameOnSkill()
            {
                string baseState = MSUtil.GetBaseStateStr(Unit.StateID, Unit);

                aniNameBuilder.Length = 0;
                bool isDown = false;

                // In the air only a crouch adds Down, and the direction part is then left out.
                if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
                {
                    aniNameBuilder.Append("Shot");
                    aniNameBuilder.Append("_");

                    if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                    {
                        aniNameBuilder.Append("Down");
                        aniNameBuilder.Append("_");
                        isDown = true;
                    }
                }
                else if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    // Both branches may clear Up from the unit's facing as a side effect: crouch
                    // shots always, and melee or assist skills below.
                    aniNameBuilder.Append(StateID.Sit.ToString());
                    aniNameBuilder.Append("Shot");
                    aniNameBuilder.Append("_");

                    Unit.RemoveDirectionUpFromCurDirection();
                }
                else
                {
                    aniNameBuilder.Append("Shot");
                    aniNameBuilder.Append("_");
                }

                if (!isDown)
                {
                    if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                    {
                        Unit.RemoveDirectionUpFromCurDirection();
                    }
                    aniNameBuilder.Append(Unit.ConvertDirectionToString());
                    aniNameBuilder.Append("_");
                }

                aniNameBuilder.Append(Unit.GetAniName(false));
            }

            /// <summary>
            /// Builds Jump_Down_ plus the anim name for a crouching jump, else the base state name,
            /// direction and anim name, clearing Up from the facing first.
            /// </summary>
            private void CreateAnimationNameJump()
            {
                StateID baseStateTemp = MSUtil.GetBaseState(Unit.StateID);

                // Move is stripped so a moving jump uses the same animation as a standing one.
                baseStateTemp = MSUtil.RemoveState(baseStateTemp, StateID.Move);
                string baseState = MSUtil.GetBaseStateStr(baseStateTemp, Unit);

                aniNameBuilder.Length = 0;

                // The Sit bit here comes from OnSitDown or Jump adding JumpSit while airborne.
                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    aniNameBuilder.Append("Jump");
                    aniNameBuilder.Append("_");
                    aniNameBuilder.Append("Down");
                    aniNameBuilder.Append("_");
                }
                else
                {
                    aniNameBuilder.Append(baseStateTemp);
                    aniNameBuilder.Append("_");
                    Unit.RemoveDirectionUpFromCurDirection();

                    aniNameBuilder.Append(Unit.ConvertDirectionToString());
                    aniNameBuilder.Append("_");
                    
                }

                aniNameBuilder.Append(Unit.GetAniName(false));
            }

            /// <summary>
            /// Base state, direction, then either the main skill's AniType for melee or assist, or
            /// the weapon anim name.
            /// </summary>
            private void CreateAnimationNameNormal()
            {
                string baseState = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
                
                aniNameBuilder.Length = 0;
                aniNameBuilder.Append(baseState);
                aniNameBuilder.Append("_");

                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    Unit.RemoveDirectionUpFromCurDirection();
                }

                aniNameBuilder.Append(Unit.ConvertDirectionToString());
                aniNameBuilder.Append("_");

                //纯的技能动画
                if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                {
                    // Uses the main skill's animation type rather than the weapon's name.
                    aniNameBuilder.Append(Unit.GetMainSkill().Res.AniType);
                }
                else
                {
                    aniNameBuilder.Append(Unit.GetAniName(false));
                }

            }

            /// <summary>
            /// Plays the name on the upper skeleton; false means no skeleton or no name, and true
            /// does not promise the animation exists.
            /// </summary>
            private bool ChangeAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
            {
                if (SkeletonAnimUpper == null)
                {
                    return false;
                }


                if (_aniName == null)
                {
                    return false;
                }

                // The same name is not restarted unless forced, so repeated plays in a skill keep
                // their progress.
                if (!_forcePlay && SkeletonAnimUpper.animationName == _aniName)
                {
                    return true;
                }
                // An ArgumentException from SetAnimation is swallowed, and the method still
                // returns true.
                try
                {
                    SkeletonAnimUpper.state.SetAnimation(trackIndex, _aniName, _loop);
                }
                catch (ArgumentException)
                {
                }

                return true;
            }

            /// <summary>
            /// Builds the name from the current state, plays it on track 0, then applies the
            /// skill's time scale.
            /// </summary>
            private bool Play(bool isForcePlay)
            {
                CreateAnimationName();

                isCastOK = ChangeAnimation(0, aniNameBuilder.ToString(), false, isForcePlay);
                if (!isCastOK)
                {
                    return false;
                }

                // Runs only after a successful change, so a failed play keeps the previous time
                // scale.
                SetAnimTimeScaleByWeaponFireRate();

                return isCastOK;
            }

            /// <summary>
            /// Speeds the upper skeleton by the chosen skill's AniRatio; with no skill chosen the
            /// scale is left as is.
            /// </summary>
            public void SetAnimTimeScaleByWeaponFireRate()
            {
				if (skill == null)
				{
					return;
				}

				var current = Unit.UpperModel.state.GetCurrent(0);

				SetAnimTimeScale(skill.Res.AniRatio);
            }

			/// <summary>
			/// Called from spine shot and melee events; the skill is triggered only when off
			/// cooldown.
			/// </summary>
			private void TriggerSkill()
			{
                if (skill == null)
				{
					return;
				}

                if (skill.CheckCD() != Err.Ok)
                {
                    return;
                }

				// For the main skill, the bone's angle, when the bone is cached, overrides the aim
				// before the weapon position is updated.
				if (skill.ID == Unit.GetMainSkill().ID)
				{
					if (weaponBone != null)
					{
						angleV.z = GetBoneAngle(angleV.z);
						Unit.SkillDirection.rotation = Quaternion.Euler(angleV);
					}
                    skill.UpdateWeaponPosition();
				}
	
                // The trigger result decides whether UpdateAni keeps playing.
                isCastOK = (skill.Trigger() == Err.Ok ? true : false);
			}

            
            /// <summary>
            /// Mirrors the bone rotation for a left facing: 30 degrees becomes 150.
            /// </summary>
            public float GetBoneAngle(float defaultAngle = 0)
            {
                if (weaponBone == null)
                {
                    return defaultAngle;
                }
                
                float angle = weaponBone.Rotation;
                
                if (Unit.CurDirection.HasValue(MSDirection.Left))
                {
                    angle = 180f - angle;
                }

                return angle;
            }

			protected void SetAnimTimeScale(float _timeScale)
			{
				SkeletonAnimUpper.timeScale = _timeScale; 
			}

			/// <summary>
			/// Chooses assist, melee or main skill, casts it, and plays its animation from the
			/// start.
			/// </summary>
			private void CastAndPlay()
			{
                if (Unit.IsAssistSkill())
                {
                    skill = Unit.ReadySkill;
                }
                else
                {
                    //放近战技能
                    Skill meleeSkill = Unit.GetMeleeSkill();
                    // The radius is rounded to the nearest whole number: 1.6 + 0.5 = 2.1 gives 2.
                    int radius = (int)(Unit.GetRadius() + 0.5f);

                    if (meleeSkill != null)
                    {
                        MSUnitObject nearstenemy = TargetFilter.SelectNearest(Unit, 1000.0f, true);

                        // Melee is used only when a target exists and CheckDistance returns 0
                        // within that radius; otherwise the main skill.
                        if (Unit.Target != null && meleeSkill.CheckDistance(Unit, Unit.Target.transform.position, radius) == 0)
                        {
                            skill = meleeSkill;
                        }
                        else
                        {
                            skill = Unit.GetMainSkill();
                        }
                    }
                    else
                    {
                        skill = Unit.GetMainSkill();
                    }
                }

				

				if (skill == null)
                {
                    isCastOK = false;
                    return;
                }

                if (!skill.CheckTargetMode())
                {
                    isCastOK = false;
                    return;
                }

                // A cooldown failure returns without touching isCastOK, unlike the other failures.
                if (skill.CheckCD() != Err.Ok)
                {
                    return;
                }

                // The Skill state is added before the skill is selected and cast, so it is set
                // even if Cast then fails.
                DoAction(StateID.Skill);
				Unit.SelectSkill(skill);

				if (skill.Cast() != Err.Ok)
				{
					isCastOK = false;
					return;
				}
				
                isCastOK = Play(true);
			}


			/// <summary>
			/// Skipped while a skill is casting; otherwise hooks the skeleton events and casts.
			/// </summary>
			private void OnSkill()
			{
                if (Unit.CastingSkill != null)
                {
                    return;
                }

                // Removing before adding leaves each handler attached once, however often OnSkill
                // runs.
                SkeletonAnimUpper.state.Event -= OnEvent;
                SkeletonAnimUpper.state.Complete -= OnComplete;
                SkeletonAnimUpper.state.Event += OnEvent;
                SkeletonAnimUpper.state.Complete += OnComplete;

				CastAndPlay();
			}

			/// <summary>
			/// Detaches the skill handlers, restores normal speed, clears the casting skill and
			/// returns to the main skill.
			/// </summary>
			public void OnSkillEnd()
			{
                SkeletonAnimUpper.state.Event -= OnEvent;
                SkeletonAnimUpper.state.Complete -= OnComplete;
				SetAnimTimeScale(1f);
                // Captured before SelectSkill switches back to the main skill.
                bool isAssist = false;

                if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                {
                    isAssist = true;
                }

				// 注意 Skill End后讲 CastingSkill 设置为 null 以免逻辑层面上出现生成第二个出发通知.
				Unit.CastingSkill = null;

				// The main skill is selected again and the Skill bit removed through the unit's
				// controller.
				Unit.SelectSkill(Unit.GetMainSkill());
				Unit.Controller.UndoAction(StateID.Skill);

                if (isAssist)
                {
                    isCastOK = Play(false);
                }
			}

        #endregion

        #region update animation

            /// <summary>
            /// Replays the upper-body animation when the state or facing requires it.
            /// </summary>
            private void UpdateAni()
            {
                if (!Unit.IsValid())
                {
                    return;
                }

                // A failed last cast halts updates until a later cast succeeds.
                if (!isCastOK)
                {
                    return;
                }

                // An empty state replays the normal animation each frame; same-name plays are
                // skipped by ChangeAnimation.
                if (Unit.StateID == 0)
                {
                    isCastOK = Play(false);
                    return;
                }

                if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
                {
					// A skill change forces a restart; the result is not stored in isCastOK.
					if (Unit.IsSkillChanged)
					{
						Play(true);
						Unit.ResetAniDirty();
						return;
					}

                    // Facing changes replay the skill pose except while crouch-walking; states
                    // without Skill or Jump get no replay here.
                    if (Unit.IsDirChanged)
                    {
                        if (MSUtil.CheckBaseState(Unit.StateID, StateID.SitMove, Unit))
                        {
                            return;
                        }
                        isCastOK = Play(false);

                        Unit.ResetAniDirty();
                    }
                }
                else if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
                {
                    if (Unit.IsAniDirty())
                    {
                        isCastOK = Play(false);

                        Unit.ResetAniDirty();
                    }
                }
            }
        #endregion

		/// <summary>
		/// Advances the grenade refill on every manager tick; deltaTime is not used, since the
		/// timer reads real time.
		/// </summary>
		public void UpdateFrame(float deltaTime)
		{
			UpdateGrenadeTime();
		}

}
