/*
 * Finds an IAttackLineInfo among its parents at Start and tracks sitting, standing and death
 * through callback methods. The sitting and death flags are reset every time the component is
 * enabled. LateUpdate returns immediately once the owner is dead or no attack info was found.
 */
using UnityEngine;

public class UpdateUpDirectionByAttackLine : UpdateUpDirection
{
	IAttackLineInfo m_attackInfo = null;

	bool m_isDead = false;
	bool m_isSitting = false;

	bool m_isUp = false;

	void Start()
	{
		m_attackInfo = GComponentUtil.GetInterfaceInParent<IAttackLineInfo>(transform);
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		// Resetting here lets an object that is enabled again start alive and standing.
		m_isDead = false;
		m_isSitting = false;
	}

	void Callback_OnSit()
	{
		m_isSitting = true;
	}

	void Callback_OnStand()
	{
		m_isSitting = false;
	}

	void Callback_OnDie()
	{
		m_isDead = true;
	}

	void LateUpdate()
	{
		if (m_isDead == true)
		{
			return;
		}

		if (m_attackInfo == null)
		{
			return;
		}

        bool isVertival = true;

        if (isVertival)
        {
            return;
        }

		if (CheckAttackLine.IsEnemyInVerticalAttackLine(Owner, m_attackInfo.VerticalAttakLineLength))
		{
            if (BlockLookUp() == false )
            {
                SetToUpDirection();
            }
		}
		else
		{
			RemoveUpDirection();
		}
	}

	/// <summary>
	/// While sitting, Up is cleared and the look-up is reported as blocked.
	/// </summary>
	bool BlockLookUp()
	{
		if (m_isSitting == true)
		{
			RemoveUpDirection();
			return true;
		}
		return false;
	}
}
