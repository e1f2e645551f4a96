/*
 * Flies the assistant in a straight tween from a start point to an end point over FlyTime seconds.
 * OnStart snaps the unit to its owner and gets both points from the virtual GetStartPoint and
 * GetEndPoint. Subclasses override these. OnStart then places the unit at the start and begins
 * TweenPosition. The tween moves the transform. OnUpdate only watches for arrival at posEnd and
 * returns Running until then.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Math = System.Math;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantFly : BaseAction
    {
        public SharedVector3 EndPos = Vector3.zero;
        public SharedVector3 StartPos = Vector3.zero;
        public SharedBool UseUnitPos = false; 
        public SharedFloat FlyTime = 1;

        Vector3 posStart;
        Vector3 posEnd;

        AssistantObject _assistantObj;

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

            // The snap to the owner comes first because, with UseUnitPos, both offsets are added
            // to the unit's position, which is now the owner's. For example, owner at (100,0,0)
            // and StartPos (0,50,0) give a start of (100,50,0).
            Unit.transform.position = _assistantObj.Owner.transform.position;
            // Both points are taken before the unit moves to posStart, so EndPos is also relative
            // to the owner, not to the start point.
            posStart = GetStartPoint();
            posEnd = GetEndPoint();
            Unit.transform.position = posStart;

            var dis = posEnd.y - posStart.y;

            TweenPosition.Begin(Unit.gameObject, FlyTime.Value, posEnd);
        }

        public virtual Vector3 GetStartPoint()
        {
            var pos = StartPos.Value;
            // With UseUnitPos false, StartPos is used as an absolute world position.
            if (UseUnitPos.Value)
            {
                pos = Unit.transform.position + StartPos.Value;
            }

            return pos;
        }

        public virtual Vector3 GetEndPoint()
        {
            var pos = EndPos.Value;
            if (UseUnitPos.Value)
            {
                pos = Unit.transform.position + EndPos.Value;
            }

            return pos;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;

            // Arrival is tested by MSUtil.VectorIntEqual against posEnd, with Vector3.one * 10 as
            // the last argument.
            if (MSUtil.VectorIntEqual(Unit.transform.position, posEnd, Vector3.one * 10))
                return TaskStatus.Success;

            return TaskStatus.Running;
        }


        public override void OnEnd()
        {
        }

    }


}
