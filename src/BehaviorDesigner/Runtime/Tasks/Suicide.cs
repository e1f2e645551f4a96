/*
 * Calls Battle.Instance.Suicide for the task's unit when the task starts, then succeeds on its
 * first update.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle")]
    public class Suicide : BaseAction
    {
        public Suicide()
        {
        }

        public override void OnStart()
        {
            Battle.Instance.Suicide(Unit);
        }

        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }
}
