/*
 * Fires once when it touches one of the five tags IsGround lists. It runs every trigger action
 * regardless of its Tags, then despawns if _isDespawn is set; OnSetInfo re-arms it.
 */
using UnityEngine;

public class GJumpTheWildHitter : GObjectHitTrigger
{
	private bool _isHited = false;

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
	}


	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;
		if (IsGround(other.tag))
		{
			_isHited = true;
			ExecuteTriggerAction(other,null,false);
			if (_isDespawn)
				_despawner.Despawn();
		}
	}

	public bool IsGround(string tag)
	{
		return "BreakableFloor" == tag || "Ground" == tag || "Lift" == tag || "Floor" == tag || "CameraBlock" == tag;

	}
}
