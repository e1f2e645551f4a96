/*
 * Spawns UI prefabs through a PoolManager pool named "UIObject", creating the pool when it is
 * missing. The first request for a name loads the prefab from UI/Runtime/ and spawns from it;
 * later requests spawn from the registered prefab pool by name. Outside play mode CreateUIObject
 * returns null, and Recycle returns an object to the pool.
 */
using UnityEngine;

public class UIGenerator
{
    private const string poolName = "UIObject";

    public static Transform CreateUIObject(string name)
    {
        return CreateUIObject("UI/Runtime/", name, false);
    }

    private static Transform CreateUIObject(string defaultPath, string basePrefabName, bool loadAsset = false)
    {
        Transform transform = null;
        if (Application.isPlaying)
        {
            PathologicalGames.SpawnPool pool = null;
            PathologicalGames.PoolManager.Pools.TryGetValue(poolName, out pool);
            if (pool == null)
            {
                pool = PathologicalGames.PoolManager.Pools.Create(poolName);
            }
            // With no prefab pool under this name, the prefab is loaded and spawned from its
            // transform; the result is null if loading fails.
            if (!pool.prefabPools.ContainsKey(basePrefabName))
            {
                GameObject original = null;
				original = Resource.Load(defaultPath + basePrefabName) as GameObject;
                if (original != null)
                {
                    transform = pool.Spawn(original.transform);
                }
            }
            else
            {
                transform = pool.Spawn(basePrefabName);
            }
        }
        return transform;
    }

    public static void Recycle(Transform trans)
    {
        PathologicalGames.SpawnPool pool = null;
        PathologicalGames.PoolManager.Pools.TryGetValue(poolName, out pool);
        if (pool == null)
        {
            pool = PathologicalGames.PoolManager.Pools.Create(poolName);
        }
        pool.Despawn(trans);
    }
}
