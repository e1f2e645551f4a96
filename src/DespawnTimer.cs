/*
 * Removes its owner m_time seconds after being enabled: the timer coroutine broadcasts "OnDespawn"
 * and returns the owner's transform to the pool, and disabling cancels a pending timer so the next
 * enable starts a fresh one.
 */
using UnityEngine;
using System.Collections;

public class DespawnTimer : MSComponent
{
	[SerializeField] private float m_time;

    private bool m_isDespawning = false;

	#region MonoBehaviour Functions
    protected override void OnEnable()
	{
		Despawn();
	}

    protected override void OnDisable()
    {
        if (m_isDespawning)
        {
            StopAllCoroutines();
            m_isDespawning = false;
        }
    }
	#endregion

	private void Despawn()
	{
        if (!m_isDespawning)
        {
            StartCoroutine(DspawnInDelayTime(m_time));
            m_isDespawning = true;
        }
    }

    private IEnumerator DspawnInDelayTime(float _delayTime)
    {
        yield return new WaitForSeconds(_delayTime);
        GMessenger.Broadcast("OnDespawn");
        SpawnManager.Despawn("MSGameObject", Owner.CachedTrans, true);
    }
}
