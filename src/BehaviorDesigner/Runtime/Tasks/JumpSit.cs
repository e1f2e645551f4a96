/*
 * Landing task: it plays a Jump_Down or JumpShot_Down clip with a jump sound, starts a zero-height
 * jump if the unit is not already airborne, and succeeds once the unit's motion reports it is no
 * longer jumping. The skeleton Complete handler is added in OnStart and removed in OnEnd.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class JumpSit : BaseAction
    {
        public JumpSit()
            : base()
        {
        }

        public override void CreateAnimationName()
        {
            aniNameBuilder.Length = 0;
            // The shot variant is used only for non-NPC units in a Skill state.
            if (Unit.UnitType != UnitType.NPC && MSUtil.CheckState(Unit.StateID, StateID.Skill))
                aniNameBuilder.Append("JumpShot_Down");
            else
                aniNameBuilder.Append("Jump_Down");
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            status = base.PlayAnimation();
            // The sound plays even when the animation result is Failure.
            MasterAudio.PlaySound("e_jump_hero");
           
            return status;
        }
        private void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args,StateID.JumpSit);
        }

        public override void OnStart()
        {
     
            m_skeletonAnim.state.Complete += OnComplete;
            loopAnimation = false;
            status = this.Play();
            if (status == TaskStatus.Failure)
                return;
            if (Unit.Motion.IsJumping)
                return;
            // Height 0 puts the unit into the jumping motion without lift, so OnUpdate waits on
            // IsJumping exactly as after a real jump.
            unit.Motion.Jump(0);
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (Unit.Motion.IsJumping)
                return TaskStatus.Running;
            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
        }

    }
}
