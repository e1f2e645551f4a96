/*
 * Stand state for NPCs that loops the stand animation named by the parent IActionAnimationInfo,
 * found after data load.
 */
using UnityEngine;
using Spine;

/// <summary>
/// NPC Stand상태 클래스
/// </summary>
public class NPCStandState : MSState
{
    private IActionAnimationInfo m_actionAnimInfo;

    protected override void Awake()
    {
        StateType = StateType.Stand;
    }

    // Release Npc Stand상태
    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
      
        m_actionAnimInfo = GComponentUtil.GetInterfaceInParent<IActionAnimationInfo>(transform);
        if (m_actionAnimInfo == null)
        {
        }
    }

    protected override void CreateAnimationName()
    {
        // Reads StandAniName from the interface found in InitializeAfterLoadData, so that lookup
        // must have succeeded before this runs.
        m_animationName = m_actionAnimInfo.StandAniName;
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
