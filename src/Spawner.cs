using UnityEngine;
using PathologicalGames;

/// <summary>
/// Returns an object to whichever pool spawned it; an object that no pool holds is destroyed.
/// </summary>
public static class Spawner
{
    public static void Despawn(GameObject go)
    {
        foreach (SpawnPool pool in PoolManager.Pools.Values)
        {
            if (pool != null && pool.IsSpawned(go.transform))
            {
                pool.Despawn(go.transform);
                return;
            }
        }

        Object.Destroy(go);
    }
}
