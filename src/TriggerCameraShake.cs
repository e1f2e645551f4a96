/*
 * Turns Directing on only when the shared Showed flag is missing or false, then sets the flag, so
 * triggers sharing it fire once.
 */
using UnityEngine;


public class TriggerCameraShake : TriggerDirecting
{
	public override void DoAction(Transform other)
	{
        if(Showed == null || Showed.Value == false)
        {
            if(Directing != null)
            {
                Directing.On();
            }
        }
        if(Showed != null)
        {
            Showed.Value = true;
        }
	}
}
