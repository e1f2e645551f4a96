/*
 * Middle vehicle jump phase. It loops a Loop variant of the jump clip, falling back to
 * Stand_Front_ when the skeleton lacks it, and sets the upper model to its looping jump animation.
 * Animation completion is ignored here. OnUpdate succeeds on the first tick that finds IsJumping
 * false, after issuing the Jump action and setting IsJumping. It keeps Running while IsJumping is
 * already true. OnEnd advances the sub-state to End.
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
    public class VehicleJumpLoop : VehicleJumpAnim
    {
        public override TaskStatus PlayAnimation()
        {     
            string _animName = m_animationName + "Loop" + _extralNameUnderLine;
            Spine.Animation m_animation = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(_animName);
            // A missing Loop clip falls back to a standing loop instead of failing.
            if (m_animation == null)
                _animName = "Stand_Front_";
            status = ChangeAnimation(0, _animName, true, false);
            return status;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            // The IsJumping flag set in this branch is cleared later by VehicleJumpEnd.
            if (!Unit.Motion.IsJumping)
            {
                this.Unit.Controller.DoAction(StateID.Jump);

                Unit.Motion.IsJumping = true;
                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Running;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            Unit.Motion.JumpSubState = VechileSubState.Loop;

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Jump" + "_" + "Loop", true, false);
            } 
        }

        /// <summary>
        /// Replaces the base handler with nothing, so completions never change status in this
        /// phase.
        /// </summary>
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            //do nothing;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Stand", true, false);
            }

            Unit.Motion.JumpSubState = VechileSubState.End;
        }
    }
}
