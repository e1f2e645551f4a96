/*
 * Behavior-tree action that shows or hides the unit's main model when it starts, following the
 * shared isActive flag, and then reports success on its first update.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURLAttribute("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle/Hero")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting." +
        " It will return success after the wait time has elapsed.")]
    public class ActiveMainModel : BaseAction
    {
        [Tooltip("Will you set it to active?")]
        public SharedBool isActive = false;

        public override void OnStart() {
            GameObject mainModelNode = Unit.MainModel.gameObject;
            // SetActive is called only when the model's activeSelf differs from the wanted value,
            // so a model already in the right state is left untouched.
            if (isActive.Value == false && mainModelNode.activeSelf) {
                mainModelNode.SetActive(false);
            }
            else if (isActive.Value && mainModelNode.activeSelf == false) {
                mainModelNode.SetActive(true);
            }
        }

        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }
}
