/*
 * Moves a hero horizontally to its target's x and stops once the target is within fire range.
 * OnStart does nothing more if the hero is already moving. Otherwise it plays the move clip and,
 * when a target exists, issues the move. OnUpdate fails if the path is blocked or the target is
 * gone. It succeeds once the motion has stopped or the target is in range.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroMoveTo : HeroMoveAni
    {
        public override void OnStart()
        {
            m_skeletonAnim.state.Complete += OnComplete;
            // An ongoing move is not restarted, so no clip is played and no new destination is
            // set.
            if (Unit.Motion.IsMoving())
                return;
            status = Play();
            if (status == TaskStatus.Failure)
                return;
            if (Unit.Target == null)
                return;

            // Only the target's x is used as the destination.
            MSUtil.MoveToPoint(Unit, Unit.Target.transform.position.x, false, true);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;

            if (Unit.Target == null)
                return TaskStatus.Failure;

            if (Unit.IsAniDirty())
            {
                status = Play();
                Unit.ResetAniDirty();
            }

            // If the motion has already stopped, the range test is skipped and the task succeeds
            // even when the target is still out of range.
            if (Unit.Motion.IsMoving())
            {
                if (!MSUtil.IsInFireRange(Unit, Unit.Target))
                    return TaskStatus.Running;
                
            }

            Unit.Motion.Stop();
            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            // HeroMoveAni's OnEnd removes the Complete hook, and motion is then stopped in case
            // the task ended mid-move.
            base.OnEnd();
            Unit.Motion.Stop();
        }
    }
}
