/*
 * Casts a hero skill in versus play and tracks the cast until its animation ends. OnStart
 * subscribes to the main skeleton's Event and Complete callbacks and chooses a skill: by id, the
 * ready assist skill, a melee skill in range, or the main skill. It then selects the skill, plays
 * the cast animation and calls Cast. The animation name is built from the unit's state and facing,
 * and playback speed comes from the clip length times the skill's AniRatio. Melee and shot events
 * fire the skill one frame later through a coroutine, and OnEnd reverts the subscriptions, time
 * scale, selected skill and Skill action.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using System;
    using UnityEngine;
    using SpineUObject = Spine.Unity.SkeletonAnimation;

    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle/Hero")]
    public class PVPHeroCastSkill : BaseAction
    {
        private const float kDuration = 0.300f;
        private Skill skill;

        private MSDirection m_startAttackDir;

        protected Spine.Bone weaponRotate;

        [Tooltip("Would you use the skill ID?")]
        public SharedBool isUseSkillID = false;
        [Tooltip("Input the skill ID.")]
        public SharedInt skillID = -1;
        [Tooltip("Input the skill level.")]
        public SharedInt level = 1;

        [Tooltip("Is it forced to play?")]
        public SharedBool isForcedToPlayAni = false;

        readonly string[] guns = new string[] { "MachineGun" };
        public PVPHeroCastSkill()
        {
        }

        public override void Init()
        {
            base.Init();

            // This bone may be null. TriggerSkill then leaves the skill direction as it is.
            weaponRotate = skeletonAnimUpper.skeleton.FindBone("Weapon_Rotate");
        }

        public void ChangeCacheWeapons()
        {
        }

        public void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            // Events whose names contain _Complete or Nothing are dropped before any other match.
            // Melee and shot events both defer the trigger to the end of the frame.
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
                Unit.StartCoroutine(TriggerSkill());
            }
            else if (_args.Event.Data.Name.Contains("Event_Shot"))
            {
                Unit.StartCoroutine(TriggerSkill());
            }
            else if (_args.Event.Data.Name.Contains("Event_Shake"))
            {
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
            }

        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // The sender's string form must contain Shot or Skill. Any other completion leaves the
            // task running.
            if (_sender.ToString().Contains("Shot") || _sender.ToString().Contains("Skill"))
            {
                Unit.CastingSkill = null;
                status = TaskStatus.Success;
            }
        }

        public override void CreateAnimationName()
        {
            // Produces names such as JumpShot_Down_<ani>, JumpShot_<dir>_<ani>,
            // SitShot_<dir>_<ani> or <base>Shot_<dir>_<ani>. The base string comes from MSUtil and
            // the tail from GetAniName.
            string lb = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            // The builder is shared and still holds the previous name, so it must be cleared
            // first.
            aniNameBuilder.Length = 0;
            bool isDown = false;
            if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
            {
                aniNameBuilder.Append("JumpShot");
                // Jumping while sitting adds Down and leaves out the direction segment entirely.
                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    aniNameBuilder.Append("_");
                    aniNameBuilder.Append("Down");
                    isDown = true;
                }
                aniNameBuilder.Append("_");
            }
            else
            {
                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    aniNameBuilder.Append(StateID.Sit);
                }
                else
                {
                    aniNameBuilder.Append(lb);
                }

                aniNameBuilder.Append("Shot");
                aniNameBuilder.Append("_");
            }
            if (!isDown)
            {
                // For melee and assist casts the Up flag is removed from Unit.CurDirection itself,
                // not just from the name.
                if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                {
                    RemoveDirectionUpFromCurDirection();     //联机版锁定朝前
                }
                aniNameBuilder.Append(ConvertDirectionToString());
                aniNameBuilder.Append("_");
            }
            
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }
        public override TaskStatus PlayAnimation()
        {
            // The facing is recorded before playing. ChangeAnimation's status becomes the task
            // result unless a later callback or Cast overrides it.
            SetStartAttackDirection();
            status = ChangeAnimation(0, AnimationName, false, isForcedToPlay);

            if (status == TaskStatus.Failure)
            {
                return status;
            }
            SetAnimTimeScaleByWeaponFireRate();
            return status;
        }

        protected void SetStartAttackDirection()
        {
            m_startAttackDir = Unit.CurDirection;
        }

        public void SetAnimTimeScaleByWeaponFireRate()
        {
            // The time scale is the EndTime of the animation on track 0 times AniRatio. For
            // example, EndTime 0.5 with AniRatio 2 gives scale 1.
            Spine.TrackEntry te = Unit.MainModel.state.GetCurrent(0);
            SetAnimTimeScale(te.EndTime * this.skill.Res.AniRatio);
        }

        System.Collections.IEnumerator TriggerSkill()
        {
            // Waiting until the end of the frame lets the Spine event finish first. The skill may
            // have been cleared in the meantime, hence the null check.
            yield return new WaitForEndOfFrame();
            if (skill == null)
            {
                yield break;
            }
            if (skill.ID == Unit.GetMainSkill().ID)
            {
                if (weaponRotate != null)
                {
                    // The bone rotation is mirrored for a left-facing unit: a bone at 30 degrees
                    // gives 150 degrees.
                    float angle = weaponRotate.Rotation;
                    if (Unit.CurDirection.HasValue(MSDirection.Left))
                    {
                        angle = 180f - angle;
                    }

                    Unit.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
                }
                skill.UpdateWeaponPosition();
            }
            // A failed trigger keeps the current status rather than failing the task.
            status = skill.Trigger(Vector3.zero) == Err.Ok ? TaskStatus.Success : status;
        }

        protected void RemoveDirectionUpFromCurDirection()
        {
            if (Unit.CurDirection.HasValue(MSDirection.Up))
            {
                // XOR removes Up only because HasValue confirmed the bit is set. Without the check
                // it would add Up instead.
                Unit.CurDirection ^= MSDirection.Up;
            }
        }

        protected void SetAnimTimeScale(float _timeScale)
        {
            Unit.MainModel.timeScale = _timeScale;
        }

        public override void OnStart()
        {
            // Subscribing before the early return means OnEnd's unsubscribes always have matching
            // subscriptions.
            m_skeletonAnim.state.Event += OnEvent;
            m_skeletonAnim.state.Complete += OnComplete;
            // If a cast is already in progress, no skill is chosen here, and OnUpdate keeps
            // returning Running until CastingSkill is cleared.
            if (Unit.CastingSkill != null)
            {
                return;
            }
            Unit.Controller.DoAction(StateID.Skill);
            if (isUseSkillID.Value)
            {
                skill = Unit.GetSkill(skillID.Value);
            }
            else
            {
                if (Unit.IsAssistSkill())
                {
                    skill = Unit.ReadySkill;
                }
                else
                {
                    Skill tempSkill = Unit.GetMeleeSkill();
                    // The radius plus 0.5, truncated by the int cast, rounds a non-negative radius
                    // to the nearest integer: 1.4 gives 1 and 1.6 gives 2.
                    int useMeleeRadius = (int)(Unit.GetRadius() + 0.50f);
                    if (tempSkill != null)
                    {
                        // The melee skill is chosen only when a target exists and CheckDistance
                        // returns 0. If there is no melee skill, the main skill is chosen.
                        if(Unit.Target != null && tempSkill.CheckDistance(Unit, Unit.Target.transform.position, useMeleeRadius, 0) == 0)
                        {
                            skill = tempSkill;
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
            }

            // The Skill action set above is still undone in OnEnd when the task fails here.
            if (skill == null)
            {
                status = TaskStatus.Failure;
                return;
            }

            if (!skill.CheckTargetMode())
            {
                status = TaskStatus.Failure;
                return;
            }
            Unit.SelectSkill(skill);
            loopAnimation = false;
            isForcedToPlay = isForcedToPlayAni.Value;
            // The animation starts before Cast is called. A failed Cast replaces Play's result
            // with Failure.
            status = this.Play();
            if (skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }
        }
        public override TaskStatus OnUpdate()
        {
            // An invalid unit fails at once. Otherwise the task runs while CastingSkill is set and
            // then returns the status left by OnStart or the callbacks.
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (Unit.CastingSkill != null)
            {
                return TaskStatus.Running;
            }
            return status;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Event -= OnEvent;
            m_skeletonAnim.state.Complete -= OnComplete;
            // Restores normal animation speed and reselects the main skill, undoing the changes
            // made during the cast.
            SetAnimTimeScale(1.0f);
            Unit.CastingSkill = null;
            Unit.SelectSkill(Unit.GetMainSkill());
            Unit.Controller.UndoAction(StateID.Skill);
        }
    }
}
