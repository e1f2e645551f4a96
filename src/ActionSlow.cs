/*
 * Slows the owner through its DebuffSlow, and skips any slow while ActionFreeze reports a freeze.
 */
using UnityEngine;

public class ActionSlow : ActionTimeScaleChange
{
	[SerializeField]
	public DebuffSlow _slow = new DebuffSlow();

    protected override void Awake()
    {
        base.Awake();

		_slow.Init( _actionOwner );
    }
	
    void OnDisable()
    {
        _slow.HideEffect(true);
    }
	
	public void Slow( float time, int percent )
	{
		ActionFreeze af = GetComponent<ActionFreeze>();
		if( af && af.IsFreeze )
		{
			return;
		}

		// Only when the debuff accepts the new slow does the base class apply the time scale and
		// tint.
		if( _slow.Debuff(0, time, percent) )
		{
			Slow( time);
		}
	}
	
	protected override Debuffer Debuff
	{
		get{ return _slow; }
	}
}
