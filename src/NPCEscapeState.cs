/*
 * Escape state for NPCs that loops the "Escape" animation. On entry, when an
 * IgnoreGameObjectManger instance exists, it has camera-block collisions ignored for the owner.
 * Disabling the component stops any coroutines running on it.
 */
using UnityEngine;
using Spine;

/// <summary>
/// NPC이스케이프 상태 클래스
/// </summary>
public class NPCEscapeState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Escape;
    }

    protected override void OnDisable()
    {
        StopAllCoroutines();
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Escape";
    }

    public override void BeginState()
    {
        // 카메라 블락에 끼었을 때 벙벙하지 않게 하기 위해서 체크하는 부분
        if (IgnoreGameObjectManger.Instance != null)
        {
            IgnoreGameObjectManger.Instance.IgnoreCameraBlockCollisions(StateController.Owner, true);
        }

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
