/*
 * Final vehicle jump phase. It plays an End variant of the jump clip when the skeleton has one,
 * otherwise succeeds at once, and switches the upper model to its jump-end animation. OnEnd tears
 * the jump down. It clears IsJumping, undoes the Jump action and returns the upper model to Stand.
 * It then clears the jump sub-state and undoes an active Skill state.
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
    public class VehicleJumpEnd : VehicleJumpAnim
    {
        public override TaskStatus PlayAnimation()
        {        
            // For example, m_animationName Jump_Front_ with an empty suffix looks up
            // Jump_Front_End.
            string _animName = m_animationName + "End" + _extralNameUnderLine;
            Spine.Animation m_animation = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(_animName);
            // A skeleton without this clip skips the phase by reporting Success.
            if (m_animation != null)
                status = ChangeAnimation(0, _animName, false, false);
            else
                status = TaskStatus.Success;
            return status;
        }

        public override void OnStart()
        {
            // The base OnStart subscribes to completion, checks the skill and plays this clip
            // before the sub-state is set.
            base.OnStart();
            Unit.Motion.JumpSubState = VechileSubState.End;

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Jump" + "_" + "End", false, false);
            } 
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Clears the flag that VehicleJumpLoop set when it issued the jump.
            Unit.Motion.IsJumping = false;
            Unit.Controller.UndoAction(StateID.Jump);
            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Stand", true, false);
            }
            Unit.Motion.JumpSubState = VechileSubState.None;

            if (MSUtil.CheckState(this.Unit.StateID, StateID.Skill))
            {
                this.Unit.Controller.UndoAction(StateID.Skill);
            }
        }
    }
}
