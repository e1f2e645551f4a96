/*
 * Casts a vehicle skill for a SlugObject and keeps it running for its attack duration while the
 * vehicle moves. CastAndPlay picks the skill by id or uses the ready skill, and maps its SlugInfo
 * index to an animation name. It then aims placed weapons, records the start time, plays the
 * animation, starts an optional directing effect and calls Cast. OnUpdate ends the task when
 * CastingSkill is cleared, a trigger succeeds or AttackTime milliseconds pass. Until then it swaps
 * loop animations as the base state changes and recasts or replays on skill or direction changes.
 * OnEnd unlocks the weapon and restores time scale, main skill and action state.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using System;
    using UnityEngine;
    using SpineUObject = Spine.Unity.SkeletonAnimation;

    [TaskCategory("Battle/Vehicle")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleCastSkill : BaseAction
    {
        private Skill _skill;
        private SlugObject _slugObj;
        /// <summary>
        /// The Time.time at which the last cast started. It is compared with AttackTime, which is
        /// in milliseconds.
        /// </summary>
        public float _durTime;

        private SkillDirecting _fireDirecting;

        /// <summary>
        /// The base state whose loop animation was played last.
        /// </summary>
        public StateID IntenalState;

        [Tooltip("Would you use the skill ID?")]
        public SharedBool isUseSkillID = false;
        [Tooltip("Input the skill ID.")]
        public SharedInt skillID = -1;
        [Tooltip("Input the skill level.")]
        public SharedInt level = 1;

        [Tooltip("Is it forced to play?")]
        public SharedBool isForcedToPlayAni = false;


        private int _skillIndex = -1;

        public VehicleCastSkill()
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
            if (_args.Event.Data.Name.Contains("Event_Shot"))
            {
                Unit.StartCoroutine(TriggerSkill());
            }
            else if (_args.Event.Data.Name.Contains("Event_Shake"))
            {
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
            }

        }

        protected void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // Completion counts only after the attack time has elapsed: a cast at 10.0 s with
            // AttackTime 500 succeeds from 10.5 s.
            if (_sender.ToString().Contains("StandShot_Front_") || _sender.ToString().Contains("Skill"))
            {
                if (_durTime + Unit.CastingSkill.Res.AttackTime / 1000f <= Time.time)
                {
                    status = TaskStatus.Success;
                }
            }
        }

        public override void CreateAnimationName()
        {

            if (_skillIndex == -1)
            {
                return;
            }

            // Index 0 maps to Skill_1 and index 2 to Skill_3. Any other valid index maps to
            // Stand_Front_.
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
                AnimationName = "Stand_Front_";
            }


        }


        public override TaskStatus PlayAnimation()
        {
            if (_skill == null)
            {
                return TaskStatus.Failure;
            }
            // While the main skill is cast during a move or a jump, the main skeleton keeps its
            // current animation, and only the upper and weapon skeletons change.
            if (_skill == _skill.Owner.GetMainSkill() && (MSUtil.CheckState(Unit.StateID, StateID.Move) || MSUtil.CheckState(Unit.StateID, StateID.Jump)))
            {
            }
            else
            {
                //待机动作是动态加载的，要检查一下，防止出错；
                Spine.Animation ani = _slugObj.MainModel.state.Data.SkeletonData.FindAnimation(AnimationName);
                if (ani != null)
                {
                    status = ChangeAnimation(0, AnimationName, false, isForcedToPlay);
                }

            }

            if (_slugObj != null)
            {
                //炮台动作
                if (_slugObj.UpperModel != null && _slugObj.UpperModel.state != null)
                {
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

            return status;
        }

        /// <summary>
        /// Plays a named animation on each skeleton that contains it, with the given loop flag.
        /// Unlike PlayAnimation, it never changes status.
        /// </summary>
        public void PlayAnim(string animName, bool loop)
        {

            Spine.Animation ani = _slugObj.MainModel.state.Data.SkeletonData.FindAnimation(animName);
            if (ani != null)
            {
                ChangeAnimation(0, animName, loop, isForcedToPlay);
            }

            if (_slugObj != null)
            {
                //炮台动作
                if (_slugObj.UpperModel != null && _slugObj.UpperModel.state != null)
                {
                    Spine.Animation ani1 = _slugObj.UpperModel.state.Data.SkeletonData.FindAnimation(animName);
                    if (ani1 != null)
                    {
                        _slugObj.UpperModel.state.SetAnimation(0, animName, loop);
                    }
                };
                //武器动作
                if (_slugObj.SlugWeaponSk != null)
                {
                    Spine.Animation ani1 = _slugObj.SlugWeaponSk.state.Data.SkeletonData.FindAnimation(animName);
                    if (ani1 != null)
                    {
                        _slugObj.SlugWeaponSk.state.SetAnimation(0, animName, loop);
                    }
                };
            }
        }

        System.Collections.IEnumerator TriggerSkill()
        {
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
            Unit.SkillDirection.localRotation = Quaternion.identity;
            _skill.UpdateWeaponPosition();
            status = _skill.Trigger(Vector3.zero) == Err.Ok ? TaskStatus.Success : status;
        }

        protected void SetAnimTimeScale(float _timeScale)
        {
            Unit.MainModel.timeScale = _timeScale;
        }

        private void CastAndPlay()
        {
            // A cast already in progress fails the task here.
            if (Unit.CastingSkill != null)
            {
                status = TaskStatus.Failure;
                return;
            }
            if (isUseSkillID.Value)
            {
                _skill = Unit.GetSkill(skillID.Value);
                SlugInfo slugInfo = Unit.GetUnitInfo() as SlugInfo;
                _skillIndex = slugInfo.GetSkillIndexByID(skillID.Value);
            }
            else
            {
                Skill readySkill = Unit.ReadySkill;
                _skill = readySkill;
                SlugInfo slugInfo = Unit.GetUnitInfo() as SlugInfo;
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


            if (_skill.Res.IsPlace && _slugObj != null)
            {
                // Placed skills aim the weapon skeleton by facing: no rotation when facing right,
                // and 180 degrees about Z otherwise.
                if (_slugObj.CurDirection.HasValue(MSDirection.Right))
                {
                    _slugObj.SlugWeaponSk.transform.localRotation = Quaternion.identity;
                }
                else
                {
                    _slugObj.SlugWeaponSk.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 180.0f);
                }
            }
            // AttackTime is measured from this moment.
            _durTime = Time.time;

            Unit.SelectSkill(_skill);
            loopAnimation = false;
            isForcedToPlay = isForcedToPlayAni.Value;
            status = this.Play();

            // A positive DirectingEffect id starts a directing effect anchored on the skill's cast
            // effect, or on the unit when the skill has none.
            if (_skill.Res.DirectingEffect > 0)
            {
                _fireDirecting = DirectingManager.instance.GetDirecting(_skill.Res.DirectingEffect);
                if (_fireDirecting != null)
                {
                    if (_skill.CastEffect != null)
                    {
                        _fireDirecting.Init(_skill.CastEffect);
                    }
                    else
                    {
                        _fireDirecting.Init(Unit.gameObject);
                    }
                    _fireDirecting.On();
                }
            }

            if (_skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }

            // After a successful Cast, CastingSkill is the skill being cast. A skill that cannot
            // move stops the vehicle, and a placed skill locks the weapon until OnEnd.
            if (!Unit.CastingSkill.Res.IsMove)
            {
                _slugObj.Motion.Stop();
            }
            if (Unit.CastingSkill.Res.IsPlace)
            {
                _slugObj.LockWeapon = true;
            }
            // Non-action skills fire immediately. Only those with AttackTime 0 clear CastingSkill,
            // while timed ones keep it set so OnUpdate waits out the duration.
            if (!_skill.Res.IsAction)
            {
                DoSkill();
                if (Unit.CastingSkill.Res.AttackTime == 0)
                {
                    Unit.CastingSkill = null;
                }
            }
            // Only casts of the unit's current main skill increase FiredBulletCount.
            if (_skill.ID == Unit.GetUnitInfo().CurMainSkillID)
            {
                Unit.FiredBulletCount++;
            }
        }

        public override void OnStart()
        {
            _slugObj = Unit as SlugObject;

            m_skeletonAnim.state.Event += OnEvent;
            m_skeletonAnim.state.Complete += OnComplete;

            //技能未完成时，不能再释放技能。
            if (Unit.CastingSkill != null)
            {
                return;
            }
            Unit.Controller.DoAction(StateID.Skill);
            CastAndPlay();
            // Because IntenalState starts as Skill, the first timed non-main update plays the loop
            // for the real base state.
            IntenalState = StateID.Skill;
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.CastingSkill == null)
            {
                return TaskStatus.Success;
            }
            if (status == TaskStatus.Success)
            {
                return TaskStatus.Success;
            }
            // Only timed, non-action, non-main skills follow the base state. For example, Move
            // plays Move_Front_Loop, and each change is handled once through IntenalState.
            if (_skill != _skill.Owner.GetMainSkill() && !_skill.Res.IsAction && _skill.Res.AttackTime > 0)
            {
                StateID bs = MSUtil.GetBaseState(Unit.StateID, Unit);
                if (bs != IntenalState)
                {
                    //状态变换
                    if (bs == StateID.Move)
                    {
                        PlayAnim("Move_Front_Loop", true);
                    }
                    else if (bs == StateID.Jump)
                    {
                        PlayAnim("Jump_Front_Loop", true);
                    }
                    else
                    {
                        PlayAnim("Stand_Front_", true);
                    }
                    IntenalState = bs;
                }
            }

            // AttackTime 0 sets no limit here. Otherwise success comes once Time.time reaches
            // _durTime plus AttackTime/1000.
            if (Unit.CastingSkill.Res.AttackTime != 0 && _durTime + Unit.CastingSkill.Res.AttackTime / 1000f <= Time.time)
            {
                return TaskStatus.Success;
            }
            // A skill change runs CastAndPlay again only when this task's skill is the current
            // main skill, and then clears the animation dirty flags.
            if (Unit.IsSkillChanged && _skill.ID == Unit.GetUnitInfo().CurMainSkillID)
            {
                CastAndPlay();
                Unit.ResetAniDirty();
                return status;
            }
            // A direction change ends the task in the SitMove base state. Otherwise the main
            // skill's animation is replayed for the new facing.
            if (Unit.IsDirChanged)
            {
                //贝希摩斯 前蹲轮廓效果不正常
                if (MSUtil.CheckBaseState(Unit.StateID, StateID.SitMove, Unit))
                {
                    return TaskStatus.Success;
                }
                else
                {
                    if (_skill.ID == Unit.GetUnitInfo().CurMainSkillID)
                    {
                        status = this.Play();
                        Unit.ResetAniDirty();
                    }
                }
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            // _slugObj must have been set, meaning Unit was a SlugObject when OnStart ran. The
            // main skill is reselected by CurMainSkillID.
            _slugObj.LockWeapon = false;
            m_skeletonAnim.state.Event -= OnEvent;
            m_skeletonAnim.state.Complete -= OnComplete;
            SetAnimTimeScale(1.0f);
            Unit.CastingSkill = null;
            Unit.SelectSkill(Unit.GetUnitInfo().CurMainSkillID);
            Unit.Controller.UndoAction(StateID.Skill);
        }
    }

}
