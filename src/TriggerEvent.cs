/*
 * After the base action, raises OnTriggerEvent with this trigger's own GameObject, not the hit
 * object.
 */
using UnityEngine;
using System;

public class TriggerEvent : GTriggerAction
{
    public Action<GameObject> OnTriggerEvent;
    
	public override void DoAction(Transform other)
	{
        base.DoAction(other);
        if(OnTriggerEvent != null)
        {
            OnTriggerEvent(gameObject);
        }
        
	}
}
