/*
 * Extends the damaged state so that entering it notifies the owner through EnemyBeDamaged and
 * then, at most once until m_isTraceAI is reset, replaces the owner's controller with a newly
 * added EventsIdleController. The swap is skipped when the controller is a SmartController, is
 * already an EventsIdleController, or IsChangeAi has turned it off. InitializeAfterLoadData resets
 * both flags, so an object reloaded with data can switch again.
 */
using Spine;
using UnityEngine;

/// <summary>
/// To describe the damage state which change AI.
/// </summary>
public class ChangeAIDamagedState : DamagedState
{
    /// <summary>
    /// Is this state trace AI.
    /// </summary>
    private bool m_isTraceAI;

    public bool IsTraceAI
    {
        set
        {
            m_isTraceAI = value;
        }
    }

    private bool isChangeAi = true;

    public bool IsChangeAi
    {
        set { isChangeAi = value; }
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
        isChangeAi = true;
        m_isTraceAI = false;
    }

    public override void BeginState()
    {
        base.BeginState();
        StateController.Owner.EnemyBeDamaged();
        ChangeToTraceAI();
    }

    /// <summary>
    /// Change to trace AI.
    /// </summary>
    private void ChangeToTraceAI()
    {
        if (!m_isTraceAI)
        {
            m_isTraceAI = true;
            if (StateController.Owner.Controller is SmartController)
            {
                return;
            }

            if (!(StateController.Owner.Controller is EventsIdleController) && isChangeAi)
            {
                StateController.Owner.ChangeController(StateController.Owner.Controller.gameObject.AddComponent<EventsIdleController>());
            }
        }
    }
}
