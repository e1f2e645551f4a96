/*
 * Weapon action that readies an attack. OnStart sets testBool and fails if the unit is moving.
 * Otherwise it flags IsAttacking and pauses motion. When the pause succeeds and IsGFacing is set,
 * it turns the unit toward its sensor's target center and runs the motion's late update at once.
 * OnUpdate then reports the status OnStart left.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Weapon")]
[TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
[TaskIcon("{SkinColor}WaitIcon.png")]
[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
public class IWeaponAttack_Group : BaseAction
{
    [Tooltip("Stop the object's NavMeshAgent once the NavMeshAgent has reached the destination?")]
    public SharedInt skillID = -1;
    [Tooltip("Are we attacking designated direction?")]
    public SharedBool consumeMP = true;

    public SharedBool testBool = false;


    public override void OnStart()
    {
        // Set on every start, before the movement check, so it is true even when the task fails.
        testBool.Value = true;
            status = TaskStatus.Success;
            if (Unit.Motion.IsMoving())
            {
                status = TaskStatus.Failure;
                return;
            }
            // Set only after the movement check, so a moving unit is never flagged as attacking.
            Unit.Motion.IsAttacking = true; 

            if (!Unit.Motion.IsMoving())
            {
                if (Unit.Motion.Pause(true))
                {
                    if (Unit.IsGFacing)
                    {
                        Unit.Motion.LookAt(Unit.Motion.UnitBehaviorSensor.TargetCenter);
                        Unit.Motion.LookAt(Unit.Motion.UnitBehaviorSensor.TargetCenter);
                        // Runs the motion's late update inside OnStart, so the new facing is
                        // applied straight away.
                        Unit.Motion.LateUpdate();
                    }
                }
            }
    }

    /// <summary>
    /// Ends on the first tick with the status OnStart left: failure when the unit was moving.
    /// </summary>
    public override TaskStatus OnUpdate()
    {
        // An invalid unit fails, whatever status OnStart stored.
        if (!Unit.IsValid())
        {
            return TaskStatus.Failure;
        }

        if (status == TaskStatus.Success)
        {
            return TaskStatus.Success;
        }


        return status;
      

    }
}
