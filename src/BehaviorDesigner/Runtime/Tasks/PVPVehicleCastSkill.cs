/*
 * Casts a vehicle skill for a SlugObject in versus play. OnStart takes the skill by id or from the
 * unit's ready skill and records the skill's index in the unit's SlugInfo. That index chooses the
 * animation name. Action skills play the animation on the main, upper and weapon skeletons and
 * fire on a shot event one frame later. Non-action skills skip the animation and fire immediately.
 * A matching Complete clears CastingSkill, and OnEnd reverts the subscriptions, time scale,
 * selected skill and Skill action.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using System;
    using UnityEngine;
    using SpineUObject = Spine.Unity.SkeletonAnimation;

    [TaskCategory("Battle/Vehicle")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class PVPVehicleCastSkill : BaseAction
    {
        private Skill _skill;
        private SlugObject _slugObj;

        [Tooltip("Would you use the skill ID?")]
        public SharedBool isUseSkillID = false;
        [Tooltip("Input the skill ID.")]
        public SharedInt skillID = -1;
        [Tooltip("Input the skill level.")]
        public SharedInt level = 1;

        [Tooltip("Is it forced to play?")]
        public SharedBool isForcedToPlayAni = false;


        /// <summary>
        /// Holds the skill's position in the SlugInfo list, or -1 when there is no ready skill. It
        /// is reassigned on every OnStart that reaches skill selection.
        /// </summary>
        private int _skillIndex = -1;

        public PVPVehicleCastSkill()
        {
        }

        public override void Init()
        {
            base.Init();
        }

        public void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            if (_args.Event.Data.Name.Contains("_Complete"))
            {
                return;
            }

            if (_args.Event.Data.Name.Contains("Nothing"))
            {
                return;
            }
            // Only shot and shake events are acted on; every other event name is ignored.
            if (_args.Event.Data.Name.Contains("Event_Shot"))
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

            // The sender must contain StandShot_Front_ or Skill, which match the names
            // CreateAnimationName produces.
            if (_sender.ToString().Contains("StandShot_Front_") || _sender.ToString().Contains("Skill"))
            {
                Unit.CastingSkill = null;
                status = TaskStatus.Success;
            }
        }

        public override void CreateAnimationName()
        {

            // -1 means the skill is not in the slug's skill list or there is no ready skill. In that
            // case AnimationName keeps its previous value.
            if (_skillIndex == -1)
            {
                return;
            }


            // Index 0 maps to Skill_1 and index 2 to Skill_3. Every other index, including 1, maps
            // to StandShot_Front_.
            if (_skillIndex == 0)
            {
                AnimationName = "Skill_1";
            }
            else if (_skillIndex == 2)
            {
                AnimationName = "Skill_3";
            }
            else
            {
                AnimationName = "StandShot_Front_";
            }


        }


        public override TaskStatus PlayAnimation()
        {
            if (_skill == null)
            {
                return TaskStatus.Failure;
            }
            // A skill without an action animation reports success immediately and leaves every
            // skeleton untouched.
            if (!_skill.Res.IsAction)
            {
                status = TaskStatus.Success;
            }
            else
            {
                status = ChangeAnimation(0, AnimationName, false, isForcedToPlay);
                if (_slugObj != null)
                {
                    //炮台动作
                    if (_slugObj.UpperModel != null && _slugObj.UpperModel.state != null)
                    {
                        // An extra skeleton plays the name only if its skeleton data contains an
                        // animation by that name, so a missing clip is skipped.
                        Spine.Animation ani = _slugObj.UpperModel.state.Data.SkeletonData.FindAnimation(AnimationName);
                        if (ani != null)
                        {
                            _slugObj.UpperModel.state.SetAnimation(0, AnimationName, false);
                        }
                    };
                    //武器动作
                    if (_slugObj.SlugWeaponSk != null)
                    {
                        Spine.Animation ani1 = _slugObj.SlugWeaponSk.state.Data.SkeletonData.FindAnimation(AnimationName);
                        if (ani1 != null)
                        {
                            _slugObj.SlugWeaponSk.state.SetAnimation(0, AnimationName, false);
                        }
                    };
                }
            }
            return status;
        }


        System.Collections.IEnumerator TriggerSkill()
        {
            // Deferred to the end of the frame so the Spine event callback completes first. The
            // skill may be gone by then.
            yield return new WaitForEndOfFrame();
            if (_skill == null)
            {
                yield break;
            }
            DoSkill();
        }

        private void DoSkill()
        {
            if (_skill == null)
            {
                return;
            }
            // Clears the skill direction's rotation before updating the weapon position and
            // triggering. A failed trigger keeps the previous status.
            Unit.SkillDirection.localRotation = Quaternion.identity;
            _skill.UpdateWeaponPosition();
            status = _skill.Trigger(Vector3.zero) == Err.Ok ? TaskStatus.Success : status;
        }

        protected void SetAnimTimeScale(float _timeScale)
        {
            Unit.MainModel.timeScale = _timeScale;
        }

        public override void OnStart()
        {
            _slugObj = Unit as SlugObject;
            m_skeletonAnim.state.Event += OnEvent;
            m_skeletonAnim.state.Complete += OnComplete;
            if (Unit.CastingSkill != null)
            {
                return;
            }
            Unit.Controller.DoAction(StateID.Skill);
            if (isUseSkillID.Value)
            {
                _skill = Unit.GetSkill(skillID.Value);
                // The unit info must be a SlugInfo here, because the as-cast result is used
                // without a check.
                SlugInfo slugInfo = Unit.GetUnitInfo() as SlugInfo;
                _skillIndex = slugInfo.GetSkillIndexByID(skillID.Value);
            }
            else
            {
                Skill readySkill = Unit.ReadySkill;
                _skill = readySkill;
                SlugInfo slugInfo = Unit.GetUnitInfo() as SlugInfo;
                // With no ready skill the index is -1, so CreateAnimationName keeps the old name,
                // and the null skill then fails the task below.
                _skillIndex = readySkill != null ? slugInfo.GetSkillIndexByID(readySkill.ID) : -1;
            }

            if (_skill == null)
            {
                status = TaskStatus.Failure;
                return;
            }

            if (!_skill.CheckTargetMode())
            {
                status = TaskStatus.Failure;
                return;
            }

            // A placed skill resets the weapon's rotation before the animation plays.
            if (_skill.Res.IsPlace && _slugObj != null)
            {
                _slugObj.SlugWeapon.transform.localRotation = Quaternion.identity;
            }

            Unit.SelectSkill(_skill);
            loopAnimation = false;
            isForcedToPlay = isForcedToPlayAni.Value;
            status = this.Play();

            if (_skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }
            // A non-action skill fires right away and clears CastingSkill, so OnUpdate returns the
            // status DoSkill set.
            if (!_skill.Res.IsAction)
            {
                DoSkill();
                Unit.CastingSkill = null;
            }
        }
        public override TaskStatus OnUpdate()
        {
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
            SetAnimTimeScale(1.0f);
            Unit.CastingSkill = null;
            Unit.SelectSkill(Unit.GetMainSkill());
            Unit.Controller.UndoAction(StateID.Skill);
        }
    }
}
