/*
 * Returns a pooled object to SpawnManager under PollType, either at once or after a delay.
 * _isDespawn lets each enable cycle despawn at most once, and OnEnable clears it so a reused
 * instance can despawn again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GObjectDespawner : MonoBehaviour 
{
	public EPoolTypes PollType;
	protected bool _isDespawn = false;
	public System.Action PreDespawnEvent;

	public delegate void DespawnFinish();

	public DespawnFinish DespawnFunc;
    //==========================================
	protected virtual void OnEnable()
	{
		_isDespawn = false;
	}
	
	// despawn this object now
	public void Despawn()
	{
		if (_isDespawn)
			return;

        // Runs before the flag is set, and only on this immediate path; the timed path skips it.
        if (PreDespawnEvent != null)
        {
            PreDespawnEvent();
        }
		_isDespawn = true;
		SpawnManager.Despawn(PollType, transform);
	}

	// despawn this object with specified time
	public void Despawn(float time)
	{
		// Each call starts its own timer, and DespawnFunc is called only on this timed path.
		StartCoroutine(DoDespawnTimer(time));
	}
	// 不管生命周期还多少都立即回收掉当前对象
	protected IEnumerator DoDespawnTimer(float time)
	{
		yield return new WaitForSeconds(time);
		if (!_isDespawn)
		{
			_isDespawn = true;
			SpawnManager.Despawn(PollType, transform);
		}
		// Runs after the wait even if the object was already despawned, then is cleared so one
		// assignment fires once.
		if (DespawnFunc != null)
		{
			DespawnFunc();
			DespawnFunc = null;
		}
		yield return null;
	}
}
