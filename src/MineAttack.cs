/*
 * Runs a mine that drops, lands and then goes off. When a ground-tagged object reaches
 * SendMessage_OnTriggerEnter and Ground is among the target tags, the owner is forced to Stand,
 * its GPositionSetter is turned off, and a timer starts that fires the mine after _hitDelayTime.
 * While landed, touching a Hero or Slug target fires it at once. Firing marks the mine as used,
 * fires the weapon if there is one, and kills the owner; an OnDespawn message also kills it.
 */
using System.Collections;
using UnityEngine;

public class MineAttack : MSComponent
{
	[System.Flags]
	private enum TargetTag
	{
		Hero = 1 << 0,
		Slug = 1 << 1,
		Ground = 1 << 2,
		BreakableFloor = 1 << 3,
	}
	
    /// <summary>
    /// Combine the flags in the inspector; for example, Hero plus Ground has the value 5.
    /// </summary>
    [EnumFlagsAttribute]
    [SerializeField]
    private TargetTag m_targetTags;
	[SerializeField]
	private float _hitDelayTime = 0.0f;
	
    private MSWeapon m_weapon;
    /// <summary>
    /// Once true, later contacts are ignored and the timer does not fire again; it is reset only in
    /// Broadcast_InitializeAfterDataLoad, not in OnEnable.
    /// </summary>
    private bool m_isExecuted = false;
    private bool on_ground;
    protected override void OnEnable()
    {
        on_ground = false;
        GMessenger.AddListener("OnDespawn", GMessenger_OnDespawn);
    }

    protected override void OnDisable()
    {
        GMessenger.RemoveListener("OnDespawn", GMessenger_OnDespawn);
    }

    private void Broadcast_InitializeAfterDataLoad()
    {
        m_isExecuted = false;
    }

    private void GMessenger_OnDespawn()
    {
        Die();
    }

    private void SendMessage_OnTriggerEnter(GameObject _hit)
    {
        if (m_isExecuted)
            return;
        // Targets are only checked after landing, so a Hero touched while still falling does
        // nothing.
        if(on_ground && IsTarget(_hit))
        {
            fire();
        }
        if( isGround( _hit ) )
        {
            on_ground = true;
            Owner.DoForceAction(StateType.Stand);
            MSUtil.FindComponentInChildren_Parent<GPositionSetter>(gameObject).enabled = false;
            StartCoroutine( EnableAttack() );
        }
    }

    private IEnumerator EnableAttack()
    {
        yield return new WaitForSeconds( _hitDelayTime );
        if (!m_isExecuted)
        {
            fire();
        }
        // Cleared after the delay, whether or not the mine had already fired.
        on_ground = false;
    }

    private void fire()
    {
        m_isExecuted = true;

        if (m_weapon != null)
        {
            m_weapon.Fire();
        }
        Die();
    }

    private void Die()
    {
        // HP is zeroed before the forced Die action.
        Owner.GameObjectData.HP = 0;
        Owner.DoForceAction(StateType.Die);
    }
	
    private bool isGround( GameObject _hit )
    {
        if( ( m_targetTags & TargetTag.Ground ) != 0 )
        {
            if( _hit.CompareTag( "Ground" ) ) return true;
        }
        return false;
    }
	
    private bool IsTarget(GameObject _hit)
    {
        if ((m_targetTags & TargetTag.Hero) != 0)
        {
            if (_hit.CompareTag("Hero")) return true;
        }
        if ((m_targetTags & TargetTag.Slug) != 0)
        {
            if (_hit.CompareTag("Slug")) return true;
        }
        return false;
    }
}
