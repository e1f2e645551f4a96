/*
 * Condition that decides assistant attacks through the battle's current slug. It succeeds and
 * marks this assistant as attacking when the slug reports no assistant attacking, and succeeds
 * again for an assistant already marked. Otherwise it stops this assistant's motion and fails.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
	[TaskCategory("AssistantCheck")]
	[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
	public class IsOtherAssiAttacking : BaseConditional 
	{
        private AssistantObject assiObject;
        [Tooltip("Do you want to check the first flag?")]
        public SharedBool firstFlag = false;
        public IsOtherAssiAttacking()
        {

        }

        public override void Init()
        {
            base.Init();
            assiObject = unit as AssistantObject;
        }

        public override TaskStatus OnUpdate()
        {
            if (firstFlag.Value && !Unit.IsFirstSought)
            {
                return TaskStatus.Failure;
            }
            // Without a current slug there is nothing to ask, so the check fails.
            if (Battle.Instance.CurSlug == null)
            {
                return TaskStatus.Failure;
            }
            if (!Battle.Instance.CurSlug.IsAssistantAttacking())
            {
                assiObject.AttackIng = true;
                return TaskStatus.Success; 
            }
            else
            {
                // An unmarked assistant is halted and falls through to Failure; a marked one keeps
                // succeeding.
                if (!assiObject.AttackIng)
                {
                    assiObject.Motion.Stop(null);
                } 
                else
                {
                    return TaskStatus.Success;
                }
            }
            return TaskStatus.Failure;
        }
	}
}
