/*
 * Fires once on the first ground-tagged contact: only unexecuted trigger actions whose Tags match
 * that tag run, then the object despawns if _isDespawn is set.
 */
using UnityEngine;

public class GGroundHitter : GObjectHitTrigger
{
	protected bool _isHited = false;

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
	}


	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;
		if (other.tag.IsGround())
		{
			_isHited = true;
			ExecuteTriggerAction(other, null, true);
			if (_isDespawn)
				_despawner.Despawn();
		}
	}
}
