/*
 * Copies three shared boolean flags from the behavior tree onto the NPC unit when the task starts,
 * then reports success on its first update, so it works as a one-step setter for the NPC's meeting
 * and release flags.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class ChangeNPCStatus : BaseAction
    {
        private NPCObject npc;
        /// <summary>
        /// Shared values are read only in OnStart, so changes made to them while the task runs do
        /// not reach the NPC.
        /// </summary>
        public SharedBool HasMeetHero = false;
        public SharedBool HasReleased = false;
        public SharedBool Releasing = false;
        public ChangeNPCStatus()
            : base()
        {

        }
        public override void OnStart()
        {
            npc = Unit as NPCObject;
            npc.HasMeetHero = HasMeetHero.Value;
            npc.HasReleased = HasReleased.Value;
            npc.Releasing = Releasing.Value;
        }
        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }
}
