/*
 * Idle task for NPCs: it plays the NPC's stand clip and, for NPCs of the fixed free type, runs
 * until OnUpdateTime reports the time is up; NPCs of any other free type succeed on the first
 * update.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class NPCStand : BaseAction
    {
        private NPCObject npc;
        public NPCStand()
            : base()
        {

        }
        public override void OnStart()
        {
            npc = Unit as NPCObject;
            // The result is kept in status; OnUpdate still runs its checks when Play fails.
            status = this.Play(npc.Res.StandAniName);
            if (status == TaskStatus.Failure)
            {
                return;
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (npc.FreeType != NPCFreeType.Fixed)
                return TaskStatus.Success;
            // keep running until the task time has elapsed
            return OnUpdateTime();
        }
    }
}
