/*
 * Crouched move state that refreshes the anim type before building the base name, for example
 * "SitMove_Front_AK", and loops that clip.
 */
using Spine;
using UnityEngine;

public class SitMoveState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.SitMove;
    }

    public override void BeginState()
    {
        PlayAnimation();
    }

    public override void EndState()
    {
    }

    protected override void CreateAnimationName()
    {
        SetAnimType();
        base.CreateAnimationName();
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, m_animationName, true);
    }
}
