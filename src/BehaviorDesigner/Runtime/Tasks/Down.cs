/*
 * Puts the unit into the Down state and plays the looping "Down" animation. The task then runs
 * until the unit is grounded and succeeds; it fails if the unit becomes invalid.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

  namespace BehaviorDesigner.Runtime.Tasks
{
  [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
  [TaskIcon("{SkinColor}WaitIcon.png")]
  [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement")]
    public class Down : BaseAction
    {
        public override void Init()
        {
            base.Init();
        }

        public override void OnStart()
        {
            Unit.Controller.DoAction(StateID.Down);

            status = Play("Down", true, false);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (!unit.Motion.IsGrounded)
                return TaskStatus.Running;
            else
            {
                return TaskStatus.Success;
            }
        }
    }

}
