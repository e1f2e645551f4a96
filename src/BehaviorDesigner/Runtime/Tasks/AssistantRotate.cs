/*
 * When the task starts, reparents the assistant's SkillDirection under its Body with identity
 * local rotation, so it follows the body's turning. The task then runs until the unit is no longer
 * valid.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantRotate : BaseAction
    {
        public SharedFloat Speed = 1;

        AssistantObject _assistantObj;

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

            if (_assistantObj == null)
                return;

            if (_assistantObj.Body != null)
            {
                // Assigning the parent keeps the world position. Identity local rotation then
                // lines SkillDirection up with Body.
                _assistantObj.SkillDirection.parent = _assistantObj.Body.transform;
                _assistantObj.SkillDirection.localRotation = Quaternion.identity;
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            // The task never succeeds on its own and must be stopped from outside.
            return TaskStatus.Running;

        }

        public override void OnEnd()
        {
        }


    }


}
