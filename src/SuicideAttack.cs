/*
 * Kills its owner on the first trigger contact with an object whose tag matches one of the enabled
 * target flags, firing m_weapon first when it is set. It also kills the owner when an OnDespawn
 * message arrives. The one-shot guard is reset at each data load.
 */
using UnityEngine;

public class SuicideAttack : MSComponent
{
	/// <summary>
	/// Flag bits combine in the inspector. For example, Hero | Ground (5) matches objects tagged
	/// Hero, HeroBody or Ground.
	/// </summary>
	enum TargetTag
	{
		Hero		= 0x00000001,
		Slug		= 0x00000002,
		Ground		= 0x00000004,
		BreakableFloor	= 0x00000008,
	};

	[SerializeField, EnumFlags]
	private TargetTag m_targetTags;

	private MSWeapon m_weapon = null;
	private bool m_isExecuted = false;

	protected override void OnEnable()
	{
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

	/// <summary>
	/// Sends the message on trigger enter.
	/// </summary>
	/// <param name="_hit">Hit.</param>
	private void SendMessage_OnTriggerEnter(GameObject _hit)
	{
		if(m_isExecuted)
		{
			return;
		}

		if(IsTarget(_hit))
		{
			if(m_weapon != null)
			{
				m_weapon.Fire();
			}

			Die();
			// Blocks later trigger contacts until Broadcast_InitializeAfterDataLoad resets the
			// flag.
			m_isExecuted = true;
		}
	}

	private void Die()
	{
		// Setting HP to 0 before forcing the Die state leaves the data consistent with death.
		Owner.GameObjectData.HP = 0;
		Owner.DoForceAction(StateType.Die, null);
	}

	private bool IsTarget(GameObject _hit)
	{
		if((m_targetTags & TargetTag.Hero) != 0)
		{
			if(_hit.CompareTag("Hero") || _hit.CompareTag("HeroBody"))
			{
				return true;
			}
		}
		if((m_targetTags & TargetTag.Slug) != 0)
		{
			if(_hit.CompareTag("Slug") || _hit.CompareTag("SlugBody"))
			{
				return true;
			}
		}
		if((m_targetTags & TargetTag.Ground) != 0)
		{
			if(_hit.CompareTag("Ground"))
			{
				return true;
			}
		}
		if((m_targetTags & TargetTag.BreakableFloor) != 0)
		{
			if(_hit.CompareTag("BreakableFloor"))
			{
				return true;
			}
		}

		return false;
	}
}
