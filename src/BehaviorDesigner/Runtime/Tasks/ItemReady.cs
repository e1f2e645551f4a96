/*
 * Plays "Item_Ready" once on the main skeleton while an item is in the air. OnUpdate keeps running
 * until the motion reports that it is grounded, then forces the Stand state and returns Failure.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Item")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class ItemReady : BaseAction
    {
        public override void Init()
        {
            base.Init();
        }

        public override void CreateAnimationName()
        {
            AnimationName = "Item_Ready";
        }

        public override TaskStatus PlayAnimation()
        {
            // The clip is not looped and not forced, and only the main skeleton is driven.
            status = ChangeAnimation(0,AnimationName, false, false, null);
            return status;
        }

        public override void OnStart()
        {
            status = Play();
        }


        public override TaskStatus OnUpdate()
        {
            if (Unit.Motion.IsGrounded)
            {
                // Landing forces Stand, and the Failure result hands control back to the rest of
                // the tree.
                Unit.Controller.DoForceAction(StateID.Stand);
                return TaskStatus.Failure;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
