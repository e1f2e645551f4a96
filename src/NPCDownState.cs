/*
 * Knockdown state for NPCs. It loops "Down" with the NPC's Locomotion gravity lowered to 1700
 * while in the state, and sets it to 2000 on leaving.
 */
using UnityEngine;
using Spine;

/// <summary>
/// NPC넉백 상태 클래스
/// </summary>
public class NPCDownState : MSState
{
    protected override void Awake()
    {
        StateType = StateType.Down;
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        // Looked up after data load; BeginState and EndState both rely on it being found.
        m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
    }

    public override void BeginState()
    {
        m_locomotion.gravity = 1700f;

        PlayAnimation();
    }

    public override void EndState()
    {
        m_locomotion.gravity = 2000f;
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, "Down", true, false);
    }
}
