/*
 * Behavior-tree action that casts a unit's skill with the upper-body skeleton. OnStart subscribes
 * to that skeleton's Spine events and requests the Skill state. CastAndPlay then chooses, selects
 * and casts a skill before playing the shot animation built by CreateAnimationName. Shot and melee
 * events fire the skill at the end of the frame through TriggerSkill. A completion whose sender
 * text contains Shot or Skill clears CastingSkill, which OnUpdate reads as success; OnUpdate also
 * recasts when the skill changes and replays on direction changes.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using Spine;
using System;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURLAttribute("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle/Hero")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting." +
        " It will return success after the wait time has elapsed.")]
    public class HeroCastSkill : BaseAction
    {
        /// <summary>
        /// When true, skillID picks the skill directly and the automatic choice in CastAndPlay is
        /// skipped.
        /// </summary>
        [Tooltip("Would you use the skill ID?")]
        public SharedBool isUseSkillID = false;

        [Tooltip("Input the skill ID.")]
        public SharedInt skillID = -1;

        [Tooltip("Input the skill level.")]
        public SharedInt level = 1;

        /// <summary>
        /// Copied into isForcedToPlay in CastAndPlay and passed on to ChangeAnimation.
        /// </summary>
        [Tooltip("Is it forced to play?")]
        public SharedBool isForcedToPlayAni = false;

        private const float kDuration = 0.3f;

        /// <summary>
        /// The skill chosen by the last CastAndPlay. TriggerSkill stops if it is null.
        /// </summary>
        private Skill skill = null;
        private MSDirection m_startAttackDir;
        /// <summary>
        /// Weapon_Rotate bone of the upper skeleton, cached in Init. Its rotation aims the skill
        /// direction in TriggerSkill.
        /// </summary>
        protected Bone weaponRotate = null;

        private readonly string[] guns = new string[] { "MachineGun" };

        public override void Init()
        {
            base.Init();
            weaponRotate = skeletonAnimUpper.skeleton.FindBone("Weapon_Rotate");
        }

        public void ChangeCacheWeapons()
        {
        }

        public void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            // Events with _Complete or Nothing in their name are ignored before the melee, shot
            // and shake checks.
            if (_args.Event.Data.Name.Contains("_Complete"))
                return;

            if (_args.Event.Data.Name.Contains("Nothing"))
                return;

            if (_args.Event.Data.Name.Contains("Event_Melee"))
            {
                // Melee and shot events both start TriggerSkill as a coroutine on the unit.
                Unit.StartCoroutine(this.TriggerSkill());
            }
            else if (_args.Event.Data.Name.Contains("Event_Shot"))
            {
                Unit.StartCoroutine(this.TriggerSkill());
            }
            else if (_args.Event.Data.Name.Contains("Event_Shake"))
            {
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
            }
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // Only completions whose sender text contains Shot or Skill end the cast. Clearing
            // CastingSkill makes OnUpdate return Success.
            if (_sender.ToString().Contains("Shot") || _sender.ToString().Contains("Skill"))
            {
                Unit.CastingSkill = null;
                status = TaskStatus.Success;
            }
        }

        /// <summary>
        /// Builds the upper-body animation name. Jumping gives Shot_, or Shot_Down_ when also
        /// sitting; sitting alone gives SitShot_ and drops the Up direction; anything else gives
        /// Shot_. Except after Shot_Down_, the direction string and _ follow, then the unit's
        /// animation name, as in Shot_&lt;direction&gt;_&lt;name&gt;.
        /// </summary>
        public override void CreateAnimationName()
        {
            string baseStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);

            aniNameBuilder.Length = 0;

            bool isDown = false;
            if (MSUtil.CheckState(Unit.StateID, StateID.Jump) == true)
            {
                aniNameBuilder.Append("Shot");
                aniNameBuilder.Append("_");

                if (MSUtil.CheckState(Unit.StateID, StateID.Sit) == true)
                {
                    aniNameBuilder.Append("Down");
                    aniNameBuilder.Append("_");
                    isDown = true;
                }
            }
            else if (MSUtil.CheckState(Unit.StateID, StateID.Sit) == true)
            {
                aniNameBuilder.Append((object)StateID.Sit);
                aniNameBuilder.Append("Shot");
                aniNameBuilder.Append("_");
                Unit.RemoveDirectionUpFromCurDirection();
            }
            else
            {
                aniNameBuilder.Append("Shot");
                aniNameBuilder.Append("_");
            }

            if (isDown == false)
            {
                // Melee and assist skills drop the Up direction before it is written.
                if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                {
                    Unit.RemoveDirectionUpFromCurDirection();
                }

                aniNameBuilder.Append(Unit.ConvertDirectionToString());
                aniNameBuilder.Append("_");
            }
            
            aniNameBuilder.Append(Unit.GetAniName());

            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            // The attack direction is recorded before the animation changes.
            this.SetStartAttackDirection();
            this.status = this.ChangeAnimation(0, AnimationName, false, this.isForcedToPlay, skeletonAnimUpper);

            if (this.status == TaskStatus.Failure)
            {
                return this.status;
            }

            // The upper model's time scale is set from the skill's AniRatio only after a change
            // that did not fail. OnEnd restores it to 1.
            this.SetAnimTimeScaleByWeaponFireRate();
            return this.status;
        }

        protected void SetStartAttackDirection()
        {
            m_startAttackDir = Unit.CurDirection;
        }

        public void SetAnimTimeScaleByWeaponFireRate()
        {
            TrackEntry trackEntry = Unit.UpperModel.state.GetCurrent(0);
            this.SetAnimTimeScale(skill.Res.AniRatio);
        }

        private IEnumerator TriggerSkill()
        {
            // The trigger is deferred to the end of the frame, and the skill field is checked
            // again after that wait.
            yield return new WaitForEndOfFrame();

            // 预防动作修改技能过快
            if (skill == null)
            {
                yield break;
            }
            // 确保动作与技能对应
            if (skill.ID == Unit.GetMainSkill().ID)
            {
                // Aiming applies only to the main skill. The weapon bone's rotation becomes the Z
                // angle of the skill direction, mirrored as 180 minus the angle when facing left;
                // for example, 30 becomes 150.
                if (weaponRotate != null)
                {
                    float angle = weaponRotate.Rotation;
                    if (MSDirectionExtensions.HasValue(Unit.CurDirection, MSDirection.Left))
                    {
                        angle = 180 - angle;
                    }
                    Unit.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
                }
                skill.UpdateWeaponPosition();
            }
           
            // 发射子弹
            this.status = skill.Trigger() != Err.Ok ? TaskStatus.Failure : this.status;
        }

        protected void SetAnimTimeScale(float _timeScale)
        {
            Unit.UpperModel.timeScale = _timeScale;
        }

        /// <summary>
        /// Picks a skill: an explicit ID, the ready assist skill, or the melee skill when the
        /// target is in reach and the main skill otherwise, or when the unit has no melee skill.
        /// The selected skill must pass its target-mode check before it is cast.
        /// </summary>
        private void CastAndPlay()
        {
            // 1.选择够释放的技能
            if (isUseSkillID.Value)
            {
                skill = Unit.GetSkill(skillID.Value);
            }
            else
            {
                // 优先判断准备技能
                if (Unit.IsAssistSkill())
                {
                    this.skill = Unit.ReadySkill;
                }
                else
                {
                    Skill meleeSkill = Unit.GetMeleeSkill();
                    // The radius is rounded to the nearest integer for non-negative values, so 2.6
                    // becomes 3 and 2.4 becomes 2.
                    int radius = (int)(Unit.GetRadius() + 0.5f);
                    if (meleeSkill != null)
                    {
                        MSUnitObject targetObj = TargetFilter.SelectNearest(Unit, 1000f, true);
                        // A CheckDistance result of 0 selects the melee skill. With no target, or
                        // any other result, the main skill is used.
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
            }

            // A missing skill or a failed target-mode check fails the task before anything is
            // selected or cast.
            if (skill == null)
            {
                status = TaskStatus.Failure;
                return;
            }

            if (skill.CheckTargetMode() == false)
            {
                status = TaskStatus.Failure;
                return;
            }

            // The skill is selected on the unit before Cast, and Play runs only after Cast returns
            // Err.Ok.
            Unit.SelectSkill(skill);

            loopAnimation = false;
            this.isForcedToPlay = isForcedToPlayAni.Value;

            if (skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }

            this.status = this.Play();
        }

        public override void OnStart()
        {
            // Handlers are attached before the CastingSkill check, so the removal in OnEnd
            // balances them even when no cast starts here.
            skeletonAnimUpper.state.Event += OnEvent;
            skeletonAnimUpper.state.Complete += OnComplete;

            // While a cast is already in progress, no new skill is chosen, and OnUpdate follows
            // that cast.
            if (Unit.CastingSkill != null)
                return;

            Unit.Controller.DoAction(StateID.Skill);

            // 更改状态
            this.CastAndPlay();
        }

        public override TaskStatus OnUpdate()
        {
            // An invalid unit fails the task.
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.CastingSkill == null)
            {
                return TaskStatus.Success;
            }

            // 状态还没有结束 目标发生变化 重新cast
            if (Unit.IsSkillChanged)
            {
                // A changed skill is recast through CastAndPlay and the unit's dirty flags are
                // cleared; the status set by CastAndPlay is returned.
                this.CastAndPlay();
                Unit.ResetAniDirty();
                return this.status;
            }

            if (Unit.IsDirChanged)
            {
                // On a direction change, a unit in the SitMove base state ends the task; any other
                // unit replays the animation.
                if (MSUtil.CheckBaseState(Unit.StateID, StateID.SitMove, Unit))
                {
                    return TaskStatus.Success;
                }

                this.status = this.Play();
                Unit.ResetAniDirty();
            }

            return TaskStatus.Running;
        }

        public override void OnPause(bool paused)
        {
            base.OnPause(paused);
        }

        public override void OnEnd()
        {
            skeletonAnimUpper.state.Event -= OnEvent;
            skeletonAnimUpper.state.Complete -= OnComplete;

            // Cleanup restores a time scale of 1, clears CastingSkill, reselects the main skill
            // and undoes the Skill action.
            this.SetAnimTimeScale(1f);
            Unit.CastingSkill = null;
            Unit.SelectSkill(Unit.GetMainSkill());

            Unit.Controller.UndoAction(StateID.Skill);
        }
    }
}
