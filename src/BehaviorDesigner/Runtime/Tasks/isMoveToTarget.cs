/*
 * Distance condition for the owning assistant: with TargetOwner set it tests horizontal distance
 * to assiObject.Owner, otherwise vertical distance to assiObject.Target, against the shared
 * thresholds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
[TaskCategory("AssistantCheck")]
[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
public class isMoveToTarget : BaseConditional {
    private AssistantObject assiObject;
    public SharedBool TargetOwner;
    public SharedBool CheckMoving;
    public SharedInt CheckHeight;
    public SharedInt Distance;
    public isMoveToTarget()
    {

    }
    public override void Init()
    {
        base.Init();
        assiObject = unit as AssistantObject;
    }

    public override TaskStatus OnUpdate()
    {
        if (TargetOwner.Value)
        {
            // With CheckMoving set, an assistant already moving to its owner succeeds without a
            // distance test.
            if (CheckMoving.Value && assiObject.MovingToOwner)
            {
                return TaskStatus.Success;
            }
            // Strictly greater: owner at x=1, assistant at x=5 and Distance 3 give 4 > 3, so
            // Success; a gap of exactly 3 fails.
            return (Mathf.Abs(assiObject.transform.position.x - assiObject.Owner.transform.position.x) > Distance.Value) ? TaskStatus.Success : TaskStatus.Failure;
        }
        else
        {
            if (assiObject.Target != null)
            {
                // Inclusive bound: a height gap of 2 with CheckHeight 2 succeeds.
                return (Mathf.Abs(assiObject.transform.position.y - assiObject.Target.transform.position.y) <= CheckHeight.Value) ? TaskStatus.Success : TaskStatus.Failure;
            }
            return TaskStatus.Failure;
        }
    }
}
}
