/*
 * Drives the movement animation for a hero under manual control and finishes when movement stops.
 * The clip name is the base state string, the facing and GetAniName, joined with underscores, and
 * it is played looping on the upper skeleton and then the main one. OnUpdate succeeds and stops
 * motion once the unit enters Boarding, or once the controller is no longer moving and the unit
 * has no entrance. It replays the clip whenever the unit marks it dirty. HeroMoveTo and
 * HeroSitMoveAni build on this class.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero/Manual")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroMoveAni : BaseAction
    {
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.Move);
        }

        public override void CreateAnimationName()
        {
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            // The main skeleton is not touched if the upper skeleton fails.
            status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            if (status == TaskStatus.Failure)
                return status;
            status = ChangeAnimation(0,AnimationName, true, false, null);
            return status;
        }

        public override void OnStart()
        {
            m_skeletonAnim.state.Complete += OnComplete;
            SetSkeletonActive(true);
            status = Play();
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            // Boarding takes priority over every other check and ends the move at once.
            if (MSUtil.CheckState(Unit.StateID, StateID.Boarding))
            {
                Unit.Motion.Stop();
                return TaskStatus.Success;
            }
            // Replays once for each animation change the unit marks, then clears the mark.
            if (Unit.IsAniDirty())
            {
                status = Play();
                Unit.ResetAniDirty();
            }
            // unit.hasEntrance keeps the task running even when the controller reports no
            // movement.
            if (Unit.Controller.IsMoving || unit.hasEntrance)
            {
                return TaskStatus.Running;
            }

            Unit.Motion.Stop();
            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            // Removes the Complete hook added in OnStart.
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
