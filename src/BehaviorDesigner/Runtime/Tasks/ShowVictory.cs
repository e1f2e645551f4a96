/*
 * Plays the Victory animation in a loop on the upper skeleton and succeeds after a set number of
 * completed loops. OnStart subscribes to the upper skeleton's Complete event and starts the
 * SetActiveBody(false) coroutine. It also stops motion, disables the controller, ends any skill
 * and sets the Victory state before playing. OnEnd unsubscribes.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using UnityEngine;
    using SpineUObject = Spine.Unity.SkeletonAnimation;

    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle/Hero")]
    public class ShowVictory : BaseAction
    {
        [Tooltip("How many times need you to play?")]
        public SharedInt repeatCount = 5;

        public ShowVictory()
        {
        }
        protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // The SharedInt's own value is decremented, so it is used up: starting from 5, success
            // comes on the fifth completion and the value is left at 0.
            repeatCount.Value--;
            if (repeatCount.Value <= 0)
            {
                status = TaskStatus.Success;
            }
        }
        public override void CreateAnimationName()
        {
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append("Victory");
            AnimationName = aniNameBuilder.ToString();
        }
        public override TaskStatus PlayAnimation()
        {
            // Track 0 of the upper skeleton, with looping on and forcing off.
            status = ChangeAnimation(0, AnimationName, true, false, skeletonAnimUpper);
            return status;
        }

        public override void OnStart()
        {
            skeletonAnimUpper.state.Complete += OnComplete;
            Unit.StartCoroutine(SetActiveBody(false));
            if (Unit.Motion != null)
            {
                Unit.Motion.Stop();
            }
            Unit.Controller.enabled = false;
            Unit.Controller.OnSkillEnd();
            Unit.StateID = StateID.Victory;
            status = this.Play();
        }

        public override TaskStatus OnUpdate()
        {
            return status;

        }
        public override void OnEnd()
        {
            skeletonAnimUpper.state.Complete -= OnComplete;
        }
    }
}
