/*
 * Registers effect prefabs into one SpawnPool and spawns them by name, keyed by prefab name in
 * effectDic. perLoadEffect and the unregistered branch of CreateEffect both wait on
 * AssetManager.Instance.Down and then load the prefab with Resource.Load. Each loaded prefab is
 * wrapped in a PrefabPool with 10 preloaded instances, added to effectSpawnPool's per-prefab
 * options and recorded in effectDic. Once a name is registered, CreateEffect spawns straight from
 * the pool; DeleteEffect and DeleteAllEffect hand instances back to the same pool. Every one of
 * these paths dereferences effectSpawnPool, so it must be assigned before any of them is called.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class EffectManager : MonoBehaviour
{		
	private static EffectManager _instance;
	
	/// <summary>
	/// Returns the cached instance, else the first EffectManager found in the scene, else one added
	/// to a new GameObject named EffectManager; the result is cached. A destroyed instance compares
	/// equal to null in Unity, so it is looked up again.
	/// </summary>
	public static EffectManager GetInstance
	{
		get
		{
			if( _instance == null )
			{
                _instance = (EffectManager)FindObjectOfType(typeof(EffectManager));
				if( _instance == null )
				{
					GameObject Singleton = new GameObject( "EffectManager" );
					_instance = Singleton.AddComponent<EffectManager>();
				}
				
			}
			return _instance;
		}
	}

    public SpawnPool effectSpawnPool;

	public string poolName = "EffectPool";
	/// <summary>
	/// After CreateEffect or DeleteAllEffect runs, this points at the pool's own per-prefab option
	/// list in place of its initial empty list.
	/// </summary>
	private List<PrefabPool> effectList = new List<PrefabPool>();
    /// <summary>
    /// Maps a prefab name to its PrefabPool. CreateEffect uses it to choose between spawning now
    /// and loading first.
    /// </summary>
    private Dictionary<string, PrefabPool> effectDic = new Dictionary<string, PrefabPool>();
	private Transform textTr;

	public void Awake()
	{
        // Replaces the dictionary on Awake, discarding any entries added before it.
        effectDic = new Dictionary<string, PrefabPool>();
	}

    public void perLoadEffect(string effectName)
    {
        // Names already registered are skipped; a repeated call made while a load is still running
        // is dropped when its load completes.
        if (!effectDic.ContainsKey(effectName))
        {
            // Registration happens later, inside the download callback, not during this call.
            StartCoroutine(AssetManager.Instance.Down("Effects/" + effectName, (u) =>
            {
                GameObject res = Resource.Load("Effects/" + effectName) as GameObject;
                if (res == null || effectDic.ContainsKey(res.name))
                {
                    return;
                }
                                
                PrefabPool effectPool = new PrefabPool();
                effectPool.prefab = res.transform;
                // Each effect prefab gets 10 preloaded instances.
                effectPool.preloadAmount = 10;
                effectPool.preloadTime = true;
                effectSpawnPool._perPrefabPoolOptions.Add(effectPool);
                // Keyed by the prefab's own name; a prefab whose name is already registered was
                // skipped above.
                effectDic.Add(effectPool.prefab.name, effectPool);
                PrefabPool ptr;
                effectDic.TryGetValue(effectName, out ptr);
            }));
        }
    }

	/// <summary>
	/// Spawns a registered effect at pos with the prefab's own rotation and returns the spawned
	/// Transform. An unregistered name starts a download instead; the prefab is registered and
	/// spawned only once it has loaded.
	/// </summary>
	public Transform CreateEffect(string effectName, Vector3 pos, float delayTime)
	{
        effectList = effectSpawnPool._perPrefabPoolOptions;
        if (effectDic.ContainsKey(effectName))
        {
            PrefabPool ptr;
            effectDic.TryGetValue(effectName, out ptr);
            // Calls Initialize on a SkeletonAnimation on the spawned root at every spawn,
            // including when the pool hands back a reused instance.
            Transform effectTrans = effectSpawnPool.Spawn(ptr.prefab, pos, ptr.prefab.rotation);
            if (effectTrans.GetComponent<SkeletonAnimation>())
            {
                effectTrans.GetComponent<SkeletonAnimation>().Initialize();
            }
            return effectTrans;
        }
        else
        {
            // Holds null when returned; the assignment inside the callback
            // happens after the method has already returned.
            Transform effectTrans = null;
            StartCoroutine(AssetManager.Instance.Down("Effects/" + effectName, (u) =>
            {
                GameObject res = Resource.Load("Effects/" + effectName) as GameObject;
                if (res == null)
                {
                    return;
                }
                // Moves the loaded prefab itself to pos before it is registered.
                res.transform.position = pos;
                PrefabPool effectPool = new PrefabPool();
                effectPool.prefab = res.transform;
                effectPool.preloadAmount = 10;
                effectPool.preloadTime = true;
                effectSpawnPool._perPrefabPoolOptions.Add(effectPool);
                // Unlike perLoadEffect, an existing entry with the same prefab name is replaced,
                // so a second load of one effect points effectDic at the newest PrefabPool.
                if (effectDic.ContainsKey(effectPool.prefab.name))
                {
                    effectDic[effectPool.prefab.name] = effectPool;
                }
                else
                {
                    effectDic.Add(effectPool.prefab.name, effectPool);
                }
                PrefabPool ptr;
                // The lookup uses effectName, not the name just stored, so effectName must equal
                // the loaded prefab's name for ptr to be found.
                effectDic.TryGetValue(effectName, out ptr);
                effectTrans = res.transform;
                effectSpawnPool.Spawn(ptr.prefab, pos, ptr.prefab.rotation);
            }));
            // For an unregistered effect, the caller always receives null, not
            // the spawned effect.
            return effectTrans;
        }
	}

    public void DeleteEffect(Transform trans)
    {
        // Only instances this pool reports as spawned are despawned; anything else is ignored.
        if (effectSpawnPool.IsSpawned(trans))
            effectSpawnPool.Despawn(trans);
    }

    /// <summary>
    /// Walks the pool's per-prefab option list and passes each entry's prefab Transform to Despawn.
    /// </summary>
    private void DeleteAllEffect()
    {
        effectList = effectSpawnPool._perPrefabPoolOptions;
        foreach (PrefabPool pp in effectList)
            effectSpawnPool.Despawn(pp.prefab);
    }

    public void Update()
    {
    }
}
