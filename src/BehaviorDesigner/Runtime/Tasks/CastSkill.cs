/*
 * Casts a unit's skill from a behavior tree and reports whether it succeeded. OnStart puts the
 * controller into the skill state and subscribes to the main skeleton's Spine Event and Complete
 * callbacks. It then resolves the skill by ID or from the ready skill, checks its target mode and,
 * if asked, its range, and casts it. A skill without an action is triggered at the end of the
 * frame; otherwise a shot animation plays, sped up or slowed to the skill's animation ratio. Melee
 * and shot events in that animation trigger the skill, and a completed shot or skill animation
 * clears the unit's casting skill and sets Success. OnEnd undoes the subscriptions, the time
 * scale, the selected skill and the skill state.
 */
using Spine;
using System.Collections;
using System.Text;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return " +
                     "success after the wait time has elapsed.")]
    [TaskCategory("Battle")]
    public class CastSkill : BaseAction
    {
        private const float kDuration = 0.3f;

        [Tooltip("Input the skill ID.")]
        public SharedInt skillID;
        [Tooltip("Input the skill level.")]
        public SharedInt level = 1;
        [Tooltip("Is it forced to play?")]
        public SharedBool isForcedToPlayAni = false;
        [Tooltip("Do you need check the skill distance?")]
        public SharedBool needCheckSkillDistance = false;
        [Tooltip("Do you need revert the result?")]
        public SharedBool isRevertSkillCheck = false;

        /// <summary>
        /// Resolved in OnStart; while null, TriggerSkill and time scaling do nothing.
        /// </summary>
        private Skill skill;

        private MSDirection m_startAttackDir;

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// The order of checks matters: a name containing "_Complete" or "Nothing" is dropped
        /// first, so an event named "Event_Shot_Complete" triggers nothing.
        /// </summary>
        public virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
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
                // The trigger runs as a coroutine on the unit and waits until the end of the frame
                // before firing.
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

        /// <summary>
        /// Any completed animation whose sender string contains "Shot" or "Skill" ends the cast,
        /// and OnUpdate then returns Success.
        /// </summary>
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            string aniName = _sender.ToString();

            if (aniName.Contains("Shot") || aniName.Contains("Skill"))
            {
                Unit.CastingSkill = null;
                status = TaskStatus.Success;
            }
        }

        /// <summary>
        /// Builds a shot prefix from the state bits. Jump gives "JumpShot", plus "_Down" when Sit
        /// is also set. Otherwise Sit gives "Squat"; without Sit, Move adds "Stand" before the base
        /// state string. Both of these then get "Shot" appended.
        /// </summary>
        public override void CreateAnimationName()
        {
            string state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);

            aniNameBuilder.Length = 0;

            bool bIsRemoveDirectionUp = false;
            if (MSUtil.CheckState(Unit.StateID, StateID.Jump))
            {
                aniNameBuilder.Append("JumpShot");

                // 흥인지문이랑 남대문 구간에서 올라가면서 쏘는 경우 위치 상 아래쪽으로 쏘라고 요청함(airShot -> jumpShotDown)
                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    aniNameBuilder.Append("_");
                    aniNameBuilder.Append("Down");

                    bIsRemoveDirectionUp = true;
                }
            }
            else
            {
                if (MSUtil.CheckState(Unit.StateID, StateID.Sit))
                {
                    aniNameBuilder.Append("Squat");
                }
                else
                {
                    if (MSUtil.CheckState(Unit.StateID, StateID.Move))
                    {
                        aniNameBuilder.Append("Stand");
                    }

                    aniNameBuilder.Append(state);
                }

                aniNameBuilder.Append("Shot");
            }

            // 스킬에서만 작동
            if (aniNameBuilder.ToString().Contains("Shot"))
            {
                // 타겟과 사용자 유닛의 위치를 기준으로 무기에서 사용할 방향 String을 구한다.
                string str = GetDirection(aniNameBuilder.ToString());
                if (str != string.Empty)
                {
                    // This replaces the shared builder object; later builds reuse the new one
                    // after clearing it.
                    aniNameBuilder = new StringBuilder(str);
                }
            }
            else
            {
                if (!bIsRemoveDirectionUp)
                {
                    if (Unit.IsMeleeSkill() || Unit.IsAssistSkill())
                    {
                        RemoveDirectionUpFromCurDirection();
                    }
                }

                aniNameBuilder.Append("_");
                aniNameBuilder.Append(GetAniName());
            }

            AnimationName = aniNameBuilder.ToString();
        }

        // 방향 문자열 얻어옴
        private string GetDirectionString()
        {
            string animName = string.Empty;

            //  target이 있는 경우
            if (Unit.Target != null)
            {
                Vector3 targetToMonsterDir = Unit.Target.Center.position - Unit.transform.position;
                int angle = (int)MSUtil.ContAngle(Vector3.right, targetToMonsterDir);

                // Angle buckets in degrees: 350 to 10 and 160 to 190 keep the facing direction, 75
                // to 105 is "Top", 255 to 285 is "Down", 190 to 255 and 285 to 350 are
                // "DownFront". The rest (10 to 75 and 105 to 160) is "FrontUp", so 45 gives
                // "FrontUp". Boundaries go to the first branch that matches, so 190 counts as
                // horizontal.
                if (350 <= angle || angle <= 10 || 160 <= angle && angle <= 190)
                {
                    animName = ConvertDirectionToString();
                }
                else if ((angle <= 105 && angle >= 75))
                {
                    animName = "Top";
                }
                else if ((angle <= 285 && angle >= 255))
                {
                    animName = "Down";
                }
                else if ((angle <= 255 && angle >= 190 || angle <= 350 && angle >= 285))
                {
                    animName = "DownFront";
                }
                else
                {
                    animName = "FrontUp";
                }
            }
            else
            {
                animName = ConvertDirectionToString();
            }

            return animName;
        }

        /// <summary>
        /// Never loops, whatever loopAnimation holds. The time scale is also applied when the
        /// result is Success because the same animation was already playing.
        /// </summary>
        public override TaskStatus PlayAnimation()
        {
            SetStartAttackDirection();

            // 애니메이션 실행
            status = ChangeAnimation(0, AnimationName, false, isForcedToPlay);

            if (status == TaskStatus.Failure)
            {
                return status;
            }

            SetStartAttackDirection();
            SetAnimTimeScaleByWeaponFireRate();

            return status;
        }

        /// <summary>
        /// Waits for the end of the frame. Only a failed Trigger changes status, to Failure; a
        /// successful one leaves it as it is.
        /// </summary>
        private IEnumerator TriggerSkill()
        {
            yield return new WaitForEndOfFrame();

            if (skill == null)
            {
                yield break;
            }

            status = skill.Trigger() != Err.Ok ? TaskStatus.Failure : status;
        }

        protected void SetStartAttackDirection()
        {
            m_startAttackDir = Unit.CurDirection;
        }

        /// <summary>
        /// Reads track 0 of Unit.MainModel rather than the cached skeleton. The scale is EndTime /
        /// AniRatio, so EndTime 0.6 and AniRatio 0.3 give 2, which plays the animation twice as
        /// fast.
        /// </summary>
        public void SetAnimTimeScaleByWeaponFireRate()
        {
            Spine.TrackEntry trackEntry = Unit.MainModel.state.GetCurrent(0);
            if (trackEntry == null)
            {
                return;
            }

            if (skill == null)
            {
                return;
            }

            SetAnimTimeScale(trackEntry.EndTime / skill.Res.AniRatio);
        }

        protected void SetAnimTimeScale(float _timeScale)
        {
            Unit.MainModel.timeScale = _timeScale;
        }

        #region BehaviorDesigner

        public override void OnStart()
        {
            // This and the subscriptions come before every early return, so OnEnd's unsubscribe
            // and UndoAction always have a match.
            Unit.Controller.DoAction(StateID.Skill);

            m_skeletonAnim.state.Event += OnEvent;
            m_skeletonAnim.state.Complete += OnComplete;

            // If a skill is already casting, nothing else is set up; status keeps its earlier
            // value and OnUpdate waits while CastingSkill is set.
            if (Unit.CastingSkill != null)
            {
                return;
            }

            if (skillID.Value > 0)
            {
                skill = Unit.GetSkill(skillID.Value);
            }
            else
            {
                skill = Unit.ReadySkill;
            }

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

            // A nonzero result from the range check is treated as out of range.
            if (needCheckSkillDistance.Value &&
                MSUtil.IsSkillInFireRange(skill.ID, Unit, Unit.Target) != 0)
            {
                status = isRevertSkillCheck.Value ? TaskStatus.Success : TaskStatus.Failure;
                return;
            }

            Unit.SelectSkill(skill);

            loopAnimation = false;
            isForcedToPlay = isForcedToPlayAni.Value;

            // 타겟 등록
            Unit.Motion.LookAtTarget();

            // A failed cast ends the task without playing anything.
            if (skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }

            // Direct Attack
            if (!skill.Res.IsAction)
            {
                // Skills without an action fire directly, and clearing CastingSkill lets OnUpdate
                // return status at once.
                Unit.StartCoroutine(TriggerSkill());

                Unit.CastingSkill = null;
            }
            else
            {
                // Normally Running; the Complete callback later switches status to Success, and
                // shot events trigger the skill.
                status = Play();
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            // Running is reported while any casting skill remains on the unit, whatever status
            // holds.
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

            // 애니메이션 변속 해제
            SetAnimTimeScale(1);

            Unit.CastingSkill = null;
            Unit.SelectSkill(Unit.GetMainSkill());

            Unit.Controller.UndoAction(StateID.Skill);
        }

        #endregion // BehaviorDesigner
    }

}
