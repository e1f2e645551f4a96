/*
 * Calls Directing.On after the base hit logic, even when that logic skipped it.
 */
using UnityEngine;

public class TriggerGodrays : TriggerDirecting
{
    public override void DoAction(Transform other)
    {
        base.DoAction(other);
        if(Directing != null)
        {
	        Directing.On();
        }
    }
}
