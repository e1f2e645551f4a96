/*
 * Item stand state that loops "Item_Stand" on track 0 from BeginState. EndState does nothing, so
 * the loop runs until another state changes the animation.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 아이템 stand상태 클래스
/// </summary>
public class ItemStandState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Stand;
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Item_Stand";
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
