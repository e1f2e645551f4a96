/*
 * Entry-ready task: it registers the Ready action and, for monsters, plays their ready clip once,
 * marking the unit ready and succeeding when the clip completes; a monster with no ready clip is
 * marked ready at once.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    public class Ready : BaseAction
    {
        public Ready()
            : base()
        {
        }
       
        public override void OnStart()
        {
            Unit.Controller.DoAction(StateID.Ready);
            m_skeletonAnim.state.Complete += OnComplete;
            loopAnimation = false;
            MonsterObject mob = this.Unit as MonsterObject;
            // For units that are not monsters, status is not set here, so OnUpdate returns
            // whatever status already held.
            if (mob != null)
            {
                if (string.IsNullOrEmpty(mob.Res.ReadyAniName))
                {
                    Unit.IsReady = true;
                    status = TaskStatus.Success;
                }
                else
                {
                    status = this.Play(mob.Res.ReadyAniName, false, false);
                }
            }
        }

        public override TaskStatus OnUpdate()
        {
            return status;

        }
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            Unit.IsReady = true;
            status = TaskStatus.Success;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
            Unit.Controller.UndoAction(StateID.Ready);
        }

    }
}
