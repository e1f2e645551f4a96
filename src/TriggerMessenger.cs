/*
 * Passes each hit transform to TriggerAction without running the base trigger action.
 */
using UnityEngine;
using System;

//事件类型trigger, 用于通知UI等组件可有交互
public class TriggerMessenger : GTriggerAction
{   
    public Action<Transform> TriggerAction;

	public override void DoAction(Transform other)
	{
        //用来处理UI交互功能
        if(TriggerAction != null)
        {
            TriggerAction(other);
        }
        
	}
}
