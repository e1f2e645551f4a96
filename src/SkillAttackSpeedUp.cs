/*
 * Temporarily scales every owner weapon's FireRate to the FireRateDown percent of its base
 * FireRate. For example, base 1.0 with FireRateDown 50 gives 0.5. An effect is parented to the
 * owner. A one-second InvokeRepeating counter restores the base rates once it reaches
 * durationTime. Each "EnemyDie" message during the buff adds PowerAdd to durationTime.
 */
using UnityEngine;

/// <summary>
/// 스킬 정보를 받아서 무기 발사 속도를 올림
/// </summary>
public class SkillAttackSpeedUp : MonoBehaviour
{
	MSGameObject owner;
	/// <summary>
	/// Seconds counted so far by RemoveFireRateDown. Reset to 0 only when the buff ends.
	/// </summary>
	float coolDownTime = 0.0f;

	MSSkill msSkill;
	private GameObject effect;
	private float durationTime = 0.0f;

	void OnSetInfo(MSSkill info)
	{
		msSkill = info;
		owner = info.SourceObject.Owner;
		if (owner.Weapons == null)
		{
			return;
		}

		// A new activation is ignored while the current total duration, including kill extensions,
		// exceeds the new KeepAttackTime.
		if (durationTime > info.Property.KeepAttackTime)
		{
			return;
		}
		
		for (int i=0; i<owner.Weapons.Length; ++i)
		{
			owner.Weapons[i].FireRate = owner.Weapons[i].Property.FireRate * info.Property.FireRateDown * 0.01f;
		}

		ShowEffect(info.Property.FireEffectName);

		durationTime = info.Property.KeepAttackTime;

		GMessenger.AddListener("EnemyDie", enemyDieCount);

		// Clears any running countdown so only one RemoveFireRateDown repetition exists.
		CancelInvoke();
		InvokeRepeating("RemoveFireRateDown", 0.0f, 1.0f);

	}

	void RemoveFireRateDown()
	{
		// The first tick runs with no delay. With durationTime 10, the rates are restored on the
		// tick at about 9 seconds.
		++coolDownTime;
		if (coolDownTime >= durationTime)
		{
			CancelInvoke("RemoveFireRateDown");
			coolDownTime = 0.0f;
			durationTime = 0.0f;
			if (owner.Weapons != null)
			{
				for (int i=0; i<owner.Weapons.Length; ++i)
				{
					owner.Weapons[i].FireRate = owner.Weapons[i].Property.FireRate;
				}
				GMessenger.RemoveListener("EnemyDie", enemyDieCount);
			}
		}
	}

	void enemyDieCount()
	{
		// Extends the buff by PowerAdd seconds for each enemy death while it is listening.
		durationTime += msSkill.Property.PowerAdd;
	}

	public void ShowEffect(string name)
	{
		if( string.IsNullOrEmpty(name) )
		{
			return;
		}
		StartCoroutine( AssetManager.Instance.Down( "Effects/" + name, 
		  ( object res ) =>
		  {
			effect = MSObjectGenerator.Instance.GenerateEffect( name );
			if( effect != null )
			{
				// Parented to the owner at local zero so the effect follows the owner.
				effect.transform.parent = owner.gameObject.transform;
				effect.transform.localPosition = Vector3.zero;
				GPositionSetter.SetPosition(effect, this, effect.transform.position, Quaternion.identity);
				
				Resource.UnloadAsset( "Effects/" + name );
			}
		}) );
	}
}
