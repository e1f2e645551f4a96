// Stand-in for the BehaviorDesigner runtime (Opsive's behaviour tree plug-in): Inverter, the decorator
// that runs its one child and gives Success where the child fails and Failure where it succeeds.
namespace BehaviorDesigner.Runtime.Tasks
{
    public class Inverter : ParentTask
    {
        public Inverter(Task task)
        {
            children.Add(task);
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus status = children[0].Execute();

            if (status == TaskStatus.Success)
            {
                return TaskStatus.Failure;
            }

            return status == TaskStatus.Failure ? TaskStatus.Success : status;
        }

        public override void OnEnd()
        {
            children[0].Abort();
        }
    }
}
