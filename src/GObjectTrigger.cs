/*
 * Ground hitter variant that fires on ground-or-floor tags and runs every trigger action
 * regardless of Tags, then despawns if _isDespawn is set.
 */
using UnityEngine;

public class GObjectTrigger : GGroundHitter
{
	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
	}


	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;
		if (other.tag.IsGroundOrFloor())
		{
			_isHited = true;
			ExecuteTriggerAction(other, null, false);
			if (_isDespawn)
				_despawner.Despawn();
		}
	}
}
