/*
 * Idle task for item units. It reuses Stand's timed wait but takes the wait length from the item's
 * warning time, stops the unit's motion and plays the fixed Item_Stand animation name through
 * ChangeAnimation with index 0. Init must run before OnStart, because OnStart exits early when the
 * cast to ItemObject has not been made.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Item")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class ItemStand : Stand
    {
        private ItemObject itemObject;

        public ItemStand()
            : base()
        {
        }

        public override void Init()
        {
            base.Init();
            itemObject = unit as ItemObject;
        }

        public override void CreateAnimationName()
        {
            AnimationName = "Item_Stand";
        }

        public override TaskStatus PlayAnimation()
        {
            status = this.ChangeAnimation(0, AnimationName, true);
            return status;
        }

        public override void OnStart()
        {
            if (itemObject == null)
                return;
            // Overwrites the configured waitTime on each start.
            waitTime = itemObject.WarningTime();
            SetStartTime(waitTime.Value, randomWait.Value, randomWaitMin.Value, randomWaitMax.Value);
            Unit.Motion.Stop();
            if (m_skeletonAnim != null)
                status = this.Play();
        }
    }
}
