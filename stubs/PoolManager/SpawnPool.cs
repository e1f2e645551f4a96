// Stand-in for PoolManager (Path-o-logical Games' object pooling): a pool of instances per prefab.
// Spawn reuses a despawned instance of the prefab or instantiates a new one (named prefab name + number),
// places it, parents it under the pool and activates it (unless defaultObjectActive is off); Despawn
// deactivates it and keeps it for reuse where it is parented (under the parent passed, if one is).
// A despawned instance passed to Spawn is spawned again itself.
// The game's own settings: defaultObjectActive (spawned objects are activated) and preloadPrefabRecycle
// (a new prefab pool preloads its preloadAmount instances ready for reuse).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime;
        public SpawnPool spawnPool;

        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool()
        {
        }

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal bool Holds(Transform instance)
        {
            return spawned.Contains(instance) || despawned.Contains(instance);
        }

        internal Transform NewInstance(Vector3 position, Quaternion rotation)
        {
            GameObject instance = (GameObject)Object.Instantiate(prefab.gameObject, position, rotation);
            instance.name = prefab.name + (spawned.Count + despawned.Count + 1).ToString("000");
            return instance.transform;
        }

        internal void Preload()
        {
            while (spawned.Count + despawned.Count < preloadAmount)
            {
                Transform instance = NewInstance(prefab.position, prefab.rotation);
                instance.gameObject.SetActive(false);
                instance.parent = spawnPool.group;
                despawned.Add(instance);
            }
        }
    }

    public class SpawnPool : MonoBehaviour, IList<Transform>
    {
        public string poolName = "";
        public bool matchPoolScale;
        public bool matchPoolLayer;
        public bool dontReparent;
        public bool _dontDestroyOnLoad;
        public bool logMessages;
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
        public Dictionary<object, bool> prefabsFoldOutStates = new Dictionary<object, bool>();
        public float maxParticleDespawnTime = 300;
        public PrefabsDict prefabs = new PrefabsDict();
        public Dictionary<object, bool> _editorListItemStates = new Dictionary<object, bool>();
        public bool defaultObjectActive = true;
        public bool preloadPrefabRecycle = true;

        private readonly Dictionary<string, PrefabPool> _prefabPools = new Dictionary<string, PrefabPool>();
        private readonly List<Transform> _spawned = new List<Transform>();

        public bool dontDestroyOnLoad
        {
            get { return _dontDestroyOnLoad; }
            set
            {
                _dontDestroyOnLoad = value;
                if (value)
                {
                    DontDestroyOnLoad(gameObject);
                }
            }
        }

        public Transform group
        {
            get { return transform; }
        }

        public Dictionary<string, PrefabPool> prefabPools
        {
            get { return _prefabPools; }
        }

        private void Awake()
        {
            if (_dontDestroyOnLoad)
            {
                DontDestroyOnLoad(gameObject);
            }

            // An empty poolName leaves this pool unregistered in this stub; PoolManager's
            // SpawnPool instead takes a name from its GameObject's name and registers the pool.
            if (poolName != "" && !PoolManager.Pools.ContainsKey(poolName))
            {
                PoolManager.Pools[poolName] = this;
            }

            for (int i = 0; i < _perPrefabPoolOptions.Count; i++)
            {
                if (_perPrefabPoolOptions[i].prefab != null)
                {
                    CreatePrefabPool(_perPrefabPoolOptions[i]);
                }
            }
        }

        private void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this)
            {
                PoolManager.Pools.Remove(poolName);
            }
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            prefabPool.spawnPool = this;
            _prefabPools[prefabPool.prefab.name] = prefabPool;
            prefabs[prefabPool.prefab.name] = prefabPool.prefab;

            if (preloadPrefabRecycle)
            {
                prefabPool.Preload();
            }
        }

        public bool HasPrefab(string prefabName)
        {
            return prefabs.ContainsKey(prefabName);
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation, null);
        }

        public Transform Spawn(string prefabName)
        {
            Transform prefab = GetPrefabByName(prefabName);
            return prefab == null ? null : Spawn(prefab);
        }

        public Transform Spawn(string prefabName, Transform parent)
        {
            Transform prefab = GetPrefabByName(prefabName);
            return prefab == null ? null : Spawn(prefab, prefab.position, prefab.rotation, parent);
        }

        public Transform Spawn(Transform prefab, Transform parent)
        {
            return Spawn(prefab, prefab.position, prefab.rotation, parent);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab, pos, rot, null);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefabName, pos, rot, null);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            Transform prefab = GetPrefabByName(prefabName);
            return prefab == null ? null : Spawn(prefab, pos, rot, parent);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            PrefabPool prefabPool = FindPrefabPool(prefab);
            Transform instance;

            if (prefabPool != null && prefabPool.despawned.Contains(prefab))
            {
                // A despawned instance was handed in: it is spawned again itself.
                instance = prefab;
                prefabPool.despawned.Remove(instance);
            }
            else
            {
                if (prefabPool == null)
                {
                    prefabPool = _perPrefabPoolOptions.Find(p => p.prefab == prefab) ?? new PrefabPool(prefab);
                    CreatePrefabPool(prefabPool);
                }

                if (prefabPool.despawned.Count > 0)
                {
                    instance = prefabPool.despawned[0];
                    prefabPool.despawned.RemoveAt(0);
                }
                else
                {
                    instance = prefabPool.NewInstance(pos, rot);
                }
            }

            if (parent != null)
            {
                instance.parent = parent;
            }
            else if (!dontReparent && instance.parent != group)
            {
                instance.parent = group;
            }

            instance.position = pos;
            instance.rotation = rot;

            if (matchPoolScale)
            {
                instance.localScale = Vector3.one;
            }

            if (matchPoolLayer)
            {
                instance.gameObject.layer = gameObject.layer;
            }

            prefabPool.spawned.Add(instance);
            _spawned.Add(instance);

            if (defaultObjectActive)
            {
                instance.gameObject.SetActive(true);
            }

            if (logMessages)
            {
                Debug.Log("SpawnPool " + poolName + ": spawned " + instance.name);
            }

            return instance;
        }

        public AudioSource Spawn(AudioSource prefab)
        {
            return Spawn(prefab, prefab.transform.position, prefab.transform.rotation, null);
        }

        public AudioSource Spawn(AudioSource prefab, Transform parent)
        {
            return Spawn(prefab, prefab.transform.position, prefab.transform.rotation, parent);
        }

        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab, pos, rot, null);
        }

        // The sound plays and is despawned when it stops playing.
        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            AudioSource source = Spawn(prefab.transform, pos, rot, parent).GetComponent<AudioSource>();
            source.Play();
            StartCoroutine(DespawnWhenDone(source.transform, () => source.isPlaying));
            return source;
        }

        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab, pos, rot, null);
        }

        // The particles play and are despawned when none are alive (at most maxParticleDespawnTime).
        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            ParticleSystem particles = Spawn(prefab.transform, pos, rot, parent).GetComponent<ParticleSystem>();
            particles.Play();
            StartCoroutine(DespawnWhenDone(particles.transform, () => !particles.isStopped));
            return particles;
        }

        public ParticleEmitter Spawn(ParticleEmitter prefab, Vector3 pos, Quaternion rot)
        {
            ParticleEmitter emitter = Spawn(prefab.transform, pos, rot, null).GetComponent<ParticleEmitter>();
            emitter.emit = true;
            return emitter;
        }

        // Spawns the emitter and tints its renderer's material through the named colour property.
        public ParticleEmitter Spawn(ParticleEmitter prefab, Vector3 pos, Quaternion rot, string colorPropertyName, Color color)
        {
            ParticleEmitter emitter = Spawn(prefab, pos, rot);
            Renderer renderer = emitter.GetComponent<Renderer>();

            if (renderer != null && renderer.material != null)
            {
                renderer.material.SetColor(colorPropertyName, color);
            }

            return emitter;
        }

        private IEnumerator DespawnWhenDone(Transform instance, System.Func<bool> isBusy)
        {
            float start = Time.time;

            yield return null;

            while (isBusy() && Time.time - start < maxParticleDespawnTime)
            {
                yield return null;
            }

            if (IsSpawned(instance))
            {
                Despawn(instance);
            }
        }

        public void Despawn(Transform instance)
        {
            Despawn(instance, null);
        }

        public void Despawn(Transform instance, Transform parent)
        {
            PrefabPool prefabPool = FindPrefabPool(instance);

            if (prefabPool == null || !_spawned.Contains(instance))
            {
                if (logMessages)
                {
                    Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
                }
                return;
            }

            _spawned.Remove(instance);
            prefabPool.spawned.Remove(instance);
            prefabPool.despawned.Add(instance);
            instance.gameObject.SetActive(false);

            if (parent != null)
            {
                instance.parent = parent;
            }
        }

        public void Despawn(Transform instance, float seconds)
        {
            Despawn(instance, seconds, null);
        }

        public void Despawn(Transform instance, float seconds, Transform parent)
        {
            StartCoroutine(DespawnAfter(instance, seconds, parent));
        }

        private IEnumerator DespawnAfter(Transform instance, float seconds, Transform parent)
        {
            yield return new WaitForSeconds(seconds);

            Despawn(instance, parent);
        }

        public void DespawnAll()
        {
            Transform[] all = _spawned.ToArray();

            for (int i = 0; i < all.Length; i++)
            {
                Despawn(all[i]);
            }
        }

        public bool IsSpawned(Transform instance)
        {
            return _spawned.Contains(instance);
        }

        public PrefabPool GetPrefabPool(Transform prefab)
        {
            return FindPrefabPool(prefab);
        }

        public PrefabPool GetPrefabPool(GameObject prefab)
        {
            return prefab == null ? null : FindPrefabPool(prefab.transform);
        }

        // The prefab an instance of this pool was made from.
        public Transform GetPrefab(Transform instance)
        {
            PrefabPool prefabPool = FindPrefabPool(instance);
            return prefabPool == null ? null : prefabPool.prefab;
        }

        public GameObject GetPrefab(GameObject instance)
        {
            Transform prefab = instance == null ? null : GetPrefab(instance.transform);
            return prefab == null ? null : prefab.gameObject;
        }

        // Adds an instance made elsewhere to the prefab pool of prefabName (made with it as prefab if none).
        public void Add(Transform instance, string prefabName, bool despawn, bool parent)
        {
            PrefabPool prefabPool;

            if (!_prefabPools.TryGetValue(prefabName, out prefabPool))
            {
                prefabPool = new PrefabPool(instance);
                prefabPool.preloadAmount = 0;
                CreatePrefabPool(prefabPool);
            }

            if (parent)
            {
                instance.parent = group;
            }

            if (despawn)
            {
                prefabPool.despawned.Add(instance);
                instance.gameObject.SetActive(false);
            }
            else
            {
                prefabPool.spawned.Add(instance);
                _spawned.Add(instance);
            }
        }

        /// <summary>
        /// PoolManager's SpawnPool throws NotImplementedException from this IList overload and
        /// points to Spawn. This stub instead files the item under the prefab pool named after it,
        /// creating one with the item as prefab when none exists. It then parents the item under
        /// the pool and counts it as spawned.
        /// </summary>
        public void Add(Transform item)
        {
            Add(item, item.name, false, true);
        }

        // Forgets a spawned instance without despawning it.
        public bool Remove(Transform item)
        {
            // PoolManager's SpawnPool throws NotImplementedException from Remove and points to
            // Despawn. This stub only drops the item from the spawned lists and leaves the object
            // active and where it is.
            PrefabPool prefabPool = FindPrefabPool(item);

            if (prefabPool != null)
            {
                prefabPool.spawned.Remove(item);
            }

            return _spawned.Remove(item);
        }

        private Transform GetPrefabByName(string prefabName)
        {
            Transform prefab;

            if (!prefabs.TryGetValue(prefabName, out prefab))
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
            }

            return prefab;
        }

        private PrefabPool FindPrefabPool(Transform prefabOrInstance)
        {
            if (prefabOrInstance == null)
            {
                return null;
            }

            foreach (PrefabPool prefabPool in _prefabPools.Values)
            {
                if (prefabPool.prefab == prefabOrInstance || prefabPool.Holds(prefabOrInstance))
                {
                    return prefabPool;
                }
            }

            return null;
        }

        public override string ToString()
        {
            List<string> names = new List<string>();

            for (int i = 0; i < _spawned.Count; i++)
            {
                names.Add(_spawned[i].name);
            }

            return poolName + ": " + string.Join(", ", names.ToArray());
        }

        // The spawned instances, as a list.
        public Transform this[int index]
        {
            get { return _spawned[index]; }
            set { _spawned[index] = value; }
        }

        public int Count
        {
            get { return _spawned.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Contains(Transform item)
        {
            return _spawned.Contains(item);
        }

        public void CopyTo(Transform[] array, int arrayIndex)
        {
            _spawned.CopyTo(array, arrayIndex);
        }

        public IEnumerator<Transform> GetEnumerator()
        {
            return _spawned.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _spawned.GetEnumerator();
        }

        public int IndexOf(Transform item)
        {
            return _spawned.IndexOf(item);
        }

        public void Insert(int index, Transform item)
        {
            _spawned.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _spawned.RemoveAt(index);
        }

        public void Clear()
        {
            _spawned.Clear();
        }
    }
}
