/*
 * Plays the looping "Rolling" clip on the upper skeleton while the hero boards. OnStart hides the
 * body through a coroutine, enters Boarding, stops motion and plays the clip. It asks the
 * controller to board only if the play succeeded. OnUpdate keeps running until the motion no
 * longer reports boarding. OnEnd leaves Boarding, enters Stand and fires OnHeroBoadingEnd when a
 * handler is set.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroBoarding : BaseAction
    {
        public override void CreateAnimationName()
        {
            AnimationName = "Rolling";
        }

        public override TaskStatus PlayAnimation()
        {
            // Only the upper skeleton is driven, since the body has been hidden.
            status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            return status;
        }

        public override void OnStart()
        {
            Unit.StartCoroutine(SetActiveBody(false));

            Unit.Controller.DoAction(StateID.Boarding);
            Unit.Motion.Stop();

            status = Play();
            // A failed play skips Controller.Boarding, and OnUpdate then reports Failure from the
            // stored status.
            if (status == TaskStatus.Failure)
                return;

            Unit.Controller.Boarding();
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (status == TaskStatus.Failure)
                return TaskStatus.Failure;

            // Success comes as soon as the motion stops reporting that boarding is in progress.
            if (!Unit.Motion.IsBoarding)
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            Unit.Controller.UndoAction(StateID.Boarding);
            Unit.Controller.DoAction(StateID.Stand);
            // The callback is optional, so it is invoked only when something is attached.
            if (Unit.Controller.OnHeroBoadingEnd != null)
            {
                Unit.Controller.OnHeroBoadingEnd();
            }
        }
    }
}
