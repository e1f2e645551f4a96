using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
	[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
	public class BaseConditional :  Conditional
	{
        protected MSUnitObject unit;

        protected bool isPaused;
		protected TaskStatus status;

        public MSUnitObject Unit
        {
            get { return unit; }
        }

        public BaseConditional()
		{
            status = TaskStatus.Failure;
		}

        public virtual void Init()
		{
        }
		
		public override void OnAwake()
		{
			// The tree's owner must sit on a child object of the unit, since the unit is read from
			// the parent.
			unit = Owner.transform.parent.gameObject.GetComponent<MSUnitObject>();
            // Init is called after unit is set so subclasses can cast it there.
            Init();
        }
        // Called when the task is first ticked.
        public override void OnStart() {
        }

        // Return success on every tick.
        public override TaskStatus OnUpdate(){
            // The default tick succeeds, so subclasses must override OnUpdate to check anything.
            return TaskStatus.Success;
		}
		
		// Called when the task's pause state has been changed.
		public override void OnPause(bool paused)
		{
			isPaused = paused;
		}
		
		// Called when the task is reset.
		public override void OnReset()
		{
			isPaused = false;
		}
	}
}
