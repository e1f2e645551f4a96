/*
 * Starts an animation on the task's unit, either by a StateID name or by a raw animation name,
 * then reports status from the elapsed wait time.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Animation")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
	public class Play : BaseAction
	{
        [Tooltip("Play animation by state name or animation name.")]
        public SharedString targetName;
        [Tooltip("Use the state name.")]
        public SharedBool isUseStateName = false;
        [Tooltip("Is loop?")]
        public SharedBool isLoop = true;
        [Tooltip("The amount of time to wait.")]
        public SharedFloat waitTime = 1;
        [Tooltip("Do you want to ignore dead?")]
        public SharedBool needIgnoreDead = false;

        public override void OnStart ()
		{
            // Starts the wait clock before the animation call, so the wait covers the whole play.
            SetStartTime(waitTime.Value);

            if (isUseStateName.Value)
            {
                // System.Enum.Parse throws when targetName is not a StateID member name.
                StateID state = (StateID)System.Enum.Parse(typeof(StateID), targetName.Value);
                CreateAnimationName(state);
                status = ChangeAnimation(0, AnimationName, isLoop.Value);
            }
            else
            {
                // Treats targetName directly as the animation name; the task status comes from
                // that call's result.
                status = Play(targetName.Value, isLoop.Value, false);
            }
        }

        public override TaskStatus OnUpdate()
		{
            // With needIgnoreDead set, unit validity is not checked; only the wait time is.
            if (needIgnoreDead.Value)
            {
                return OnUpdateTime();
            }
			
			// A unit that fails IsValid fails the task at once, before the wait time is checked.
			if(Unit.IsValid() == false)
			{
				return TaskStatus.Failure;
			}
			
            return OnUpdateTime();
        }
	}
	
}
