/*
 * Drives one wave trigger in a Unity scene. Prepare gathers tagged scene objects and the children
 * of "MSGameObjectPool", then sorts out which ones match EnemyIndex (the objects watched for the
 * trigger) and which match SpawnEnemyIndex (the objects this trigger releases). FixedUpdate runs
 * only while Battle is running and checks a condition chosen by Type, such as watched waves
 * cleared, watched objects dead, or NPCs in the RepeatAcion state. When the condition holds, it
 * starts a release through Invoke after DelayTime. A release can refresh Battle waves, generate
 * copies through MSObjectGenerator, play "DirectAni", or build boss-zone units that are revived
 * after they die.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SpawnType : MonoBehaviour
{
    /// <summary>
    /// OnWaveChange is raised in DespawnTime and then set to null, so each subscriber hears about
    /// one release only and must subscribe again to hear about the next.
    /// </summary>
    public delegate void WaveChange();
    public event WaveChange OnWaveChange;

    public int sector;

    /// <summary>
    /// IDs of the objects watched for the trigger condition. Prepare copies every matching pooled
    /// enemy, pooled object and the Boss into Enemy, or only matching NPCs for SpawnType6. In
    /// SpawnType1 these IDs are instead checked as waves in Battle.
    /// </summary>
    public int[] EnemyIndex;
    /// <summary>
    /// IDs of the objects this trigger releases. DespawnTime also passes them to Battle as wave
    /// IDs, and InitEnemy and the DespawnShot coroutines pass them to the generator.
    /// </summary>
    public int[] SpawnEnemyIndex;
    /// <summary>
    /// Per-entry delays in seconds, matched by index to SpawnEnemyIndex or SpawnEnemy. Any index
    /// past the end of this array gets a delay of 0. Prepare replaces a missing or empty array with
    /// an all-zero one.
    /// </summary>
    public float[] SpawnEnemyTime;

    public GameObject TriggerBox;

    private GameObject[] Transportations;
    private GameObject[] Sector;
    private GameObject Boss;
    public List<GameObject> Enemy = new List<GameObject>();
	public List<GameObject> SpawnEnemy = new List<GameObject>();

    private List<GameObject> Enemys = new List<GameObject>();
    private List<GameObject> Objects = new List<GameObject>();
    private List<GameObject> NPC = new List<GameObject>();
    private List<GameObject> BackgroundObject = new List<GameObject>();

	/// <summary>
	/// MonsterObjects in this sector that no sibling SpawnType claims, keyed by ID. The first one
	/// found with a given ID is kept. The SpawnType1 branch refreshes them in Battle once and then
	/// empties the dictionary.
	/// </summary>
	private Dictionary<int, MonsterObject> monsters = new Dictionary<int, MonsterObject>();

	public GameObject SpawnEnemyObject;

    /// <summary>
    /// Set by BossModeSpawnEnemySetting. While it is set, the SpawnType1 branch never starts a
    /// release on its own.
    /// </summary>
    private bool isBossSpawn = false;

    /// <summary>
    /// The value picks the branch in FixedUpdate and which lists Prepare and SetEnemyEnActive
    /// search. SpawnType4, the boss values and CyClingCall have no FixedUpdate branch, so they act
    /// only through direct calls.
    /// </summary>
    public enum Spawn_Type
    {
        SpawnType1=0,
        SpawnType2,
        SpawnType3,
        SpawnType4,
        SpawnType5,
        SpawnType6,
        SpawnType7,
        SpawnType8,
        SpawnStart,
        SpawnType_Boss,
        SpawnType_Boss_onAir,
        SpawnType_CyClingCall,
    };
    public Spawn_Type Type;

    /// <summary>
    /// The wait used by SpawnStart before it calls SpawnType1. The DespawnShot and BossSpawn
    /// coroutines also wait this long before each unit.
    /// </summary>
    public float StartDelayTime;
    /// <summary>
    /// The wait between the trigger condition holding and the release beginning. For the repeating
    /// types it is also the period between batches.
    /// </summary>
    public float DelayTime;

    public bool TriggerBoxCan;

    public bool AllDie
    {
        get { return _isAllDie; }
    }

	/// <summary>
	/// Holds the result of the latest all-dead scan. Each scan returns at the first living member
	/// with this left false. An empty list leaves the previous value unchanged.
	/// </summary>
	private bool _isAllDie;
	/// <summary>
	/// Set once a one-shot release has begun. While it is set, FixedUpdate stops before any type
	/// branch and SpawnType1 does nothing. OnEnable clears it, so re-enabling the object arms the
	/// trigger again.
	/// </summary>
	private bool _isReturn;
    /// <summary>
    /// When 1, each generated copy hangs under a generated object 50101, placed 50 units above it
    /// at z 5.
    /// </summary>
    public int parachute;

    /// <summary>
    /// Holds the most recently generated object. Every user assigns it and reads it within the same
    /// step, with no yield in between, so coroutines that share it do not see each other's values.
    /// </summary>
    private GameObject LoadDummyObject;

    private float currentTime;

    /// <summary>
    /// Stops SpawnType3 or SpawnType5Fuc from being scheduled again while a delayed batch is
    /// pending. DespawnTimeAuto clears it, so the repeating types schedule one batch per DelayTime,
    /// plus a tick.
    /// </summary>
    private bool bet;
    /// <summary>
    /// For SpawnType5 it switches from watching Enemy to repeating auto releases. For SpawnType8 it
    /// means the released units are being watched. The DespawnShot coroutines and BossSpawn set it
    /// when they finish.
    /// </summary>
    private bool autoSpawn;

    /// <summary>
    /// The largest number of generated copies tracked in msData at once. A value of 0 means there
    /// is no limit.
    /// </summary>
    public int MaxAuto;
    private int _MaxAutoCount;

    /// <summary>
    /// Makes Prepare run only once for each component instance. It also gates every type branch in
    /// FixedUpdate.
    /// </summary>
    private bool isPrepared = false;

    /// <summary>
    /// Set by StartBossSpawn and cleared on enable and on disable. While it is set, each physics
    /// tick checks SpawnEnemy for units to revive.
    /// </summary>
    private bool isCycleCallCan = false;

    /// <summary>
    /// Makes StartBossSpawn show and place the SpawnEnemy units only on its first call.
    /// </summary>
    private bool isFirstStart = true;

    void OnEnable()
    {

        if (TriggerBoxCan)
        {
            TriggerBox.SetActive(true);
        }
        else
        {
            TriggerBox.SetActive(false);
        }
        isCycleCallCan = false;
        // Re-enabling clears _isReturn, so a one-shot trigger can fire again. The lists that
        // Prepare built are kept, because isPrepared stays set.
        _isReturn = false;
    }
    void OnDisable()
    {
        // Pending Invoke releases, delayed spawns and revivals are dropped here, and nothing
        // starts them again on re-enable.
        CancelInvoke();
        StopAllCoroutines();
        isCycleCallCan = false;
    }

	void Start()
	{
	}

    /// <summary>
    /// Empties only Enemy, SpawnEnemy and msData. Prepare clears the other lists itself.
    /// </summary>
    private void Clear()
    {
        Enemy.Clear();
        SpawnEnemy.Clear();
        msData.Clear();
    }

    void OnDestroy()
    {
        Clear();
    }

	/// <summary>
	/// Builds the lookup lists once. It must run before any type branch in FixedUpdate acts,
	/// although the boss revive check works without it.
	/// </summary>
	public void Prepare()
	{
		if (isPrepared)
		{
			return;
		}

        // Allocates one zero delay per SpawnEnemyIndex entry, so that every entry is released at
        // once unless delays are set.
        if (SpawnEnemyTime == null || SpawnEnemyTime.Length == 0)
            SpawnEnemyTime = new float[SpawnEnemyIndex.Length];

		Clear();
		Enemys.Clear();
		Objects.Clear();
        NPC.Clear();
        BackgroundObject.Clear();

        monsters.Clear();
        // Unity returns only active objects here, so inactive sector monsters are never claimed or
        // refreshed.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        MonsterObject mo = null;
        for (int i = 0; i < enemies.Length; i++)
        {
            mo = enemies[i].GetComponent<MonsterObject>();

            if (mo == null) continue;
            if (mo.SectorID != sector) continue;

            bool remove = false;

            // Every sibling under the same parent whose name contains "SpawnType" is checked, this
            // one included. A monster whose ID is in any of their SpawnEnemyIndex lists is hidden
            // and left out of monsters, so only that trigger's release shows it.
            for (int j = 0; j < this.transform.parent.childCount; j++)
            {
                Transform trans = this.transform.parent.GetChild(j);

                if (!trans.gameObject.name.Contains("SpawnType")) continue;

                SpawnType spawnComponent = trans.gameObject.GetComponent<SpawnType>();
                if (spawnComponent == null) continue;

                for (int k = 0; k < spawnComponent.SpawnEnemyIndex.Length; k++)
                {
                    if (mo.ID == spawnComponent.SpawnEnemyIndex[k])
                    {
                        mo.gameObject.SetActive(false);
                        remove = true;
                        break;
                    }
                }
            }

            if (!remove && !monsters.ContainsKey(mo.ID))
                monsters.Add(mo.ID, mo);
        }
        
        // These searches also return active objects only, while the pool loop below adds children
        // whatever their active state.
        GameObject[] backgroundObject = GameObject.FindGameObjectsWithTag("BackgroundObject");
        BackgroundObject.AddRange(backgroundObject);

        GameObject[] _Object = GameObject.FindGameObjectsWithTag("Object");
        Objects.AddRange(_Object);

        GameObject[] _NPC = GameObject.FindGameObjectsWithTag("NPC");
        NPC.AddRange(_NPC);

        Transportations = GameObject.FindGameObjectsWithTag("Transportation");
        // Holds the first active Boss-tagged object, or null when there is none.
        Boss = GameObject.FindGameObjectWithTag("Boss");

		// Pooled enemies come only from this object's direct children, so Enemys stays empty when
		// no active "MSGameObjectPool" exists.
		GameObject msPoolObj = GameObject.Find ("MSGameObjectPool");
		
		if (msPoolObj != null)
		{
			for (int i = 0; i < msPoolObj.transform.childCount; i++)
			{
				Transform child = msPoolObj.transform.GetChild(i);
				
				if (child.tag == "Enemy")
				{
					Enemys.Add (child.gameObject);
				}
				else if (child.tag == "BackgroundObject")
				{
					BackgroundObject.Add (child.gameObject);
				}
				else if (child.tag == "Object")
				{
					Objects.Add (child.gameObject);
				}
				else if (child.tag == "NPC")
				{
					NPC.Add (child.gameObject);
				}
			}
		}

        // SpawnType6 watches NPCs. Every other type watches pooled enemies, objects and the Boss.
        if (Type == Spawn_Type.SpawnType6)
        {
            Start_SpawnType_6();
        }
        else
        {
            // Enemy follows the order of EnemyIndex. An ID that matches several objects adds all
            // of them, and an ID that matches nothing adds none.
            for (int i = 0; i < EnemyIndex.Length; i++)
            {
                foreach (GameObject obj in Enemys)
                {
                    if ((bool)obj.GetComponent<MSGameObject>() && obj.GetComponent<MSGameObject>().ID == EnemyIndex[i])
                    {
                        Enemy.Add(obj);
                    }
                }
                foreach (GameObject obj in Objects)
                {
                    if ((bool)obj.GetComponent<MSGameObject>() && obj.GetComponent<MSGameObject>().ID == EnemyIndex[i])
                    {
                        Enemy.Add(obj);
                    }
                }

                if (Boss != null)
                {
                    if ((bool)Boss.GetComponent<MSGameObject>() && Boss.GetComponent<MSGameObject>().ID == EnemyIndex[i])
                    {
                        Enemy.Add(Boss);
                    }

                }

            }
        }

        // SpawnEnemy is filled by this coroutine at the end of the frame, so it is still empty
        // when Prepare returns.
        StartCoroutine(SetEnemyEnActive());

		if (TriggerBoxCan)
		{
			TriggerBox.SetActive(true);
		}
		else
		{
			TriggerBox.SetActive(false);
		}

        isPrepared = true;
    }

    void Start_SpawnType_6()
    {
        for (int i = 0; i < EnemyIndex.Length; i++)
        {
            foreach (GameObject obj in NPC)
            {
                if (obj.GetComponent<MSGameObject>() != null && obj.GetComponent<MSGameObject>().ID == EnemyIndex[i])
                {
                    Enemy.Add(obj);
                }
            }
        }
    }

    IEnumerator SetEnemyEnActive()
    {
        // Waiting here means the release lists are built only after this frame has rendered.
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            // SpawnType7 releases background objects and objects that stay visible and later play
            // "DirectAni".
            if (Type == Spawn_Type.SpawnType7)
            {
                foreach (GameObject obj in BackgroundObject)
                {
                    if (obj.GetComponent<MSGameObject>() == null)
                    {
                        continue;
                    }
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                    }
                }
                foreach (GameObject obj in Objects)
                {
                    if (obj.GetComponent<MSGameObject>() == null)
                    {
                        continue;
                    }
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                    }

                }
            }
            else if (Type == Spawn_Type.SpawnType2)
            {
                foreach (GameObject obj in Enemys)
                {
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                    }
                }
                foreach (GameObject obj in Objects)
                {
                    if (obj.GetComponent<MSGameObject>() == null)
                    {
                        continue;
                    }
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                    }

                }
                foreach (GameObject obj in NPC)
                {
                    MSGameObject npc = obj.GetComponent<MSGameObject>();

                    if (npc != null)
                    {
                        if (npc.ID == SpawnEnemyIndex[i])
                        {
                            SpawnEnemy.Add(obj);
                        }
                    }
                }

                if (Boss != null)
                {
                    if (Boss.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(Boss);
                    }

                }
            }
            else
            {
                foreach (GameObject obj in Enemys)
                {
            
                    if (obj.GetComponent<MSUnitObject>().ID == SpawnEnemyIndex[i])
                    {
                        //parachute
                        if (obj.transform.parent.CompareTag("Object") && obj.transform.parent.gameObject.name == "Parachute")
                        {
                            SpawnEnemy.Add(obj.transform.parent.gameObject);
                            obj.transform.parent.gameObject.SetActive(false);
                        }
                        else
                        {
                            SpawnEnemy.Add(obj);
                            obj.SetActive(false);

                        }

                    }
                }

                //normal spawn
                foreach (GameObject obj in BackgroundObject)
                {
                    if (obj.GetComponent<MSGameObject>() == null)
                    {
                        continue;
                    }
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                    }
                }
                //transport spawn
                foreach (GameObject obj in Transportations)
                {
                    if (obj.GetComponent<MSGameObject>() == null)
                    {
                        continue;
                    }
                    if (obj.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(obj);
                        obj.SetActive(false);
                    }

                }

                //npc spawn
                foreach (GameObject obj in NPC)
                {
                    MSGameObject npc = obj.GetComponent<MSGameObject>();

                    if (npc != null)
                    {
                        if (npc.ID == SpawnEnemyIndex[i])
                        {
                            SpawnEnemy.Add(obj);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds the copies made by DelayDespawnTimeAuto and the parachute branch of BossSpawn. Its
    /// count is what MaxAuto limits, and dead entries leave it one per tick.
    /// </summary>
    private List<MSGameObject> msData = new List<MSGameObject>();

    /// <summary>
    /// The revive check runs before the isPrepared test, so the boss cycle works without Prepare.
    /// Every release type then waits while _isReturn is set or the camera lift is moving.
    /// </summary>
    void FixedUpdate()
    {
        if (!Battle.Instance.IsRunning)
        {
            return;
        }

        if (isCycleCallCan)
            SpawnType_CyclingFunc();

        if (!isPrepared)
        {
            return;
        }

        if (_isReturn || CameraController._instance.LiftMoved)
        {
            return;
        }

        if (Type == Spawn_Type.SpawnStart)
        {
            return;
        }
       
        // On the first tick it refreshes the unclaimed monsters that Battle allows, then clears
        // them. With no trigger box, an empty EnemyIndex releases at once. Otherwise it releases
        // when every listed wave is clear. For example, with EnemyIndex {3,4} and only wave 3
        // clear, deadWave is 1, not 2, so it waits.
        if (Type == Spawn_Type.SpawnType1)
        {
            if (monsters.Count > 0)
            {
                foreach (MonsterObject mo in monsters.Values)
                {
                    if (!Battle.Instance.CanRefreshMonster(mo.SectorID, mo.ID))
                        continue;

                    Battle.Instance.RefreshUnits(mo.SectorID, mo.ID, Vector3.zero);
                }

                monsters.Clear();
            }
            
            //if not trigger box can
            if (!TriggerBoxCan)
            {
                //if enemy index is empty
                if (EnemyIndex.Length == 0)
                {
                    if (!isBossSpawn)
                    {
                        SpawnType1();
                    }
                }
                else
                {
                    int deadWave = 0;

                    for (int i = 0; i < EnemyIndex.Length; i++)
                    {
                            if (Battle.Instance.IsWaveClear(sector, EnemyIndex[i]))
                                deadWave++;
                    }

                    if (deadWave == EnemyIndex.Length && !isBossSpawn)
                    {
                        SpawnType1();
                    }
                }
            }
        }
        else if (Type == Spawn_Type.SpawnType2)
        {
            

            // Fires once every watched object reports IsDead. SpawnType2 sets _isReturn, so later
            // ticks stop at the early return.
            for (int i = 0; i < Enemy.Count; i++)
            {
                GameObject enemy = Enemy[i];


                if (enemy.GetComponent<MSGameObject>().IsDead == true)
                {
                    _isAllDie = true;
                }
                else
                {
                    _isAllDie = false;
                    return;
                }
            }
            if (_isAllDie == true)
            {
                SpawnType2();

            }


        }
        else if (Type == Spawn_Type.SpawnType3)
        {
            
            // After all watched objects die, batches repeat until the component is disabled. For
            // example, with MaxAuto 3, two entries with equal delays and msData at 2, the first
            // copy raises the count to 3 and the second is skipped.
            if (_isAllDie == true)
            {
                if (!bet)
                {

                    bet = true;
                    SpawnType3();
                }
                // Removes at most one dead copy per tick, and breaks right after the removal
                // because the list has shifted.
                for (int i = 0; i < msData.Count; i++)
                {


                    MSGameObject enemy = msData[i];
                    if (enemy.IsDead)
                    {
                        msData.Remove(enemy);
                        break;
                    }
                }

            }
            else
            {
                for (int i = 0; i < Enemy.Count; i++)
                {
                    GameObject enemy = Enemy[i];

                    if (enemy.GetComponent<MSGameObject>().IsDead == true)
                    {
                        _isAllDie = true;
                    }
                    else
                    {
                        _isAllDie = false;
                        return;
                    }
                }

            }
        }
        else if (Type == Spawn_Type.SpawnType5)
        {
            
            // Works like SpawnType3 but is keyed on autoSpawn. SpawnType5 can set that flag
            // directly, which skips waiting for Enemy to die.
            if (autoSpawn)
            {
                if (!bet)
                {

                    bet = true;
                    SpawnType5Fuc();
                }
                for (int i = 0; i < msData.Count; i++)
                {


                    MSGameObject enemy = msData[i];
                    if (enemy.IsDead)
                    {
                        msData.Remove(enemy);
                        break;
                    }
                }
                return;
            }


            // With an empty Enemy list this never sets autoSpawn, so only a call to SpawnType5
            // starts the repeats.
            if (Enemy != null && Enemy.Count > 0)
            {
                for (int i = 0; i < Enemy.Count; i++)
                {
                    GameObject enemy = Enemy[i];


                    if (enemy.GetComponent<MSGameObject>().IsDead == true)
                    {
                        _isAllDie = true;
                    }
                    else
                    {
                        _isAllDie = false;
                        return;
                    }
                }
                if (_isAllDie == true)
                {
                    autoSpawn = true;
                }
            }
        }
        else if (Type == Spawn_Type.SpawnType6)
        {
            // Fires when every watched NPC is in the RepeatAcion state, rather than dead. The
            // release goes through DelaySp and happens once.
            foreach (GameObject obj in Enemy)
            {
                if( obj.GetComponent<MSGameObject>().GetCurState == StateType.RepeatAcion)
                {
                    _isAllDie = true;
                }
                else
                {
                    _isAllDie = false;
                    return;
                }
            }
            if (_isAllDie == true)
            {
                SpawnType6();

            }
        }
        else if (Type == Spawn_Type.SpawnType7)
        {
            // Once every watched object is dead, each listed object plays "DirectAni" after its
            // own delay.
            for (int i = 0; i < Enemy.Count; i++)
            {
                GameObject enemy = Enemy[i];


                if (enemy.GetComponent<MSGameObject>().IsDead == true)
                {
                    _isAllDie = true;
                }
                else
                {
                    _isAllDie = false;
                    return;
                }
            }
            if (_isAllDie == true)
            {
                SpawnType7();

            }


        }
        else if (Type == Spawn_Type.SpawnType8)
        {
            // Active only after a DespawnShot coroutine or BossSpawn has set autoSpawn. When every
            // SpawnEnemy entry is dead, it stops and sends "EndSpawn" to the active object named
            // "Boss", if one exists.
            if (autoSpawn)
            {
                for (int i = 0; i < SpawnEnemy.Count; i++)
                {
                    GameObject enemy = SpawnEnemy[i];


                    if (enemy.GetComponent<MSGameObject>().IsDead == true)
                    {
                        _isAllDie = true;
                    }
                    else
                    {
                        _isAllDie = false;
                        return;
                    }
                }
                if (_isAllDie == true)
                {
                    autoSpawn = false;
                    GameObject _Boss = GameObject.Find("Boss");
                    if (_Boss != null)
                    {
                        _Boss.SendMessage("EndSpawn");
                    }
                }
            }

        }
    }

    public void SpawnStart()
    {
        // Delays SpawnType1 by StartDelayTime. The release itself then waits a further DelayTime.
        Invoke("SpawnType1", StartDelayTime);
    }

    /// <summary>
    /// Marks the trigger as used before scheduling, so repeated calls within DelayTime schedule
    /// only one DespawnTime.
    /// </summary>
    public void SpawnType1()
    {
        if (_isReturn)
        {
            return;
        }

        _isReturn = true;
        Invoke("DelaySp", DelayTime);
    }

    public void DelaySp()
    {

        DespawnTime();


    }

    public void DelaySpAuto()
    {

        DespawnTimeAuto();
    }

    /// <summary>
    /// Starts a timed Battle refresh for each wave that Battle allows, using that entry's delay. It
    /// then collects the current units of every wave's AISpawner straight away, without waiting for
    /// those refreshes.
    /// </summary>
    void DespawnTime()
    {
		float delay = 0f;

        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            if (!Battle.Instance.CanRefreshMonster (sector, SpawnEnemyIndex [i]))
                continue;

			if (i < SpawnEnemyTime.Length) delay = SpawnEnemyTime [i];
			else delay = 0f;

			StartCoroutine (DelayRefreshMonster (SpawnEnemyIndex [i], delay));
        }

        List<GameObject> _sp = new List<GameObject>();

        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            AISpawner aiSpawner = Battle.Instance.GetAISpawner(sector, SpawnEnemyIndex[i]);

            if (aiSpawner != null)
            {
                foreach (MSUnitObject unit in aiSpawner.GetMonster())
                {
                    _sp.Add(unit.gameObject);
                }
            }
        }
		
		// Invokes the subscribers once and then drops them all.
		if (OnWaveChange != null)
		{
			OnWaveChange.Invoke();
			OnWaveChange = null;
		}
		
        // "WaveReady" carries the units collected above. "WaveSpawn" carries the number of IDs,
        // including waves that were skipped, not the number of units.
        GMessenger<List<GameObject>>.Broadcast("WaveReady", _sp);
        GMessenger<int>.Broadcast("WaveSpawn", SpawnEnemyIndex.Length);
        TriggerBox.SetActive(false);
    }

    public IEnumerator delayBroadcast()
    {
        // Waits for one physics step and then ends.
        yield return new WaitForFixedUpdate();
    }

    public IEnumerator DelayBroadcast(int count)
    {
        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Counts SpawnEnemy entries not known to be dead. Entries without a MonsterObject count as
    /// alive, so three entries made of one dead monster, one living monster and one background
    /// object give 2.
    /// </summary>
    private int GetSpawnEnemyCount()
    {
        int res = 0;

        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            MonsterObject monster = SpawnEnemy[i].GetComponent<MonsterObject>();

            if (monster != null && monster.IsDead)
                continue;

            res++;
        }

        return res;
    }
    
    /// <summary>
    /// After t seconds, unless the mission has ended, it plays "DirectAni" on background objects
    /// and refreshes the Battle units for monsters. It then activates the object, clears
    /// IsAcareState on any MSEnemyController that MSUtil finds for it, and plays the "Enable" sound
    /// keyed by the unit's skeleton path.
    /// </summary>
    public IEnumerator delayDespawnTime(GameObject o, float t)
    {
        yield return new WaitForSeconds(t);
        if (!MissionManager._instance.IsMissionEnd())
        {
            if (o.GetComponent<BackgroundObject>())
            {
                o.SendMessage("DirectAni");
            }

            MonsterObject monster = o.GetComponent<MonsterObject>();

            if (monster != null)
            {
                Battle.Instance.RefreshUnits(monster.SectorID, monster.ID, Vector3.zero);
            }

            o.SetActive(true);
            
            if(MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o) != null)
            {   
                MSEnemyController enemyController = MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o);
                                            
                enemyController.IsAcareState = false;
            }

            //EffectPlay
            if (SoundController._instance && o.GetComponent<MSEnemyData>() != null)
                SoundController._instance.Get(o.GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Enable");
        }
    }

	public IEnumerator DelayRefreshMonster(int waveID, float t)
	{
		yield return new WaitForSeconds (t);

		// RefreshUnits returns how many units it refreshed, and the follow-up is started only when
		// that number is above 0.
		int count = Battle.Instance.RefreshUnits (sector, waveID, Vector3.zero);

		if (count > 0)
		{
			StartCoroutine(DelayBroadcast(count));
		}
	}

    /// <summary>
    /// Starts one delayed copy per SpawnEnemy entry and clears bet at once. The next batch can
    /// therefore be scheduled before this batch's copies appear.
    /// </summary>
    void DespawnTimeAuto()
    {
        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            StartCoroutine(DelayDespawnTimeAuto(SpawnEnemy[i], i < SpawnEnemyTime.Length ? SpawnEnemyTime[i] : 0f));
        }
        bet = false;
    }

    public IEnumerator DelayDespawnTimeAuto(GameObject o, float t)
    {
        yield return new WaitForSeconds(t);

        // The cap is checked when the delay ends, not when the batch is scheduled, so copies that
        // die in the meantime free up room.
        if (MaxAuto == 0 || msData.Count < MaxAuto)
        {
            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(o.GetComponent<MSGameObject>().ID, true, true);


            if (parachute == 1)
            {
                GameObject _parachute = MSObjectGenerator.Instance.GenerateMSObject(50101);
                // The parachute is placed 50 units above the template, and the copy sits at the
                // template's position as its child, so the two move together.
                _parachute.transform.position = new Vector3(o.transform.position.x, o.transform.position.y + 50.0f, 5.0f);
                _parachute.transform.parent = transform.parent;

                LoadDummyObject.transform.position = new Vector3(o.transform.position.x, o.transform.position.y, o.transform.position.z);
                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = o.GetComponent<MSGameObject>().CurSectorID;
                LoadDummyObject.transform.parent = _parachute.transform;

                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

                msData.Add(LoadDummyObject.GetComponent<MSGameObject>());
            }
            else
            {
                msData.Add(LoadDummyObject.GetComponent<MSGameObject>());


                LoadDummyObject.transform.position = new Vector3(o.transform.position.x, o.transform.position.y, o.transform.position.z);
                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = o.GetComponent<MSGameObject>().CurSectorID;
                LoadDummyObject.transform.parent = transform.parent;

                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);
            }
        }
    }

    /// <summary>
    /// Releases by clearing the search and target ignore flags on each listed object, which
    /// SetEnemyEnActive left active for this type.
    /// </summary>
    public void SpawnType2()
    {
        _isReturn = true;

        foreach (GameObject o in SpawnEnemy)
        {
            o.GetComponent<MSGameObject>().GameObjectData.IgnoreSearch = false;
            o.GetComponent<MSGameObject>().GameObjectData.IgnoreTarget = false;
        }
    }

    /// <summary>
    /// Schedules one auto batch after DelayTime, and bet keeps the branch from scheduling more
    /// until DespawnTimeAuto runs.
    /// </summary>
    public void SpawnType3()
    {
        Invoke("DelaySpAuto", DelayTime);
    }

    /// <summary>
    /// Starts copies of every entry at once, skipping DelayTime, bet and the FixedUpdate check.
    /// </summary>
    public void SpawnType4()
    {

        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            StartCoroutine(DelayDespawnTimeAuto(SpawnEnemy[i], i < SpawnEnemyTime.Length ? SpawnEnemyTime[i] : 0f));
        }
    }

    /// <summary>
    /// Sets only the flag. The SpawnType5 branch then schedules the batches on the following ticks.
    /// </summary>
    public void SpawnType5()
    {
        autoSpawn = true;
    }

    public void SpawnType5Fuc()
    {
        autoSpawn = true;
        Invoke("DelaySpAuto", DelayTime);
    }

    /// <summary>
    /// Runs the same wave refresh and broadcasts as SpawnType1, after DelayTime.
    /// </summary>
    public void SpawnType6()
    {
        _isReturn = true;
        Invoke("DelaySp", DelayTime);
    }

    /// <summary>
    /// Plays "DirectAni" on each listed object after DelayTime plus its own delay, and happens
    /// once.
    /// </summary>
    public void SpawnType7()
    {
        _isReturn = true;
        Invoke("DelayAni", DelayTime);
    }

    public void SpawnType8()
    {
        _isReturn = true;
        Invoke("DelayAni", DelayTime);
    }

    public void SpawnType_Boss()
    {
    }

    public void SpawnType_Boss_onAir()
    {
        StartCoroutine(DespawnShotNew(false));
    }

    /// <summary>
    /// Generates one unit per ID, waiting StartDelayTime before each, so three IDs with a 2 second
    /// delay appear at 2, 4 and 6 seconds. Airborne units lose gravity and speed. autoSpawn is set
    /// after the last unit, which arms the SpawnType8 check.
    /// </summary>
    private IEnumerator DespawnShotNew(bool isGround = true)
    {
        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            yield return new WaitForSeconds(StartDelayTime);

            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemyNew(SpawnEnemyIndex[i], true, true);
            LoadDummyObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

            MonsterObject monster = LoadDummyObject.GetComponent<MonsterObject>();
            monster.SectorID = sector;

            LoadDummyObject.transform.parent = transform.parent;

            monster.StartAI();

            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

            if (!isGround)
            {
                monster.Motion.IsGravityEnabled = false;
                monster.Motion.moveSpeed = 0;
            }

            SpawnEnemy.Add(LoadDummyObject);

        }

        autoSpawn = true;
    }

    /// <summary>
    /// Like DespawnShotNew, but it sets CurSectorID instead of starting AI, and it holds airborne
    /// units through Locomotion when that component is found.
    /// </summary>
    private IEnumerator DespawnShot(bool isGround = true)
    {
        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            yield return new WaitForSeconds(StartDelayTime);

            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(SpawnEnemyIndex[i], true, true);
            LoadDummyObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = sector;
            LoadDummyObject.transform.parent = transform.parent;

            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

            if (!isGround)
            {
                Locomotion m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(LoadDummyObject);
                
                if(m_locomotion != null)
                {
                    m_locomotion.EnableGravity(false);
                    m_locomotion.IsStage = false;
                    m_locomotion.moveDirection.x = 0;
                    m_locomotion.moveDirection.y = 0;
                }
            }

            SpawnEnemy.Add(LoadDummyObject);
        }

        autoSpawn = true;
    }

    /// <summary>
    /// In the parachute branch the copy keeps the position it was generated at and goes into
    /// msData, not SpawnEnemy, so the SpawnType8 check does not watch it.
    /// </summary>
    private IEnumerator BossSpawn()
    {
        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            yield return new WaitForSeconds(StartDelayTime);
            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(SpawnEnemyIndex[i], true, true);
            if (parachute == 1)
            {
                GameObject _parachute = MSObjectGenerator.Instance.GenerateMSObject(50101);
                _parachute.transform.position = new Vector3(LoadDummyObject.transform.position.x, LoadDummyObject.transform.position.y + 50.0f, 5.0f);
                _parachute.transform.parent = transform.parent;

                LoadDummyObject.transform.position = new Vector3(LoadDummyObject.transform.position.x, LoadDummyObject.transform.position.y, LoadDummyObject.transform.position.z);
                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = LoadDummyObject.GetComponent<MSGameObject>().CurSectorID;
                LoadDummyObject.transform.parent = _parachute.transform;

                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

                msData.Add(LoadDummyObject.GetComponent<MSGameObject>());
            }
            else
            {

                LoadDummyObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = sector;
                LoadDummyObject.transform.parent = transform.parent;

                LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

                SpawnEnemy.Add(LoadDummyObject);
            }
            
        }
        autoSpawn = true;
    }

    public void DelayAni()
    {
        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            StartCoroutine(DelayAniSpawnTime(SpawnEnemy[i], i < SpawnEnemyTime.Length ? SpawnEnemyTime[i] : 0f));
        }
    }

    public IEnumerator DelayAniSpawnTime(GameObject o, float t)
    {
        yield return new WaitForSeconds(t);
        o.SendMessage("DirectAni");
    }

    /// <summary>
    /// Blocks the SpawnType1 automatic release and rebuilds SpawnEnemy from the sector returned by
    /// the Lua function "StageLoadManager.GetSector". Direct children whose MonsterObject ID
    /// matches are listed and hidden, and so are "Parachute" objects whose first Enemy-tagged child
    /// matches. Entries follow the order of SpawnEnemyIndex.
    /// </summary>
    public void BossModeSpawnEnemySetting(int sectorID)
    {
        isBossSpawn = true;

        GameObject sector = (GameObject)LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSector", sectorID)[0];
        SpawnEnemy.Clear();

        if (sector != null)
        {
            int spawnEnemyCount = sector.transform.childCount;

            for (int i = 0; i < SpawnEnemyIndex.Length; i++)
            {
                for (int j = 0; j < spawnEnemyCount; j++)
                {
                    Transform childEnemies = sector.transform.GetChild(j);

                    MonsterObject mObject = childEnemies.gameObject.GetComponent<MonsterObject>();

                    if (mObject != null && mObject.ID == SpawnEnemyIndex[i])
                    {
                        SpawnEnemy.Add(childEnemies.gameObject);
                        childEnemies.gameObject.SetActive(false);
                    }

                    //parachute spawn
                    if (childEnemies.gameObject.CompareTag("Object") && childEnemies.gameObject.name == "Parachute")
                    {
                        GameObject enemyInParachute = FindEnmeyInParachute(childEnemies);

                        if (enemyInParachute != null)
                        {
                            mObject = enemyInParachute.GetComponent<MonsterObject>();

                            if (mObject.ID == SpawnEnemyIndex[i])
                            {
                                SpawnEnemy.Add(childEnemies.gameObject);
                                childEnemies.gameObject.SetActive(false);
                            }    
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first direct child tagged Enemy, or null. Deeper descendants are not searched.
    /// </summary>
    private GameObject FindEnmeyInParachute(Transform trans)
    {
        for (int i = 0; i < trans.childCount; ++i )
        {
            Transform childObj = trans.GetChild(i);

            if (childObj != null && childObj.gameObject.CompareTag("Enemy"))
            {
                return childObj.gameObject;
            }
        }

        return null;
    }

    public void AutoSpawnEnable()
    {
    }

    /// <summary>
    /// Arms the revive check on every call. Only the first call shows the listed units and moves
    /// them to this spawner's position.
    /// </summary>
    public void StartBossSpawn()
    {
        isCycleCallCan = true;
        if (isFirstStart)
        {
            for (int i = 0; i < SpawnEnemy.Count; i++)
            {
                SpawnEnemy[i].SetActive(true);
                SpawnEnemy[i].transform.position = transform.position;
            }

            isFirstStart = false;
            
        }
    }

    /// <summary>
    /// Builds one hidden boss-zone unit per ID straight away, with no delay and no check for units
    /// that already exist.
    /// </summary>
    public void InitEnemy()
    {
        for (int i = 0; i < SpawnEnemyIndex.Length; i++)
        {
            DelayDespawnTimeCycleFuncNew(SpawnEnemyIndex[i]);
        }
    }

    /// <summary>
    /// Revives only MonsterObject entries that are both dead and inactive. A unit that is dead but
    /// still visible is left alone until it is deactivated.
    /// </summary>
    private void SpawnType_CyclingFunc()
    {
        if (SpawnEnemy == null) return;

        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            MonsterObject monster = SpawnEnemy[i].GetComponent<MonsterObject>();

            if (monster == null) continue;

            if (monster.IsDead && !SpawnEnemy[i].activeInHierarchy)
            {
                StartCoroutine(ReviveEnemy(monster, 1.0F));
            }
        }
    }

    private IEnumerator ReviveEnemy(MSUnitObject enemy, float t)
    {
        yield return new WaitForSeconds(t);

        // The cycle starts one of these on every tick while the unit is dead and hidden, so only
        // the first to end revives it; the others find it alive, or dying again, and stop.
        if (!enemy.IsDead || enemy.gameObject.activeInHierarchy) yield break;
        // The unit is moved back to this spawner before Battle revives it, and is shown only after
        // the revive.
        enemy.transform.position = transform.position;
        Battle.Instance.Revive(enemy);
        enemy.gameObject.SetActive(true);
    }

    /// <summary>
    /// An active "BossZone"-tagged object must exist. Copying this transform's localPosition places
    /// the unit at the same offset from BossZone that this spawner has from its own parent.
    /// </summary>
    void DelayDespawnTimeCycleFuncNew(int enemyId)
    {
        LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemyNew(enemyId, true, true);

        LoadDummyObject.GetComponent<MonsterObject>().SectorID = sector;
        LoadDummyObject.GetComponent<MonsterObject>().StartAI();

        GameObject boss = GameObject.FindGameObjectWithTag("BossZone");

        LoadDummyObject.transform.parent = boss.transform;
        LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

        SpawnEnemy.Add(LoadDummyObject);

        LoadDummyObject.transform.localPosition = transform.localPosition;
        // The unit starts hidden, alive and registered with Battle, until StartBossSpawn shows it.
        // Once killed, the cycle check finds it dead and inactive and revives it.
        LoadDummyObject.SetActive(false);

        // The unit is registered with Battle while it is still hidden, so Battle knows about it
        // before StartBossSpawn shows it.
        Battle.Instance.AddUnit(LoadDummyObject.GetComponent<MonsterObject>());
    }

    /// <summary>
    /// After t seconds it adds a copy under BossZone at this spawner's position, but only while
    /// SpawnEnemy holds fewer entries than there are IDs.
    /// </summary>
    private IEnumerator DelayDespawnTimeCycleFunc(int enemyId, float t)
    {
        yield return new WaitForSeconds(t);

        if (SpawnEnemy.Count < SpawnEnemyIndex.Length)
        {
            for (int i = 0; i < SpawnEnemy.Count; i++)
            {
                if (SpawnEnemy[i].GetComponent<MSGameObject>().ID == enemyId)
                {
                    yield return null;
                }
            }

            LoadDummyObject = MSObjectGenerator.Instance.GenerateMSEnemy(enemyId, true, true);

            LoadDummyObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            LoadDummyObject.GetComponent<MSGameObject>().CurSectorID = sector;

            GameObject boss = GameObject.FindGameObjectWithTag("BossZone");

            LoadDummyObject.transform.parent = boss.transform;
            LoadDummyObject.name = LoadDummyObject.name.Replace("(Clone)", string.Empty);

            SpawnEnemy.Add(LoadDummyObject);
        }
    }
}
