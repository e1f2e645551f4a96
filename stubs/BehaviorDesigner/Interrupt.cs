// Stand-in for the BehaviorDesigner runtime (Opsive's behaviour tree plug-in): the Interrupt parent task.
// It runs its child; once DoInterrupt(status) is called while it runs (PerformInterruption does so), it stops
// the child and ends with that status.
namespace BehaviorDesigner.Runtime.Tasks
{
    public class Interrupt : ParentTask
    {
        private TaskStatus interruptStatus;

        public Interrupt(params Task[] tasks)
        {
            children.AddRange(tasks);
        }

        public void DoInterrupt(TaskStatus status)
        {
            if (started)
            {
                interruptStatus = status;
            }
        }

        public override void OnStart()
        {
            interruptStatus = TaskStatus.Inactive;
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus status = interruptStatus;

            if (status == TaskStatus.Inactive && children.Count > 0)
            {
                status = children[0].Execute();
            }

            // An interruption raised during the child's tick ends this task in the same tick.
            return interruptStatus != TaskStatus.Inactive ? interruptStatus : status;
        }

        public override void OnEnd()
        {
            if (children.Count > 0)
            {
                children[0].Abort();
            }
        }
    }
}
