/*
 * Horizontal movement task, also extended by SitMoveTo. OnStart registers the Move action and a
 * shake handler, then does one of three things: it runs a monster's entry move over its initial
 * move distance, moves toward the target, or moves in the facing direction. OnUpdate ends the task
 * when the unit is blocked, leaves the Move state, reaches fire range of the target, or has
 * covered the configured distance from startPos. OnEnd removes the event handler and stops motion.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class MoveTo : BaseAction
    {
        [Tooltip("The distance for moving.")]
        public SharedFloat distance;
        [Tooltip("Is moving to target?")]
        public SharedBool isMoveToTarget = true;
        [Tooltip("Do you want to reverse the moving direction?")]
        public SharedBool isReverse = false;
        [Tooltip("Do you want to look toward yourself's direction?")]
        public SharedBool isLookTowardMyDirection = true;
        [Tooltip("Is for skill range?")]
        public SharedBool isForSkillRange = true;
        [Tooltip("Random distance offset for checking.")]
        public SharedInt randDistanceOffset = 0;
        [Tooltip("Is moving into Screen?")]
        public SharedBool isMoveIntoScreen = false;
        [Tooltip("Is move Back?")]
        public SharedBool isMoveBack = false;
        protected float initialMove = 0f;
        protected string moveSound = string.Empty;
        protected Vector3 startPos = Vector3.zero;
        [Tooltip("Return failure by blocked?")]
        public SharedBool needReturnFailureByBlocked = false;
        public MoveTo()
            : base()
        {
        }

        public override void CreateAnimationName()
        {
			// NPCs use a fixed clip name; other units build one from their state.
			if(Unit.UnitType == UnitType.NPC)
			{
				AnimationName = "Move_Front_";
			}
			else
			{

				string baseStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
				aniNameBuilder.Length = 0;
				aniNameBuilder.Append("Stand");
				aniNameBuilder.Append(baseStateStr);
				// Moving back forces the skeleton unflipped, so the Back clip always faces the
				// same way.
				if(isMoveBack.Value == true){
					aniNameBuilder.Append("Back");
					Unit.MainModel.skeleton.FlipX = false;
				}
				// In a Skill state the Shot name is passed to GetDirection, whose result becomes
				// the whole name; otherwise an underscore and the suffix are appended.
				if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
				{
					aniNameBuilder.Append("Shot");
					string animationName = this.GetDirection(aniNameBuilder.ToString());
					aniNameBuilder = new System.Text.StringBuilder(animationName);
				}
				else
				{
					aniNameBuilder.Append("_");
					aniNameBuilder.Append(GetAniName());
				}
				AnimationName = aniNameBuilder.ToString();
			}
        }
        public override TaskStatus PlayAnimation()
        {
            status = base.PlayAnimation();
            if (status == TaskStatus.Failure)
            {
                return status;
            }
            // Monsters also trigger their Enable sound when the move clip starts.
            MonsterObject mob = this.Unit as MonsterObject;
            if (mob != null)
            {
                SoundController._instance.Get(mob.GetSkeletonAniPath(), "Enable");
            }
            return status;
        }
        protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            // Animation events whose names contain Event_Shake give a short camera shake on both
            // axes.
            if (_args.Event.Data.Name.Contains("Event_Shake"))
            {
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
            }
        }
       public virtual void DoAction()
        {
           Unit.Controller.DoAction(StateID.Move);
        }
        public override void OnStart()
        {
			this.DoAction();
            m_skeletonAnim.state.Event += OnEvent;
            // In entry mode a monster with no positive InitialMove succeeds without playing or
            // moving; non-monsters fall through to the normal path.
            if (isMoveIntoScreen.Value == true)
            {
                MonsterObject monster = this.Unit as MonsterObject;
                if (monster != null)
                {
                    if (monster.Res.InitialMove > 0f)
                        initialMove = monster.Res.InitialMove;
                    else
                    {
                        status = TaskStatus.Success;
                        return;
                    }
                }
            }
            status = this.Play();
            if (status == TaskStatus.Failure)
                return;
            if (initialMove > 0f) //初期移動
            {
                // Left moves toward negative x, every other direction toward positive x; e.g.
                // InitialMove 3 facing Left from x 10 targets x 7.
                int dirNum = Unit.CurDirection == (MSDirection.Left) ? -1 : 1;
                startPos = Unit.transform.position;

                MonsterObject monster = this.Unit as MonsterObject;
                if (monster != null)
                {
                    // Speed factor that scales normal speed to AppearSpeed: AppearSpeed 6 with
                    // move speed 3 gives 2.0; an AppearSpeed of 0 or less keeps 1.0.
                    float appearSpeed = monster.Res.AppearSpeed > 0 ? monster.Res.AppearSpeed / monster.GetMoveSpeed() : 1.0f;
                    MSUtil.MoveToPoint(Unit, Unit.transform.position.x + (dirNum) * initialMove, false, true, null, appearSpeed);
                }
                else
                {
                    MSUtil.MoveToPoint(Unit, Unit.transform.position.x + (dirNum) * initialMove, false, true, null, 1.0f);
                }
            }
            else
            {
                startPos = Unit.transform.position;
                // Stored on the unit so that OnUpdate's arrival and range checks use the same
                // offset.
                Unit.DistanceOffset = Random.Range(0, randDistanceOffset.Value);
                if (this.isMoveToTarget.Value == true)
                {
                    //目標までの移動
                    if (Unit.Target == null)
                        return;
                    MSUtil.MoveToPoint(Unit, Unit.Target.transform.position.x, this.isReverse.Value, this.isLookTowardMyDirection.Value);
                }
                else
                {
                    //そのままの向きで移動
                    MSUtil.Move(Unit, this.isReverse.Value, this.isLookTowardMyDirection.Value);
                }
            }
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            // In entry mode success depends only on covering initialMove from startPos, and the
            // unit is marked ready at that point.
            if (isMoveIntoScreen.Value == true)
            {
                if (initialMove > 0f)
                {
                    if (MSUtil.IsArrived(Unit, startPos, initialMove) == false)
                        return TaskStatus.Running;
                    Unit.IsReady = true;
                    return TaskStatus.Success;
                }
                else
                    return TaskStatus.Success;
            }
            // Blocked movement ends the task, with failure only if needReturnFailureByBlocked is
            // set.
            if (Unit.Motion.IsBlocked)
                return this.needReturnFailureByBlocked.Value == true ? TaskStatus.Failure : TaskStatus.Success;
            // Another action that takes the unit out of Move ends this task with success.
            if (MSUtil.CheckState(Unit.StateID, StateID.Move) == false)
                return TaskStatus.Success;

            if (!MSUtil.CheckState(this.Unit.StateID, StateID.Skill))
                this.Play();
            if (this.isMoveToTarget.Value == true)
            {
                //目標までの移動
                if (Unit.Target == null)
                    return TaskStatus.Failure;
                if (this.isForSkillRange.Value == true)
                {
                    if(MSUtil.IsInFireRange(Unit, Unit.Target.transform.position, Unit.DistanceOffset) == false)
                        return TaskStatus.Running;
                }
                else
                {
                    // The arrival distance is an absolute difference, e.g. distance 5 with offset
                    // 2 stops 3 away from startPos.
                    float delta = Mathf.Abs(distance.Value - Unit.DistanceOffset);
                    if (MSUtil.IsArrived(Unit, startPos, delta) == false)
                        return TaskStatus.Running;
                }
            }
            else
            {
                float delta = Mathf.Abs(distance.Value - Unit.DistanceOffset);
                if (MSUtil.IsArrived(Unit, startPos, delta) == false)
                    return TaskStatus.Running;
            }
            Unit.Motion.Stop();
            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Event -= OnEvent;
            Unit.Motion.Stop();
        }
    }
}
