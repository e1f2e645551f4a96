/*
 * Flies the assistant horizontally across the top of the view in the direction its owner faces. It
 * overrides both point getters of AssistantFly. The start x is the camera's left or right view
 * edge, the y is the task transform's y plus FlyAddHeight, and z is 0. The end is the start moved
 * by DirectionOffsetX times _dir. The unit's CurDirection and rotation are set from the owner to
 * match.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantFlyFixedDirection : AssistantFly
    {
        public SharedFloat FlyAddHeight;

        public SharedFloat DirectionOffsetX;

        private AssistantObject _assistantObj;

        private int _dir = 1;

        public override Vector3 GetStartPoint()
        { 
            return CalViewStartPos();
        }

        public override Vector3 GetEndPoint()
        {
            return CalViewEndPos();
        }

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

            // Without an assistant, base.OnStart is skipped, so no fly begins.
            if (_assistantObj == null)
                return;

            base.OnStart();
        }

        public Vector3 CalViewStartPos()
        {
            var mainCam = Camera.main;

            // Without a main camera the start is the origin, and the end is the origin moved by
            // DirectionOffsetX.
            if (mainCam == null)
                return Vector3.zero;

            var pos = transform.position;
            pos.y += FlyAddHeight.Value;
            pos.z = 0;

            Unit.CurDirection = _assistantObj.Owner.CurDirection;

            // Facing left starts at the right edge (viewport x = 1) with _dir = -1, so the flight
            // runs leftward. Facing right starts at the left edge and runs rightward.
            if (_assistantObj.Owner.CurDirection.HasValue(MSDirection.Left))
            {
                _dir = -1;

                Unit.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                pos.x = mainCam.ViewportToWorldPoint(new Vector3(1f, 1f, mainCam.nearClipPlane)).x;
            }
            else
            {
                _dir = 1;
                
                Unit.transform.localRotation = Quaternion.identity;
                pos.x = mainCam.ViewportToWorldPoint(new Vector3(0f, 1f, mainCam.nearClipPlane)).x;
            }

            var posRes = pos;
            posRes.x = pos.x;

            return posRes;
        }

        public Vector3 CalViewEndPos()
        {
            // Calls CalViewStartPos again, which also refreshes _dir. For example, facing right
            // with start x = -8 and offset 20 gives an end x of 12.
            var pos = CalViewStartPos();
            pos.x += DirectionOffsetX.Value * _dir;
            return pos;
        }

    }


}
