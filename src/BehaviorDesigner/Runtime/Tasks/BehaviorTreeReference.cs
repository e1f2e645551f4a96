/*
 * Declares a task that runs another behavior tree inside the current one. All of its behavior
 * comes from BehaviorReference.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Behavior Tree Reference allows you to run another behavior tree within the current behavior tree.")]
    [TaskIcon("BehaviorTreeReferenceIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=53")]
    public class BehaviorTreeReference : BehaviorReference
    {
    }
}
