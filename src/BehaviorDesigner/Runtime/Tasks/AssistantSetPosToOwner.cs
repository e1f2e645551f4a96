/*
 * When the task starts, places the assistant 10 units above its owner and clears its attacking
 * flag.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantSetPosToOwner : BaseAction
    {
        AssistantObject assistant;

        public override void OnStart()
        {
            assistant = Unit as AssistantObject;

            Vector3 pos = assistant.Owner.transform.position;
            // For example, an owner at (5,0,0) puts the assistant at (5,10,0). z follows the
            // owner.
            pos.y += 10f;
            assistant.transform.position = pos;

            assistant.AttackIng = false;
        }

    }


}
