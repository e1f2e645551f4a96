/*
 * Parents the assistant under its owner and keeps it hopping between the local positions in
 * RandomPosList, taken in cycling order. Each hop in RandomFly tweens localPosition linearly with
 * HOTween, waits, and starts the next coroutine. The shared index keeps the last point between
 * runs. For the whole task the CharController is off. OnEnd stops the routine, kills the tweens,
 * turns the controller back on and restores the old parent.
 */
using System.Collections;
using BehaviorDesigner.Runtime.Tasks;
using Holoville.HOTween;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantFlyRandom : BaseAction
    {
        public SharedFloat DurTime = 1;
        public SharedFloat FlyTime = 1;

        public SharedInt index = 0;
        public SharedVector3[] RandomPosList;

        Vector3 _startPos;
        Vector3 _endPos;

        AssistantObject _assistantObj;
        Coroutine _flyRoutine;
        Transform _startParent;

        public override void OnStart()
        {
            // An empty list ends as Failure through OnUpdate and keeps GetEndPoint from taking a
            // modulo by zero.
            if (RandomPosList == null || RandomPosList.Length == 0)
            {
                status = TaskStatus.Failure;
                return;
            }

            _assistantObj = Unit as AssistantObject;

            // Without an assistant nothing is changed or started, so OnEnd has nothing to restore.
            if (_assistantObj == null)
                return;

            Unit.Motion.CharController.enabled = false;
            // The old parent is saved so OnEnd can put the unit back.
            _startParent = Unit.transform.parent;
            Unit.transform.parent = _assistantObj.Owner.transform;
            // z is held at -5 in the owner's space, both here and for every tween target.
            Unit.transform.localPosition = new Vector3(0, 0, -5);

            _flyRoutine = Unit.StartCoroutine(RandomFly());
        }

        IEnumerator RandomFly()
        {
            TweenParms param = new TweenParms();
            var pos = GetEndPoint();
            pos.z = -5;
            param.Prop("localPosition", pos);
            param.Ease(EaseType.Linear);
            HOTween.To(Unit.transform, FlyTime.Value, param);
            // The wait covers the tween plus DurTime, so DurTime is the rest at each point. For
            // example, FlyTime 1 and DurTime 2 give a hop every 3 s.
            yield return new WaitForSeconds(FlyTime.Value + DurTime.Value);

            _flyRoutine = Unit.StartCoroutine(RandomFly());
        }

        public Vector3 GetEndPoint()
        {
            // Steps to the next index and wraps around. For example, with 3 points and index 2: 3
            // % 3 = 0, so the next point is RandomPosList[0].
            index.Value = ++index.Value % RandomPosList.Length;
            return RandomPosList[index.Value].Value;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;

            if (status == TaskStatus.Failure)
                return TaskStatus.Failure;

            return TaskStatus.Running;
        }


        public override void OnEnd()
        {
            // Cleanup runs only when the routine was started, which is exactly the case where
            // OnStart changed the parent and controller.
            if (_flyRoutine != null)
            {
                Unit.StopCoroutine(_flyRoutine);
                _flyRoutine = null;
                HOTween.Kill(Unit.transform);
                Unit.Motion.CharController.enabled = true;
                Unit.transform.parent = _startParent;
            }
        }
    }


}
