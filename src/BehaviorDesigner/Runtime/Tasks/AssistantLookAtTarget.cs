/*
 * Turns the assistant toward its target in one tick. The unit faces left or right depending on
 * which side of FirePoint the target lies, and Body gets the matching yaw. FirePoint is then
 * rotated about z to aim at the target's Center. Without an assistant, a fire point or a target
 * nothing changes, and the task still returns Success while the unit is valid.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantLookAtTarget : BaseAction
    {
        AssistantObject _assistantObj;

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

            if (_assistantObj == null)
                return;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (_assistantObj != null && _assistantObj.FirePoint != null && Unit.Target != null)
            {
                float localX = _assistantObj.FirePoint.position.x - Unit.Target.transform.position.x;

                // A positive value means the fire point is right of the target, so the unit faces
                // left. A value of 0 counts as facing right.
                if (localX > 0)
                {
                    // Only a Right/Left swap is made. Any other CurDirection value is left as it
                    // is.
                    if (Unit.CurDirection == MSDirection.Right)
                        Unit.CurDirection = MSDirection.Left;
                }
                else
                {
                    if (Unit.CurDirection == MSDirection.Left)
                        Unit.CurDirection = MSDirection.Right;
                }

                if (Unit.CurDirection == MSDirection.Right)
                    _assistantObj.Body.transform.localRotation = Quaternion.identity;
                else
                    _assistantObj.Body.transform.localRotation = Quaternion.Euler(0, 180f, 0f);

                // ang comes from MSUtil.GetAngle between the fire point and the target's Center.
                var ang = MSUtil.GetAngle(_assistantObj.FirePoint.position, Unit.Target.Center.position);

                if (Unit.CurDirection == MSDirection.Right)
                {
                    _assistantObj.FirePoint.localRotation = Quaternion.Euler(0, 0, ang);
                }
                else
                {
                    // Facing left, the local angle becomes 180 - ang, to go with the body's 180°
                    // yaw. For example, ang 30 gives 150.
                    _assistantObj.FirePoint.localRotation = Quaternion.Euler(0, 0, 180f - ang);
                }
            }

            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
        }

    }


}
