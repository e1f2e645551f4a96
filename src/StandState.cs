/*
 * Stand state that loops its clip on track 0 unless the owner's controller reports a skill being
 * released. A missing owner or controller still plays the clip.
 */
using Spine;
using UnityEngine;

/// <summary>
/// 站立状态
/// </summary>
public class StandState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Stand;
    }

    public override void BeginState()
    {
        PlayAnimation();
    }

    public override void EndState()
    {
    }

    protected override void PlayAnimation()
    {
        if (StateController.Owner == null || StateController.Owner.Controller == null || !StateController.Owner.Controller.isReleaseSkill())
        {
            ChangeAnimation(0, m_animationName, true);
        }
    }
}
