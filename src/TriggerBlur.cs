using UnityEngine;

public class TriggerBlur : TriggerDirecting
{
	/// <summary>
	/// Turns Directing on with no null check, after the base has possibly already turned it on.
	/// </summary>
	public override void DoAction(Transform other)
	{
		base.DoAction(other);
        Directing.On();
	}
}
