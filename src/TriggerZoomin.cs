/*
 * After the base hit logic, turns Directing on when Showed is missing or false, then sets Showed,
 * so triggers sharing that flag skip it.
 */
using UnityEngine;

public class TriggerZoomin : TriggerDirecting
{
    public override void DoAction(Transform other)
    {
        base.DoAction(other);

        if (Showed == null || Showed.Value == false)
        {
            if (Directing != null)
            {
                Directing.On();
            }
        }
        if (Showed != null)
        {
            Showed.Value = true;
        }

        


    }
}
