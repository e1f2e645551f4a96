/*
 * Awake registers with a GObjectHitTrigger on the same object. Each hit then calls Shake on the
 * static CameraShake instance with the inspector axis, intensity and decay.
 */
using UnityEngine;

public class TriggerShakeScreen : GTriggerAction
{
	public CameraShake.Axis axis = CameraShake.Axis.Both;
	public float intensity = 0.08f;
	public float decay = 0.05f;

	void Awake()
	{
		GObjectHitTrigger peerTrigger = gameObject.GetComponent<GObjectHitTrigger>();
		if(peerTrigger != null)
		{
			peerTrigger.AddTriggerAction(this);
		}
	}

	public override void DoAction(Transform other)
	{
		base.DoAction(other);

        CameraShake._instance.Shake(axis, intensity, decay);
	}
}
