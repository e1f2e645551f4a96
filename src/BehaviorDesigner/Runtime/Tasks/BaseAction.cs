/*
 * Base class for behavior-tree action tasks that play a unit's Spine skeleton animations and run
 * timed waits. OnAwake finds the MSUnitObject on the owner's parent and calls Init, which caches
 * the unit's main and upper skeleton models. Subclasses build an animation name in a reused
 * StringBuilder (state, direction, suffix from the unit) and pass it to ChangeAnimation, which
 * sets track 0 on the cached model or on every model of the unit. A start time, duration and pause
 * time give subclasses a wait that reports Running until it elapses, and the shared status field
 * carries results from animation callbacks to OnUpdate.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using System.Collections;
using System.Text;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return " +
                     "success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class BaseAction : Action
    {
        /// <summary>
        /// Set in OnAwake; most members dereference it without a null check, so they depend on
        /// OnAwake having found the component.
        /// </summary>
        protected MSUnitObject unit; // unit

        public bool m_isCanCombineWithAttack = true;

        protected bool m_isChangable = true;

        protected bool isPaused; // 일시정지 했는지

        private bool m_isDefault; // update에서 체크해서 어떤 행동 중이면 default로 돌아갈 수 있게 하기 위함
        protected string m_animType = string.Empty;
        /// <summary>
        /// Written by CreateAnimationName and read by PlayAnimation, so a name must be built before
        /// the default PlayAnimation runs.
        /// </summary>
        protected string m_animationName = string.Empty;

        // skeletonAnimation
        protected SkeletonAnimation m_skeletonAnim;
        /// <summary>
        /// Cached by CacheMainModel only when the unit has an upper model; otherwise it keeps its
        /// previous value.
        /// </summary>
        protected SkeletonAnimation skeletonAnimUpper;
        protected Locomotion m_locomotion;

        private bool m_isNoAnimType; // 애니메이션 이름을 따로 그대로 넣는 경우

        /// <summary>
        /// When true, ChangeAnimation restarts the animation even if the skeleton already plays the
        /// same name.
        /// </summary>
        protected bool isForcedToPlay;

        // timer용
        protected float waitDuration;
        /// <summary>
        /// Time.time when the wait began; TimePause moves it forward so paused time is not counted.
        /// </summary>
        protected float startTime;
        protected float pauseTime;
        /// <summary>
        /// Passed to ChangeAnimation as the loop flag by the default PlayAnimation.
        /// </summary>
        protected bool loopAnimation = true;

        /// <summary>
        /// Shared result that subclasses update from animation callbacks and coroutines and then
        /// return from OnUpdate.
        /// </summary>
        protected TaskStatus status = TaskStatus.Success;

        protected static int s_maxWeaponCount = 2;
        /// <summary>
        /// Reused for every name build; it is cleared with Length = 0 instead of being reallocated.
        /// </summary>
        protected StringBuilder aniNameBuilder = new StringBuilder(40);

        public bool IsDefault
        {
            get { return m_isDefault; }
            set { m_isDefault = value; }
        }

        public bool IsNoAnimType
        {
            set { m_isNoAnimType = value; }
        }

        protected string AnimationName
        {
            get
            {
                return m_animationName;
            }
            set
            {
                m_animationName = value;
            }
        }

        public MSUnitObject Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Builds the name from the unit's current state; subclasses override this to use their own
        /// naming scheme.
        /// </summary>
        public virtual void CreateAnimationName()
        {
            CreateAnimationName(Unit.StateID);
        }

        /// <summary>
        /// With base state string S, direction D and suffix A, the result is S + "_" + D + "_" + A,
        /// with "Shot" inserted after S only while the skill state bit is set.
        /// </summary>
        public void CreateAnimationName(StateID stateID)
        {
            string state = MSUtil.GetBaseStateStr(stateID, Unit);

            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);

            if (MSUtil.CheckState(stateID, StateID.Skill))
            {
                aniNameBuilder.Append("Shot");
            }

            aniNameBuilder.Append("_");
            aniNameBuilder.Append(ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());

            AnimationName = aniNameBuilder.ToString();
        }

        /// <summary>
        /// Returns Running when a new animation started, Success when the same name is already
        /// playing and the play is not forced, and Failure when there is no skeleton or no name.
        /// </summary>
        public virtual TaskStatus PlayAnimation()
        {
            // 애니메이션 실행
            status = ChangeAnimation(0, AnimationName, loopAnimation, isForcedToPlay);

            if (status == TaskStatus.Failure)
            {
                return status;
            }

            return status;
        }

        protected void SetSkeletonActive(bool isActive)
        {
            Unit.SetSkeletonActive(isActive);
        }

        /// <summary>
        /// Hook that subclasses subscribe to the Spine Complete event; the base does nothing.
        /// </summary>
        protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
        {

        }

        protected void OnCompleteCommon(object _sender, Spine.CompleteArgs _args, StateID stateID)
        {
            string aniName = _sender.ToString();

            if (!aniName.Contains("Shot"))
            {
                return;
            }

            if (!Unit.IsMeleeSkill() && !MSUtil.CheckState(Unit.StateID, stateID))
            {
                return;
            }
        }

        // 임시
        public virtual void WillBeEnd()
        {

        }

        // 임시
        public virtual bool IsEndState()
        {
            return true;
        }

        // up, down 방향을 제거
        protected virtual string ConvertDirectionToString()
        {
            return Unit.ConvertDirectionToString();
        }

        // 초기화
        public virtual void Init()
        {
            // Models are cached first so that ChangeAnimation has m_skeletonAnim to fall back on.
            CacheMainModel();
            m_isChangable = true;
            m_isNoAnimType = false;
        }

        // 본 캐싱
        protected void CacheMainModel()
        {
            if (Unit.MainModel != null)
            {
                m_skeletonAnim = Unit.MainModel;
            }

            if (Unit.UpperModel != null)
            {
                skeletonAnimUpper = Unit.UpperModel;
            }
        }

        // create animation name
        protected string GetAniName(bool isMainSkillFirst = false)
        {
            return Unit.GetAniName(isMainSkillFirst);
        }

        /// <summary>
        /// The name must be built before PlayAnimation, because PlayAnimation only reads
        /// AnimationName.
        /// </summary>
        protected TaskStatus Play()
        {
            CreateAnimationName();

            return PlayAnimation();
        }

        // Play when you input animName
        protected TaskStatus Play(string _aniName, bool isLoop = false, bool isForcePlay = false)
        {
            // Skips name building and plays the given name on track 0 of the cached main model,
            // not looping by default.
            return ChangeAnimation(0, _aniName, isLoop, isForcePlay);
        }

        /// <summary>
        /// Picks a skeleton (the given one, else the cached main), skips work when nothing would
        /// change, then sets the animation on track 0.
        /// </summary>
        protected TaskStatus ChangeAnimation
			(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false, SkeletonAnimation ani = null)
        {
            if (ani != null)
            {
                // A MAIN unit that is casting a skill keeps its current animation when a specific
                // skeleton is requested; this counts as Success.
                if (Unit.UnitType == UnitType.MAIN && Unit.CastingSkill != null)
                {
                    return TaskStatus.Success;
                }
            }
            else
            {
                ani = m_skeletonAnim;
            }

            if (ani == null)
            {
                return TaskStatus.Failure;
            }

            if (_aniName == null)
            {
                return TaskStatus.Failure;
            }

            // The same animation already playing counts as done unless forced, so repeated calls
            // do not restart it.
            if (!_forcePlay && ani.animationName == _aniName)
            {
                return TaskStatus.Success;
            }

            try
            {
                // Monsters and MAIN units animate only the chosen skeleton; other unit types set
                // the name on every model in ModelList, and then the chosen skeleton only serves
                // for the name check.
                if (Unit.UnitType == UnitType.Monster || Unit.UnitType == UnitType.MAIN)
                {
                    ani.state.SetAnimation(trackIndex, _aniName, _loop);
                }
                else
                {
                    for (int i = 0; i < Unit.ModelList.Count; i++)
                    {
                        Unit.ModelList[i].state.SetAnimation(trackIndex, _aniName, _loop);
                    }
                }
            }
            catch (System.ArgumentException)
            {

            }

            // Running means the animation was handed to Spine; an ArgumentException from
            // SetAnimation is swallowed and still reaches this return.
            return TaskStatus.Running;
        }

        // 캐릭터 애니메이션의 방향값에서 up-down 제거
        protected void RemoveDirectionUpFromCurDirection()
        {
            Unit.RemoveDirectionUpFromCurDirection();
        }

        /// <summary>
        /// Random.Range with floats may return either bound, for example any value from 1 to 3 for
        /// min 1 and max 3; waitTime is ignored in that case.
        /// </summary>
        protected void SetStartTime(float waitTime, bool isRandom = false, float randomWaitMin = 0.0f, float randomWaitMax = 0.0f)
        {
            startTime = Time.time;

            if (isRandom)
            {
                waitDuration = Random.Range(randomWaitMin, randomWaitMax);
            }
            else
            {
                waitDuration = waitTime;
            }
        }

        /// <summary>
        /// Pause and resume calls must be paired. Example: start 10, pause at 11, resume at 14
        /// gives start 13, so a 2-second wait ends after 15.
        /// </summary>
        protected void TimePause(bool isPause)
        {
            if (isPause == true)
            {
                pauseTime = Time.time;
            }
            else
            {
                startTime += Time.time - pauseTime;
            }
        }

        protected TaskStatus OnUpdateTime()
        {
            // The comparison is strict, so with start 10 and duration 0.5 it is still Running at
            // exactly 10.5.
            if (startTime + waitDuration < Time.time)
            {
                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Running;
            }
        }

        #region BehaviorDesigner

        public override void OnAwake()
        {
            // Requires the task owner to be a child of the unit object; the unit component is read
            // from the parent.
            Unit = Owner.transform.parent.gameObject.GetComponent<MSUnitObject>();
            Init();
        }

        public override void OnStart()
        {

        }

        /// <summary>
        /// The base task finishes at once unless the unit is invalid.
        /// </summary>
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            return TaskStatus.Success;
        }

        public override void OnFixedUpdate()
        {

        }

        public override void OnLateUpdate()
        {

        }

        public override void OnPause(bool paused)
        {
            // Only records the flag; timer compensation happens in subclasses that call TimePause.
            isPaused = paused;
        }

        public override void OnReset()
        {
            isPaused = false;
        }

        public override void OnEnd()
        {

        }

        public override float GetPriority()
        {
            return 0;
        }

        public override void OnDrawGizmos()
        {

        }

        public override void OnBehaviorComplete()
        {

        }

        #endregion // BehaviorDesigner

        /// <summary>
        /// Only monsters with a target get a result: the angle from world right to the
        /// unit-to-target vector, truncated to an int, is looked up together with the state and
        /// suffix. Every other case returns an empty string.
        /// </summary>
        protected string GetDirection(string state)
        {
            MonsterObject monster = Unit as MonsterObject;

            if (monster == null)
            {
                return string.Empty;
            }

            if (Unit.Target != null)
            {
                Vector3 targetToMonsterDir = Unit.Target.Center.position - Unit.transform.position;
                int angle = (int)MSUtil.ContAngle(Vector3.right, targetToMonsterDir);

                return monster.GetNearestAngle(angle, state, GetAniName());
            }

            return string.Empty;
        }

        /// <summary>
        /// Must be started as a coroutine; the skeleton is toggled only after the current frame has
        /// finished rendering.
        /// </summary>
        protected IEnumerator SetActiveBody(bool isActive)
        {
            yield return new WaitForEndOfFrame();

            SetSkeletonActive(isActive);
        }
    }

}
