/*
 * Behavior tree action that, when it starts, makes the unit face left, but only if its current
 * direction includes Right. Slug units turn their model directly, and other units turn through
 * their motion component. A unit that does not face right is left as it is.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]

    public class TurnLeft : BaseAction
    {
        public override void OnStart()
		{
			if (Unit.CurDirection.HasValue( MSDirection.Right))          
			{
				if (Unit.UnitType == UnitType.Slug)
				{
					SlugObject _slug = Unit as SlugObject;
					_slug.SetModelDirection(MSDirection.Left);
				}
				else
					Unit.Motion.LookAt(MSDirection.Left);
			}

		}
    }
}
