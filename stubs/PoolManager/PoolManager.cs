// Stand-in for PoolManager (Path-o-logical Games' object pooling): the registry of spawn pools by name.
// PoolManager.Pools.Create(name) (or PoolManager.Create) makes a GameObject "<name>Pool" with a SpawnPool
// and registers it; a SpawnPool placed in a scene with its poolName set registers itself on Awake.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();

        public static SpawnPool GetPool(string poolName)
        {
            SpawnPool pool;
            Pools.TryGetValue(poolName, out pool);
            return pool;
        }

        public static SpawnPool Create(string poolName)
        {
            return Pools.Create(poolName);
        }
    }

    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        // An existing pool of that name is returned as it is.
        public SpawnPool Create(string poolName)
        {
            SpawnPool pool;

            if (TryGetValue(poolName, out pool) && pool != null)
            {
                return pool;
            }

            GameObject owner = new GameObject(poolName + "Pool");
            pool = owner.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            this[poolName] = pool;
            return pool;
        }
    }

    public class PrefabsDict : Dictionary<string, Transform>
    {
    }
}
