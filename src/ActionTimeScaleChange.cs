/*
 * Base for effects that change a unit's animation speed and tint. Slow sets the Spine skeleton's
 * time scale and colour, along with the shared info's copies, and registers EndSlow on the
 * subclass's Debuffer. Update ticks that Debuffer every frame until it finishes.
 */
using UnityEngine;

public abstract class ActionTimeScaleChange : ActionComponent<IGBaseicState>
{
    /// <summary>
    /// Applied to both the skeleton and the shared OrignalTimeScale, so 0.5 halves animation speed.
    /// </summary>
    public float TimeScale = 0.5f;
    public Color SlowColor = new Color(0.5f, 0.5f, 0.7f, 1.0f);

	[HideInInspector]
	public float KeepTime;
	
	private SkeletonAnimation _skeletonAnimation;
	private MSObjectShareInof _shareInfo;

    protected override void Awake()
    {
        base.Awake();

        // Both lookups must succeed before Slow or EndSlow run, since neither method checks for
        // null.
        _skeletonAnimation = _actionOwner.Owner.GetComponentInChildren<SkeletonAnimation>();
        _shareInfo = _actionOwner.Owner.GetComponent<MSObjectShareInof>();
    }
	
	protected void Slow(float time)
	{
		_shareInfo.OrignalTimeScale = TimeScale;
		_skeletonAnimation.timeScale = TimeScale;

        SetColor(SlowColor);

        Debuff.OnFinished = EndSlow;
    }
	
	void Update()
	{
        Debuff.Update( );
    }
	
	protected virtual void EndSlow()
	{
		_shareInfo.OrignalTimeScale = 1.0f;
		_skeletonAnimation.timeScale = 1.0f;

        SetColor(Color.white);
    }

	/// <summary>
	/// The shared original color follows the skeleton, so restoring white restores it too.
	/// </summary>
	private void SetColor( Color changeColor )
	{
		_skeletonAnimation.skeleton.r = changeColor.r;
		_skeletonAnimation.skeleton.g = changeColor.g;
		_skeletonAnimation.skeleton.b = changeColor.b;
		_skeletonAnimation.skeleton.a = changeColor.a;

		_shareInfo.OrignalColor.r = changeColor.r;
		_shareInfo.OrignalColor.g = changeColor.g;
		_shareInfo.OrignalColor.b = changeColor.b;
		_shareInfo.OrignalColor.a = changeColor.a;
	}

    protected abstract Debuffer Debuff
    {
        get;
    }
}
