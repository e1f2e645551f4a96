using UnityEngine;

/// <summary>
/// Sits on the delayed-area bullet (Bullet_DelayAreaAttack) that a GObjectHitTrigger spawns once
/// its hit delay is over, and hands each trigger contact back to that hitter through
/// TriggerMeaasge. The hitter sets the delegate anew on every spawn, so a pooled bullet forgets it
/// when it is put away.
/// </summary>
public class DelayHitTriggerMessge : MonoBehaviour
{
	public delegate void TriggerMessageDelegate(Collider other);

	public TriggerMessageDelegate TriggerMeaasge;

	void OnTriggerEnter(Collider other)
	{
		if (TriggerMeaasge != null)
		{
			TriggerMeaasge(other);
		}
	}

	void OnDisable()
	{
		TriggerMeaasge = null;
	}
}
