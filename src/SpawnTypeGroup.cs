/*
 * Runs one timed wave for a sector. PreLoad creates each listed enemy and NPC at this object's
 * position, scales them, parents them under the terrain and leaves them inactive. Start then runs
 * two coroutines that switch them on one after another, so PreLoad has to run before those
 * coroutines first check the lists, or they find them empty and end. About once a second,
 * FixedUpdate returns fallen enemies to the spawn point and, when AliveModeManager reports game
 * over, stops spawning and hides the enemies once. Disabling the group makes every living NPC flee
 * left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SpawnTypeGroup : MonoBehaviour
{
    [System.Serializable]
    public class SpawnInfo
    {
        public float m_SpawnTime;
        public int m_EnemyIndex = 10001001;
    }

    [System.Serializable]
    public class NpcInfo
    {
        public int m_npcIndex;
        public float m_SpawnTime;
    }
    public int m_SectorID = -1;
    public SpawnTypeGroup.SpawnInfo[] m_SpawnInfo;
    public SpawnTypeGroup.NpcInfo[] m_NpcInfo;

    public float m_BossScale = 1.2f;
    private float m_CurrentTime;
    private float m_LastTime;

    public float m_AdditionalTime;

    /// <summary>
    /// Holds the NPC components from PreLoadNPC; unlike m_NpcGameObject it is never cleared, so
    /// repeated PreLoad calls add to it.
    /// </summary>
    private List<MSGameObject> m_npcList = new List<MSGameObject>();

    private bool isGameOver;


    private List<GameObject> m_enmeyList = new List<GameObject>();

    public List<GameObject> EnemyList { get { return m_enmeyList; } }

    private List<GameObject> m_NpcGameObject = new List<GameObject>();

    void Awake()
    {
    }

    void OnEnable()
    {
        isGameOver = false;
    }

    void OnDisable()
    {
        for (int i = 0; i < m_npcList.Count; i++)
        {
            MSGameObject msGameObject = m_npcList[i];
            if (msGameObject != null)
            {
                if (!msGameObject.IsDead)
                {
                    MSNPCController npcController = MSUtil.FindComponentInChildren_Parent<MSNPCController>(msGameObject.gameObject);
                    if (npcController != null)
                    {
                        npcController.ForceFlee(MSDirection.Left);
                    }

                }
            }


        }
        isGameOver = false;
    }

    public void DestroySpawnObject()
    {
        m_enmeyList.Clear();
        m_NpcGameObject.Clear();
        m_enmeyList.Clear();
    }

    void OnDestroy()
    {
    }

    void Start()
    {
        if (m_SpawnInfo == null)
            return;

        // m_AdditionalTime is cast to int, so 2.7 passes 2.
        AliveModeTimer._instance.TimeDelta((int)m_AdditionalTime);

        ScoreManager.m_Instance.ComboWait(false);

        // Started by name so GameOver can stop them with StopCoroutine(string), which only stops
        // coroutines started that way.
        StartCoroutine("SpawnEnemy");
        StartCoroutine("SpawnNPC");
    }

    public void PreLoad()
    {
        PreloadEnemy();
        PreLoadNPC();
    }

    private void PreloadEnemy()
    {

        // Clears the NPC list too, which is why PreLoad runs this before PreLoadNPC.
        m_enmeyList.Clear();
        m_NpcGameObject.Clear();

        for (int i = 0; i < m_SpawnInfo.Length; i++)
        {
            GameObject go = MSObjectGenerator.Instance.GenerateMSEnemy(m_SpawnInfo[i].m_EnemyIndex, false, true);
            if (go != null)
            {
                go.transform.position = this.transform.position;
                go.GetComponent<MSGameObject>().CurSectorID = m_SectorID;
                // Every enemy gets scale 1.2; one whose name contains Allen gets m_BossScale
                // instead.
                go.GetComponent<MSGameObject>().transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                if(go.GetComponent<MSGameObject>().name.Contains("Allen"))
                    go.GetComponent<MSGameObject>().transform.localScale = new Vector3(m_BossScale, m_BossScale, m_BossScale);

                Transform terrainTransform = AliveModeManager.m_Instance.GetTerrainTransform();
                go.GetComponent<MSGameObject>().transform.parent = terrainTransform;

                // Kept inactive until SpawnEnemy switches it on.
                go.SetActive(false);
                m_enmeyList.Add(go);
            }
        }
    }

    private void PreLoadNPC()
    {
        m_NpcGameObject.Clear();

        for (int i = 0; i < m_NpcInfo.Length; i++)
        {
            GameObject go = MSObjectGenerator.Instance.GenerateMSNPC(m_NpcInfo[i].m_npcIndex, false);
            if (go != null)
            {
                go.transform.position = this.transform.position;
                MSGameObject msGameObject = go.GetComponent<MSGameObject>();
                if (msGameObject != null)
                {
                    msGameObject.CurSectorID = m_SectorID;
                    msGameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    Transform terrainTransform = AliveModeManager.m_Instance.GetTerrainTransform();
                    msGameObject.transform.parent = terrainTransform;
                    // Forced to stand with locomotion stopped, so the NPC waits idle where it was
                    // placed.
                    msGameObject.DoForceAction(StateType.Stand);
                    MSNPCController npcController = MSUtil.FindComponentInChildren_Parent<MSNPCController>(msGameObject.gameObject);
                    if (npcController != null)
                    {
                        npcController.Locomotion.Stop();
                    }

                    m_npcList.Add(msGameObject);

                    go.SetActive(false);
                    m_NpcGameObject.Add(go);
                }
            }
        }
    }

    public void GameOver()
    {
        StopCoroutine("SpawnEnemy");
        StopCoroutine("SpawnNPC");
        for (int i = 0; i < m_enmeyList.Count; i++)
        {
            if (m_enmeyList[i] != null)
            {
                m_enmeyList[i].GetComponent<MSGameObject>().DoAction(StateType.Stand);
                m_enmeyList[i].SetActive(false);
            }
        }
    }

    private IEnumerator SpawnEnemy()
    {
        // Delays run in sequence, so spawn times 2 and 3 activate the first enemy at 2 s and the
        // second at 5 s. Entry i of m_enmeyList is paired with m_SpawnInfo[i], which holds only
        // when every enemy was generated.
        for (int i = 0; i < m_enmeyList.Count; i++)
        {
            yield return new WaitForSeconds(m_SpawnInfo[i].m_SpawnTime);
            if (m_enmeyList[i] != null)
            {
                m_enmeyList[i].SetActive(true);
            }
        }
    }

    private IEnumerator SpawnNPC()
    {
        for (int i = 0; i < m_NpcGameObject.Count; i++)
        {
            // Same pairing as SpawnEnemy: entry i of m_NpcGameObject takes the delay of
            // m_NpcInfo[i].
            yield return new WaitForSeconds(m_NpcInfo[i].m_SpawnTime);
            m_NpcGameObject[i].SetActive(true);
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 s step the work
        // below runs every 50 steps.
        m_CurrentTime += Time.deltaTime;
        if (m_CurrentTime - m_LastTime < 1.0f)
        {
            return;
        }

        // The game-over latch returns before m_LastTime moves, so after game over nothing here
        // runs again until OnEnable or OnDisable clears it.
        if (isGameOver)
            return;
        m_LastTime = m_CurrentTime;

        for (int i = 0; i < m_enmeyList.Count; i++)
        {
            GameObject go = m_enmeyList[i];
            if (go != null)
            {
                // An enemy that has fallen to y -10000 or below is put back at the group's
                // position.
                if (go.transform.position.y <= -10000.0f)
                {
                    go.transform.position = this.transform.position;
                }
            }
        }

        if (AliveModeManager.m_Instance.m_isGameOver)
        {
            isGameOver = true;
            GameOver();
        }
    }
}
