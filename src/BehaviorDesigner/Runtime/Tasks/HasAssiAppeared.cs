/*
 * Condition that succeeds while the owning assistant unit reports HasAppeared, after an optional
 * first-flag gate; the unit is found and cast once on awake, then read on every tick.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
	[TaskCategory("AssistantCheck")]
	[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
	public class HasAssiAppeared : BaseConditional
	{
     
        private AssistantObject assiObject;
		[Tooltip("Do you want to check the first flag?")]
		public SharedBool firstFlag = false;

        public HasAssiAppeared()
        {

        }

        /// <summary>
        /// Runs from BaseConditional.OnAwake after unit is taken from the owner's parent, so the
        /// cast sees that component.
        /// </summary>
        public override void Init()
        {
            base.Init();
            assiObject = unit as AssistantObject;
        }

        public override TaskStatus OnUpdate(){
            if (firstFlag.Value && !Unit.IsFirstSought)
            {
                return TaskStatus.Failure;
            }
            return assiObject.HasAppeared ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}
