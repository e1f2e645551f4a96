/*
 * Drops an NPC: OnStart turns gravity on and plays the Down clip, and OnUpdate keeps the task
 * running until the motion reports the unit grounded.
 */
using UnityEngine;
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class NPCDown : BaseAction
    {
        public NPCDown()
            : base()
        {

        }
        public override void OnStart()
        {
            // Gravity stays enabled after the task ends, since nothing here turns it back off.
            Unit.Motion.EnableGravity(true);
            this.Play("Down");
        }
        public override TaskStatus OnUpdate()
        {
            if (unit.Motion.IsGrounded == false)
                return TaskStatus.Running;
            return TaskStatus.Success;
        }
    }
}
