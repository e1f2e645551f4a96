using UnityEngine;

public class TriggerBlur : TriggerDirecting
{
	/// <summary>
	/// Turns Directing on, if the skill handed one, after the base has possibly already turned it on.
	/// </summary>
	public override void DoAction(Transform other)
	{
		base.DoAction(other);
        if(Directing != null)
        {
            Directing.On();
        }
	}
}
