/*
 * Condition that succeeds while the owning assistant unit reports IsTimeOut, with the same
 * first-flag gate and the same cast on awake as the HasAppeared check.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;


namespace BehaviorDesigner.Runtime.Tasks
{
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
	[TaskCategory("AssistantCheck")]
	[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
	public class IsAssiTimeOut : BaseConditional
	{
        private AssistantObject assiObject;
        [Tooltip("Do you want to check the first flag?")]
        public SharedBool firstFlag = false;
        public IsAssiTimeOut()
        {

        }
        public override void Init()
        {
            base.Init();
            assiObject = unit as AssistantObject;
        }

        /// <summary>
        /// With firstFlag set, a unit whose IsFirstSought is false fails at once, before the
        /// assistant's timeout state is read.
        /// </summary>
        public override TaskStatus OnUpdate(){
            if (firstFlag.Value && !Unit.IsFirstSought)
            {
                return TaskStatus.Failure;
            }
            return assiObject.IsTimeOut ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}
