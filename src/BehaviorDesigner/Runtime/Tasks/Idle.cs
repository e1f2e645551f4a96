/*
 * A Stand variant that forces the unit into the Idle state for a timed wait. The wait uses
 * waitTime and the optional random range. The unit's resource idle clip plays looping when one is
 * named, and motion is stopped. Updating comes from Stand, and OnEnd leaves the Idle state.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class Idle : Stand
    {
        public override void OnStart()
        {
            // The forced action enters Idle regardless of the state the unit is currently in.
            Unit.Controller.DoForceAction(StateID.Idle);
            SetStartTime(waitTime.Value, randomWait.Value, randomWaitMin.Value,randomWaitMax.Value);
            // When no idle clip is named, Play is skipped and status keeps its earlier value.
            if(Unit.ResUnit.IdleName != string.Empty)
            {
                status = Play(Unit.ResUnit.IdleName, true, false);
            }

            Unit.Motion.Stop();
        }

        public override void OnEnd()
        {
            Unit.Controller.UndoAction(StateID.Idle);
        }
    }
}
