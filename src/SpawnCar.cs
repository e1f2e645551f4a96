/*
 * Drives a car ambush. Prepare() turns inspector IDs into scene objects and loads the passenger
 * enemies onto the car, which is then hidden. FixedUpdate waits until every trigger enemy in Enemy
 * is dead, then SpawnCarReturn broadcasts the passenger list as "WaveReady", turns off the trigger
 * box and, after StartDelayTime, shows the car again. A "CarMoveStop" message carrying the car's
 * own data Id releases each passenger after its own delay. FixedUpdate does nothing until Prepare
 * has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SpawnCar : MonoBehaviour {
    public int sector;       //SpawnData用
    public GameObject TriggerBox;   // 觸發生怪物的碰撞箱
    public int[] EnemyIndex;        // Inspector上設定的index, 在Prepare()會把index轉換成GameObject
    public int SpawnCarIndex;     /// 車子的index
    public List<GameObject> Enemy = new List<GameObject>();   // 把EnemyIndex轉換到這邊來
    public int[] SpawnEnemyIndex;  // 指定車子生出來的怪物
    public float[] SpawnEnemyTime;  // 車子生出來的怪物 在每個Time時間後走到指定位置
    public List<GameObject> SpawnEnemy = new List<GameObject>(); //從Prepare做轉換
    public float StartDelayTime;    // 車子觸發後延遲多久再生出來， 在Return()裏跑
    public bool TriggerBoxCan;      // 是否可觸發
    public GameObject SpawnCarEnemy;
    public GameObject SpawnCarObject;
    public GameObject SpawnEnemyObject;

    /// <summary>
    /// Every object tagged Enemy when Prepare ran; the car is looked up among these by
    /// SpawnCarIndex.
    /// </summary>
    private GameObject[] Enemys;          // 場景上的怪物 ＋ 車子
    private GameObject[] Objects;
    private GameObject[] NPC;
    private GameObject[] Transportations;
    private GameObject[] BackgroundObject;
    private GameObject[] Sector;
    private GameObject Boss;

    /// <summary>
    /// Written only by FixedUpdate. It stays false while Enemy is empty, because the check loop
    /// then never runs.
    /// </summary>
    private bool _isAllDie;
    public bool AllDie
    {
        get
        {
            return _isAllDie;
        }
    }

    private bool isPrepared = false;  // 是否已經做完準備
    private bool autoSpawn = false;
    /// <summary>
    /// Latched true once SpawnCarReturn gets past its checks and never reset in this class, so the
    /// return happens at most once.
    /// </summary>
    private bool _isReturn = false;

    /// <summary>
    /// The CarMoveStop subscription lasts while the component is enabled, and OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        if (TriggerBoxCan)
        {
            TriggerBox.SetActive(true);     //開啟TriggerBox
        }else
        {
            TriggerBox.SetActive(false);
        }

        GMessenger<int>.AddListener("CarMoveStop", CarMoveStopMessenger);
    }

    void OnDisable()
    {
        // Drops a pending DespawnTime Invoke and any running load or unload coroutines, so
        // disabling during StartDelayTime keeps this script from showing the car again.
        this.CancelInvoke();
        this.StopAllCoroutines();

        GMessenger<int>.RemoveListener("CarMoveStop", CarMoveStopMessenger);
    }

    void OnDestroy()
    {
        Enemy.Clear();
        SpawnEnemy.Clear();
    }

    #region external call
    public void Prepare()
    {
        // 如果車子生出來的怪物要下車時的時間沒有設定就默認為0時間上車
        if (SpawnEnemyTime == null || SpawnEnemyTime.Length == 0)
        {
            // A zero-filled array, so each passenger gets a 0-second delay when no times were set.
            SpawnEnemyTime = new float[SpawnEnemyIndex.Length];
        }

       

        Enemy.Clear();
        SpawnEnemy.Clear();

        Enemys = GameObject.FindGameObjectsWithTag("Enemy");
        BackgroundObject = GameObject.FindGameObjectsWithTag("BackgroundObject");
        Objects = GameObject.FindGameObjectsWithTag("Object");
        NPC = GameObject.FindGameObjectsWithTag("NPC");
        Transportations = GameObject.FindGameObjectsWithTag("Transportation");
        Boss = GameObject.FindGameObjectWithTag("Boss");

        // 找到對應的車子
        foreach (GameObject o in Enemys)
        {
            //Enemy & MSGameObject & ID相同
            if (o.GetComponent<MSGameObject>() && o.GetComponent<MSGameObject>().ID == SpawnCarIndex)
            {
                // The first Enemy-tagged object whose MSGameObject ID equals SpawnCarIndex becomes
                // the car. If none matches, the previous value stays.
                SpawnCarEnemy = o;
                break;
            }
        }

        //找到車要觸發的怪物
        for (int k = 0; k < EnemyIndex.Length; k++)
        {

            // Each EnemyIndex is matched across the Enemy, NPC and Object tags, and every match is
            // added. One ID can add several objects, and a repeated ID adds them twice.
            foreach (GameObject o in Enemys)
            {
                //Enemy & MSGameObject & ID相同
                if (o.GetComponent<MSGameObject>() && o.GetComponent<MSGameObject>().ID == EnemyIndex[k])
                {
                    Enemy.Add(o);
                }
            }

            foreach (GameObject o in NPC)
            {
                if (o.GetComponent<MSGameObject>() != null && o.GetComponent<MSGameObject>().ID == EnemyIndex[k])
                {
                    Enemy.Add(o);
                }

            }

            foreach (GameObject o in Objects)
            {
                //Enemy & MSGameObject & ID相同
                if (o.GetComponent<MSGameObject>() && o.GetComponent<MSGameObject>().ID == EnemyIndex[k])
                {
                    Enemy.Add(o);
                }

            }
        }
        // The coroutine waits until the end of the frame, so loading and hiding the car happen
        // after this call has returned.
        StartCoroutine(SetEnemyEnActive());



        if (TriggerBoxCan)
        {
            TriggerBox.SetActive(true);     //開啟TriggerBox
        }else
        {
            TriggerBox.SetActive(false);
        }

        isPrepared = true;
    }
    #endregion

    #region internal call
    private IEnumerator SetEnemyEnActive()
    {
        yield return new WaitForEndOfFrame();

        GameObject spawnEnemy = null;
        if (SpawnCarEnemy == null)
        {
            yield break;
        }
        // Passengers are parented to the car's child named SpawnEnemy. Without a car or that
        // child, no one is loaded and the car is never hidden.
        Transform spawnEnemyTransform = SpawnCarEnemy.transform.FindChild("SpawnEnemy");
        if (spawnEnemyTransform == null)
        {
            yield break;
        }
        spawnEnemy = spawnEnemyTransform.gameObject;
        if (spawnEnemy == null)
        {
            yield break;
        }
        for (int k = 0; k < SpawnEnemyIndex.Length; k++)
        {
            foreach (GameObject o in Enemys)
            {
                
                //Enemy & MSGameObject & ID相同

                if (o.GetComponent<MSGameObject>().ID == SpawnEnemyIndex[k])
                {
                    SpawnEnemy.Add(o);
                    if (MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o) != null)
                    {
                        MSEnemyController enemyController = MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o);
                        enemyController.EnemyOnCar();
                    }
                    // Reparenting makes the passenger move with the car. z is set one unit above
                    // the car's z, and enemyUnderCar later sets it one unit below.
                    o.transform.parent = spawnEnemy.transform;
                    o.transform.position = new Vector3(o.transform.position.x, o.transform.position.y, SpawnCarEnemy.transform.position.z + 1);
                }

            }


        }

        // The car and its parented passengers stay hidden until DespawnTime shows them again.
        SpawnCarEnemy.SetActive(false);
    }
    #endregion

    void FixedUpdate()
    {
        if (!isPrepared)
        {
            return;
        }
        if (_isReturn)
        {
            return;
        }
        //扣除TriggerBox需要觸發到死的敵人有哪些  是  否 全部死光
        foreach (var item in Enemy)
        {
            GameObject spawnCarEnemy = item;
            // Any living trigger enemy ends the check for this tick. With three entries where the
            // second is alive, the first sets true, then the second sets false and returns.
            if (spawnCarEnemy.GetComponent<MSGameObject>().IsDead)
            {
                _isAllDie = true;
            }
            else
            {
                _isAllDie = false;
                return;

            }
        }

        if (_isAllDie)
        {

            // Called on every physics tick after all are dead, until SpawnCarReturn latches
            // _isReturn.
            SpawnCarReturn();
        }

    }

    //做混怪的車離開
    public void SpawnCarReturn()
    {
        if (_isReturn)
        {
            return;
        }

        if (SpawnEnemy != null)
        {
            if (SpawnEnemy.Count <= 0)
            {
                // With no passengers this returns before _isReturn is set, so FixedUpdate keeps
                // calling it each tick and nothing is broadcast.
                return;
            }

            GMessenger<List<GameObject>>.Broadcast("WaveReady", SpawnEnemy);
        }

        _isReturn = true;
        TriggerBox.SetActive(false);
        // DespawnTime runs after StartDelayTime seconds unless OnDisable cancels it first.
        Invoke("DespawnTime", StartDelayTime);

    }

    /// <summary>
    /// Shows the car again; when no car was found it does nothing.
    /// </summary>
    private void DespawnTime()
    {
        if (SpawnCarEnemy == null)
        {
            return;
        }
        //做好準備..混怪  出來
        SpawnCarEnemy.SetActive(true);

    }

    /// <summary>
    /// Handler for CarMoveStop. The int is compared with the car's MSEnemyData Info.Id, so only the
    /// message for this car releases its passengers.
    /// </summary>
    public void CarMoveStopMessenger(int enemyIndex)
    {
        if (SpawnCarEnemy == null)
        {
            return;
        }

        MSEnemyData data = SpawnCarEnemy.GetComponent<MSEnemyData>();
        if (data == null)
        {
            return;
        }

        if (enemyIndex != data.Info.Id)
        {
            return;
        }

        // SpawnEnemy and SpawnEnemyTime are paired by index. An ID that matched two objects adds
        // an extra SpawnEnemy entry, which gets no time and walks at once.
        for (int i = 0; i < SpawnEnemy.Count; i++)
            StartCoroutine(enemyUnderCar(SpawnEnemy[i], i < SpawnEnemyTime.Length ? SpawnEnemyTime[i] : 0f));
    }


    /// <summary>
    /// Each passenger waits its own t seconds, then is switched to its off-car state and placed one
    /// unit below the car's z. Without a controller the move is skipped, but the sound still plays.
    /// </summary>
    public IEnumerator enemyUnderCar(GameObject o, float t)
    {
        yield return new UnityEngine.WaitForSeconds(t);
        if (MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o) != null)
        {
            MSEnemyController enemyController = MSUtil.FindComponentInChildren_Parent<MSEnemyController>(o);
            enemyController.IsAcareState = false ;
            enemyController.EnemyUnderCar();
            o.transform.position = new Vector3(o.transform.position.x, o.transform.position.y, SpawnCarEnemy.transform.position.z - 1);

        }

        
        // The sound is looked up by the enemy's skeleton animation path with the "Enable" key.
        if (SoundController._instance && o.GetComponent<MSEnemyData>() != null)
        {
            SoundController._instance.Get(o.GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Enable", 0);
        }
    }

    //return 0 代表全死
    private int GetSpawnEnemyCount()
    {
        // Counts living passengers, adds one more for each living one whose ZombieIndex is not -1,
        // and one for a set car reference. With two alive, one of them with ZombieIndex 3, and the
        // car set, the result is 2 + 1 + 1 = 4. Zero needs all passengers dead and no car.
        int count = 0;
        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            MSGameObject data = SpawnEnemy[i].GetComponent<MSGameObject>();
            if (data.IsDead)
            {
                continue;
            }
            else
            {
                count++;
            }

            MSEnemyData enemyData = data.GameObjectData as MSEnemyData;

            if (enemyData == null)
            {
                continue;
            }

//***************注意****************目前只限定同時只會傳送1隻殭屍
            if (enemyData.Info.ZombieIndex != -1)
            {
                count++;
            }
        }

        if (SpawnCarEnemy != null)
        {
            count++;
        }

        return count;
    }
}
