/*
 * Plays a jump animation and starts the jump itself. Monsters use their raw state name as the
 * clip, and skip the jump with Success when their resource disables InitialJump. Heroes build the
 * name from the base state without Move, then "Shot" when in Skill and not an Ally, then the
 * facing without Up, then GetAniName. OnStart enters Jump, hooks OnComplete, plays the upper and
 * main skeletons, then launches a forward jump or a vertical jump unless one is already under way.
 * OnUpdate replays the clip when the unit flags it dirty. It ends on ground contact for forward
 * jumps, or when IsJumping clears for vertical ones.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskCategory("Movement/Hero")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class HeroJump : BaseAction
    {
        [Tooltip(" is jump Moving x")]
        public SharedBool JumpMoveX = false;

        /// <summary>
        /// Starts true and is overwritten only for monsters. While it is false, OnUpdate returns
        /// Success straight away.
        /// </summary>
        bool initialJump = true;

        public override void CreateAnimationName()
        {
            MonsterObject monsterObj = Unit as MonsterObject;
            if (monsterObj != null)
            {
                AnimationName = Unit.StateID.ToString();
                return;
            }


            var baseState = MSUtil.GetBaseState(Unit.StateID);
            // Move is removed from the base state, so a unit that jumps while moving gets the
            // plain jump clip name.
            baseState = MSUtil.RemoveState(baseState, StateID.Move);
            var state = MSUtil.GetBaseStateStr(baseState, Unit);
            aniNameBuilder.Length = 0;
            // The state value itself is appended, in its ToString form.
            aniNameBuilder.Append(baseState);
            // Allies never get the "Shot" suffix.
            if (Unit.UnitType != HeroUnitType.Ally && MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                aniNameBuilder.Append("Shot");
            }

            aniNameBuilder.Append("_");

            //计算角色方向时会有上方，但是做动作的时候只播可左右的动作
            if(Unit.CurDirection.HasValue(MSDirection.Up))
            {
                // XOR clears only the Up bit, because the check above has just confirmed it is
                // set. This changes Unit.CurDirection itself, so later code also sees the facing
                // without Up.
                Unit.CurDirection = Unit.CurDirection ^ MSDirection.Up;
            }

            aniNameBuilder.Append(ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            // The main skeleton is tried only after the upper one succeeds, and the first failure
            // is returned.
            status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            if (status == TaskStatus.Failure)
                return status;

            status = ChangeAnimation(0,AnimationName, true, false, null);
            return status;
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.Move);
        }

        public override void OnStart()
        {
            MonsterObject temp = Unit as MonsterObject;
            if (temp != null)
            {
                initialJump = temp.Res.InitialJump;
                if (!initialJump)
                {
                    status = TaskStatus.Success;
                    return;
                }
            }

            SetSkeletonActive(true);

            Unit.Controller.DoAction(StateID.Jump);

            m_skeletonAnim.state.Complete += OnComplete;

            status = Play();
            if (status == TaskStatus.Failure)
            {
                return;
            }

            // A jump that is already running is not restarted, though its animation is still
            // played again.
            if (Unit.Motion.IsJumping)
                return;

            // FrontJump takes a float, hence the cast of the configured jump height.
            if (JumpMoveX.Value)
                Unit.Motion.FrontJump((float)Unit.GetUnitInfo().GetJumpHeight());
            else
                Unit.Motion.Jump(Unit.GetUnitInfo().GetJumpHeight(), null);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (!initialJump)
            {
                return TaskStatus.Success;
            }

            // The clip is replayed once for each change the unit marks, then the flag is cleared
            // so it does not replay every frame.
            if (Unit.IsAniDirty())
            {
                status = Play();
                Unit.ResetAniDirty();
            }
            if (JumpMoveX.Value)
            {
                // Forward jumps finish on ground collision rather than on the motion's own flag,
                // so IsJumping is cleared here and the motion is stopped.
                if(MSUtil.IsOnGroundCollision(Unit.Center.position, Unit.Motion.CharacterHeight))
                {
                    Unit.Motion.IsJumping = false;
                    Unit.Motion.Stop();
                    return TaskStatus.Success;
                }
                return TaskStatus.Running;
            }
            else
            {
                if (!Unit.Motion.IsJumping)
                {
                    return TaskStatus.Success;
                }
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            // Removes the handler added in OnStart and leaves the Jump state.
            m_skeletonAnim.state.Complete -= OnComplete;
            Unit.Controller.UndoAction(StateID.Jump);
        }
    }
}
