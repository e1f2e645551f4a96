/*
 * Stops the GPositionSetter on the same object, if there is one, without running the base trigger
 * action.
 */
using UnityEngine;

public class TriggerStopMove : GTriggerAction
{
    public override void DoAction(UnityEngine.Transform other)
    {
        GPositionSetter setter = GetComponent<GPositionSetter>();
        if(setter != null)
        {
            setter.MoveStop();
        }
    }
}
