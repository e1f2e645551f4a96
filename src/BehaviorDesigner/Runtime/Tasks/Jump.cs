/*
 * Jump task: it puts the unit into the Jump action, plays a jump animation and launches a vertical
 * or forward jump, then reports success once the unit lands. Monsters whose resource data disables
 * the initial jump skip all of this and succeed at once. The animation name is built per unit
 * kind: monsters use their state name, and other units compose state, optional Shot, direction and
 * a suffix. OnStart subscribes to the skeleton's Complete event and registers the Jump action, and
 * OnEnd undoes both, so the two must stay paired.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class Jump : BaseAction
    {
        [Tooltip(" is jump Moving x")]
        public SharedBool JumpMoveX = false;
        private bool initialJump = true;
        public Jump()
            : base()
        {
        }
        public override void CreateAnimationName()
        {
            //モンスター
            MonsterObject monster = this.Unit as MonsterObject;
            if (this.Unit as MonsterObject != null)
            {
                // Monsters name their clip after the raw state ID, with no direction or suffix.
                AnimationName = this.Unit.StateID.ToString();
                return;
            }

            //主角
            StateID state = MSUtil.GetBaseState(Unit.StateID);
            // Move is removed from the base state so the clip name does not depend on whether the
            // unit is also moving horizontally.
            state = MSUtil.RemoveState(state, StateID.Move);
            string baseStateStr = MSUtil.GetBaseStateStr(state, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            if (Unit.UnitType != UnitType.NPC)
            {
                if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
                    aniNameBuilder.Append("Shot");
            }
            aniNameBuilder.Append("_");
            // The Up bit is cleared on the unit's direction itself, not only in the name, so later
            // reads of CurDirection no longer see it.
            if (Unit.CurDirection.HasValue(MSDirection.Up))
            {
                Unit.CurDirection ^= MSDirection.Up;
            }
            aniNameBuilder.Append(this.ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();

        }

        public override TaskStatus PlayAnimation()
        {
            // loopAnimation is cleared before playing; JumpSit and Ready also clear it before their
            // first play.
            loopAnimation = false;
            status = base.PlayAnimation();
            return status;
        }
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            this.OnCompleteCommon(_sender, _args, StateID.Move);
        }
        public override void OnStart()
        {
            MonsterObject monster = this.Unit as MonsterObject;
            if (monster != null)
            {
                // Stored so that OnUpdate also returns success immediately for such monsters.
                initialJump = monster.Res.InitialJump;
                if (initialJump == false)
                {
                    status = TaskStatus.Success;
                    return;
                }
            }
            Unit.Controller.DoAction(StateID.Jump);
            m_skeletonAnim.state.Complete += OnComplete;
            status = this.Play();
            if (status == TaskStatus.Failure)
                return;
            // A jump already in progress is not relaunched; the task just waits for it to finish.
            if (Unit.Motion.IsJumping)
                return;
            // With JumpMoveX the jump also carries the unit forward, and landing is then detected
            // by a ground collision test rather than by the IsJumping flag.
            if (JumpMoveX.Value == true)
            {
                Unit.Motion.FrontJump((float)Unit.GetUnitInfo().GetJumpHeight());
            }
            else
            {
                Unit.Motion.Jump(Unit.GetUnitInfo().GetJumpHeight());
            }
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (initialJump == false)
            {
                return TaskStatus.Success;
            }
            if (Unit.IsAniDirty())
            {
                status = this.Play();
                Unit.ResetAniDirty();
            }
            if (JumpMoveX.Value == true)
            {
                if (MSUtil.IsOnGroundCollision(Unit.Center.position, Unit.Motion.CharacterHeight) == true)
                {
                    // The jumping flag and motion are cleared here because this path ends on the
                    // collision check rather than on the motion clearing IsJumping.
                    Unit.Motion.IsJumping = false;
                    Unit.Motion.Stop();
                    return TaskStatus.Success;
                }
                return TaskStatus.Running;
            }
            if (Unit.Motion.IsJumping == false)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
            Unit.Controller.UndoAction(StateID.Jump);
        }
    }
}
