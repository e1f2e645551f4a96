/*
 * Item warning state, registered as StateType.Escape, that loops "Item_Warning" on track 0 from
 * BeginState. EndState leaves the animation for the next state to replace.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 아이템 Warning 상태 클래스
/// </summary>
public class ItemWarningState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Escape;
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Item_Warning";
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
        ChangeAnimation(0, m_animationName, true, false);
    }
}
