/*
 * Starts the inherited despawn timer on every enable. If IsDisableDespawn is set, disabling
 * returns the object to SpawnManager unless it was already despawned.
 */
using UnityEngine;

public class GObjectAutoDespawner : GObjectDespawner
{
    public bool IsDisableDespawn;
    public float DespawTime;

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(DoDespawnTimer(DespawTime));
    }

    void OnDisable()
    {
        if (IsDisableDespawn && !_isDespawn)
        {
            _isDespawn = true;
            SpawnManager.Despawn(PollType, transform);
        }
    }
}
