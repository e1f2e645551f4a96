/*
 * Plays an NPC's rescued clip once, facing the controlled unit, and succeeds when the clip
 * completes. Event_Action events during the clip make the NPC drop its item and play the Enable
 * sound. Status is set to Running in OnStart and to Success by OnComplete, and OnUpdate returns it
 * unless the unit has become invalid.
 */
using UnityEngine;
using Spine;
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class NPCRescued : BaseAction
    {
        private NPCObject npc;

        public NPCRescued()
            : base()
        {

        }
        public override void OnStart()
        {
            m_skeletonAnim.state.Complete += OnComplete;
            m_skeletonAnim.state.Event += OnEvent;
            npc = Unit as NPCObject;
            MSUnitObject controllerUnit = Battle.Instance.CurController;
            if (controllerUnit != null)
            {
                // The NPC is unflipped when the controller is at or to the left of it and flipped
                // otherwise; with no controller the current flip is kept.
                if (controllerUnit.transform.position.x <= this.unit.transform.position.x)
                {
                    this.unit.MainModel.skeleton.flipX = false;
                }
                else
                {
                    this.unit.MainModel.skeleton.flipX = true;
                }
            }
            unit.Motion.Stop();
            this.Play(npc.Res.RescuedAniName, false, false);
            status = TaskStatus.Running;
        }

        protected void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            if (_args.Event.Data.Name.Contains("Event_Action"))
            {
                // The drop happens once per Event_Action event, so a clip with several such events
                // drops several times.
                npc.DropItem();
                SoundController._instance.GetEvent(npc.Res.SkeletonAnimationPath, "Enable");
            }
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            status = TaskStatus.Success;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            return status;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            m_skeletonAnim.state.Complete -= OnComplete;
            m_skeletonAnim.state.Event -= OnEvent;
        }
    }
}
