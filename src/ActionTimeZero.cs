/*
 * Grants the owner a timed invincibility buff. Buff starts a one-shot alarm, sets DefenceBuff to 1
 * and fades the collected skeletons to half alpha, and IsInvincible reports true until the alarm
 * fires EndBuff, which restores everything. Update advances the alarm each frame and, in the last
 * two seconds, starts a looping alpha tween as a visual warning.
 */
using System.Collections.Generic;

public class ActionTimeZero : ActionComponent< IGBaseicState >, IGInvincible
{
    private bool _active = false;
    private List<SkeletonAnimation> _skeletonAnimations = new List<SkeletonAnimation>();
    private MSObjectShareInof _shareInfo;
    private Holoville.HOTween.Tweener _colorLoopingTween;
    private bool _isColorLooping = false;

    private GAlarm      _alarm              = new GAlarm();

    /// <summary>
    /// This is the tween target, which HOTween finds through the "ColorLooping" name string. Only
    /// the first collected skeleton's alpha is read and written, so the other skeletons stay at 0.5
    /// while it flickers.
    /// </summary>
    public float ColorLooping
    {
        get
        {
            return _skeletonAnimations[0].skeleton.A;
        }
        set
        {
            _skeletonAnimations[0].skeleton.A = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        SkeletonAnimation[] skeletons = _actionOwner.Owner.GetComponentsInChildren<SkeletonAnimation>();
        foreach (SkeletonAnimation skeleton in skeletons)
        {
            // Only skeletons whose direct parent has MSWeaponAutoSkin or MSGameObject get faded;
            // other child skeletons keep their alpha.
            if (skeleton.transform.parent.GetComponent<MSWeaponAutoSkin>() != null || skeleton.transform.parent.GetComponent<MSGameObject>())
            {
                _skeletonAnimations.Add(skeleton);
            }
        }
        _shareInfo = _actionOwner.Owner.GetComponent<MSObjectShareInof>();
        _alarm.GoalEvent = EndBuff;
        _alarm.Mode = GAlarm.EMode.Once;
        _alarm.Stop = true;

        Holoville.HOTween.TweenParms param = new Holoville.HOTween.TweenParms()
                    .Prop("ColorLooping", 1)
                    .Ease(Holoville.HOTween.EaseType.Linear)
                    .Loops(-1, Holoville.HOTween.LoopType.Yoyo);
        // Yoyos toward 1 every 0.3 seconds and loops without end. It is created paused, so it runs
        // only after Update restarts it near the end of a buff.
        _colorLoopingTween = Holoville.HOTween.HOTween.To(this, 0.3f, param);
        _colorLoopingTween.Pause();
    }

	public void Buff(float time)
    {
        _alarm.Start(time, UnityEngine.Time.time);
        _active = true;
        _isColorLooping = false;
        _shareInfo.OrignalColor.a = 0.5f;
        _actionOwner.Owner.GameObjectData.DefenceBuff = 1;

        _colorLoopingTween.Pause();
        foreach (SkeletonAnimation skeleton in _skeletonAnimations)
        {
            skeleton.skeleton.A = 0.5f;
        }
    }

    private void Update()
    {
        if(_alarm != null)
            _alarm.Update(UnityEngine.Time.time);

        // The flag limits the restart to once per buff. Example: Buff(5) starts the flicker after
        // about 3 seconds, and with a time under 2 the condition holds on the first frame.
        if(!_alarm.Stop &&
            UnityEngine.Time.time - _alarm.StartTime > _alarm.GoalTime - 2f && !_isColorLooping)
        {
            _isColorLooping = true;
            _colorLoopingTween.Restart();
        }
    }

    private void EndBuff()
    {
        _actionOwner.Owner.GameObjectData.DefenceBuff = 0;
        _colorLoopingTween.Pause();
        _active = false;
        _shareInfo.OrignalColor.a = 1f;
        foreach (SkeletonAnimation skeleton in _skeletonAnimations)
        {
            skeleton.skeleton.A = 1f;
        }
    }

    public bool IsInvincible
    {
        get { return _active; }
    }
}
