/*
 * Broadcasts a "MicroWave" message with the skill's duration, power and debuff percents, hit
 * effect name and state, then hides itself after KeepAttackTime. If it is disabled before the hide
 * completes, it despawns itself.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillMicrowave : MonoBehaviour
{
	private GHideObject _hideObject;

	private void OnSetInfo(MSSkill info)
	{
		// The last argument is null when the skill's State is not an IGBuff.
		GMessenger<float, int, int, string, IGBuff>.Broadcast("MicroWave",
		info.KeepAttackTime,
		info.Property.PowerPercent, info.DebuffPercent,
		info.Property.HitEffectName, info.State as IGBuff);

		_hideObject = gameObject.GetComponent<GHideObject>();
		_hideObject.Init();
		StartCoroutine(DelayHide(info.KeepAttackTime));
	}

	private void OnDisable()
	{
		if (null != _hideObject && false == _hideObject.IsHid)
		{
			GObjectDespawner objDesPawner = gameObject.GetComponent<GObjectDespawner>();
			if (null != objDesPawner)
			{
				objDesPawner.Despawn();
			}
		}
		// Clearing the reference stops a later disable from despawning again before the next
		// OnSetInfo.
		_hideObject = null;
	}

	private IEnumerator DelayHide(float time)
	{
		yield return new WaitForSeconds(time);
		_hideObject.Hide();
	}
}
