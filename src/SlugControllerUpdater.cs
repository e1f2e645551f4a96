/*
 * Drives two timed behaviours for a SlugController found at data load. The first is a fire loop
 * for a sub weapon, which runs from StartFloodAttack until StopFloodAttack clears the weapon. The
 * second is a StopForSkill flag held for a skill's stop time.
 */
using System.Collections;
using UnityEngine;

public class SlugControllerUpdater : MonoBehaviour
{
	private static string s_stopForSkill = "StopForSkill";

	protected SlugController m_slugController = null;
	private bool m_isFloodSubWeaponCooltime = false;
	private MSWeapon m_subWeapon = null;

	#region Protected Methods

	protected virtual void Broadcast_InitializeAfterDataLoad()
	{
		m_slugController = GetComponent<SlugController>();
	}

	#endregion

	#region Flood Attack

	public void StartFloodAttack(MSWeapon _subWeapon)
	{
		if(_subWeapon == null)
		{
			return;
		}

		m_subWeapon = _subWeapon;

		StartCoroutine(FloodSubWeaponAttack());
	}

	/// <summary>
	/// 쿨타임을 체크한다.(찰진/끈끈한 콤보 공격)
	/// </summary>
	/// <returns>The flood attack.</returns>
	private IEnumerator FloodSubWeaponAttack()
	{
		// The loop ends at its next check after StopFloodAttack sets m_subWeapon to null.
		while(m_subWeapon != null)
		{
			if(m_isFloodSubWeaponCooltime == true)
			{
				yield return null;
			}
			else
			{
				// Aims at the owner's current target, or else at the nearest enemy at any
				// distance. Fire is called whether or not a target was found.
				if(m_slugController.Owner.Target != null)
				{
					m_subWeapon.FireTarget(m_slugController.Owner.Target.transform);
				}
				else
				{
					MSGameObject target = CharacterManager.Instance.SearchNearestEnemy(m_slugController.Owner, float.PositiveInfinity);
					if(target != null)
					{
						m_subWeapon.FireTarget(target.transform);
					}
				}

				m_subWeapon.Fire();
				StartCoroutine(StartFloodAttackSubWeaponCooltime());
				// The cooldown coroutine sets its flag at once, so the loop then waits frame by
				// frame until one FireRate has passed.
				yield return new WaitForEndOfFrame();
			}
		}
	}

	private IEnumerator StartFloodAttackSubWeaponCooltime()
	{
		m_isFloodSubWeaponCooltime = true;
		yield return new WaitForSeconds(m_subWeapon.FireRate);
		m_isFloodSubWeaponCooltime = false;
	}

	public void StopFloodAttack()
	{
		m_subWeapon = null;
	}

	#endregion

	#region Private Methods

	private void OnFireSkill(MSSkill _skill)
	{
		// Uses the string overloads so that StopCoroutine can cancel an earlier timer. A new skill
		// restarts the full AttStopTime.
		StopCoroutine(s_stopForSkill);
		StartCoroutine(s_stopForSkill, _skill.Property.AttStopTime);
	}

	private IEnumerator StopForSkill(float _duration)
	{
		m_slugController.StopForSkill = true;
		yield return new WaitForSeconds(_duration);
		m_slugController.StopForSkill = false;
	}

	#endregion
}
