/*
 * Final vehicle movement phase. It plays an End variant of the move clip when present, otherwise
 * succeeds at once, and starts the upper model's move-end animation. OnUpdate succeeds as soon as
 * the unit is jumping and replays the animation when the unit marks it dirty. Otherwise it waits
 * for the clip to complete. OnEnd clears the move sub-state, undoes the Move action and any active
 * Skill state, and removes the completion handler through the base.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle/Manual")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleMoveEnd : VehicleMoveAni
    {
        public override TaskStatus PlayAnimation()
        {
            // For example, m_animationName Move_Front_ with an empty suffix looks up
            // Move_Front_End.
            string _animName = m_animationName + "End" + _extralNameUnderLine;
            Spine.Animation m_animation = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(_animName);
            if (m_animation != null)
                status = ChangeAnimation(0, _animName, false, false);
            else
                status = TaskStatus.Success;
            return status;
        }

        public override void OnStart()
        {
            base.OnStart();
            Unit.Motion.MoveSubState = VechileSubState.End;
            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Move" + "_" + "End", false, false);
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            // A jump ends this phase with Success before any replay is attempted.
            if (Unit.Motion.IsJumping)
                return TaskStatus.Success;



            // Replaying can change status. A missing End clip makes it Success on this same tick.
            if (Unit.IsAniDirty())
            {
                status = this.Play();
                Unit.ResetAniDirty();

            }

            // status becomes Success through a missing clip or through OnComplete.
            if (status == TaskStatus.Success) return TaskStatus.Success;
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            Unit.Motion.MoveSubState = VechileSubState.None;
            Unit.Controller.UndoAction(StateID.Move);
            base.OnEnd();
            if (MSUtil.CheckState(this.Unit.StateID, StateID.Skill))
            {
                this.Unit.Controller.UndoAction(StateID.Skill);
            }
        }
    }
}
