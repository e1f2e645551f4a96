/*
 * Declares a behavior-tree action in the Battle/Hero category that adds no members of its own, so
 * everything it does comes from BaseAction.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using Spine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURLAttribute("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle/Hero")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting." +
        " It will return success after the wait time has elapsed.")]

    public class HeroUpperLogic : BaseAction
    {
    }
}
