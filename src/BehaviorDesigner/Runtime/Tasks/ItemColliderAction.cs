/*
 * Handles an item being collected. On start it sets the item's Hp attribute to 0. If the item's
 * resource names a positive BuffID, it applies that buff to the item's HitObject. A buff that
 * applies with Err.Ok makes OnUpdate succeed at once. Otherwise updating falls back to Stand's.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Item")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class ItemColliderAction : Stand
    {
        ItemObject item;
        bool hasTriggered;

        public override void Init()
        {
            base.Init();
            // The cast yields null when the unit is not an ItemObject.
            item = unit as ItemObject;
        }

        public override void OnStart()
        {
            Unit.SetAttr(AttrID.Hp, 0);
            if(item.Res.BuffID > 0)
            {
                Err err = item.HitObject.AddBuff(item.Res.BuffID, 1, item.HitObject, false);
                if (err == Err.Ok)
                {
                    // Only a result of Err.Ok counts as triggered. Any other result leaves the
                    // task on Stand's update path.
                    hasTriggered = true;
                }
            }
            
        }


        public override TaskStatus OnUpdate()
        {
            if (hasTriggered)
            {
                return TaskStatus.Success;
            }


            return base.OnUpdate();
        }
    }
}
