/*
 * Scales the directional speed by a curve read from a GDuration that MoveStart restarts. The
 * result is speed times (1 + curve value), so a curve value of 1 doubles Speed.
 */
using UnityEngine;

public class GMoveDirectionAnimation : GMoveDirection
{
    [SerializeField]
    AnimationCurve _speedCurve = new AnimationCurve(new []{ new Keyframe(1, 1, 2, 2), new Keyframe(0, 0, 0, 0) });

    [SerializeField]
    GDuration _duration = new GDuration();

    protected override void Move(float speed)
    {
        speed += speed * _speedCurve.Evaluate(_duration.FactorAuto);
        base.Move(speed);
    }

    public override void MoveStart()
    {
        base.MoveStart();
        _duration.Start(_duration.Duration);
    }
}
