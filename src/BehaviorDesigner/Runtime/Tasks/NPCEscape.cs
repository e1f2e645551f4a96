/*
 * Escape behaviour for NPCs freed in escape mode. It plays the Escape clip, moves the NPC in its
 * current direction with a speed factor of EscapeSpeed over its normal move speed, and starts a
 * three-second coroutine that deactivates the object and stops its AI. NPCs of any other free type
 * succeed at once.
 */
using UnityEngine;
using System.Collections;
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class NPCEscape : BaseAction
    {
        [Tooltip("The distance for seeking.")]
        public SharedFloat EscapeSpeed = 500.0f;

        private NPCObject npc;
        public NPCEscape()
            : base()
        {

        }
        public override void OnStart()
        {
            npc = Unit as NPCObject;
            if (npc.FreeType != NPCFreeType.Escape)
                return;
            status = this.Play("Escape");
            if (status == TaskStatus.Failure)
                return;
            // E.g. EscapeSpeed 500 with a move speed of 250 moves at factor 2.
            unit.Motion.Move(unit.CurDirection, EscapeSpeed.Value / unit.GetMoveSpeed());

            StartCoroutine(DespawnOwner());

        }
        protected IEnumerator DespawnOwner()
        {
            yield return new WaitForSeconds(3.0f);
            Despawn();
        }
        private void Despawn()
        {
            Unit.gameObject.SetActive(false);
            unit.StopAI(false);
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (npc.FreeType != NPCFreeType.Escape)
                return TaskStatus.Success;
            // Being blocked deactivates the object at once instead of waiting for the coroutine;
            // the task itself keeps returning Running.
            if (Unit.Motion.IsBlocked)
            {
                Unit.gameObject.SetActive(false);
            }
            return TaskStatus.Running;
        }
    }
}
