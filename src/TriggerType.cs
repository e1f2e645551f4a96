/*
 * Drives stage triggers from FixedUpdate after Prepare has run. Type picks the check, such as the
 * listed waves of a sector being cleared, every listed enemy being dead, or every rescue ID being
 * removed. The matching trigger_type_ method then closes the sector's door, moves the lift, or
 * clears the mission. _isReturn marks a trigger as done and stops all further checks. Rescue IDs
 * in DumZom are removed by OnPrisonerReleased messages and by dead Enemy or Object entries, whose
 * lists the type 6 check refills from the scene.
 */
using UnityEngine;
using System.Collections;

// Only Used Auto Trigger Spaw Enemy CameraMoving
using System.Collections.Generic;

public class TriggerType : MonoBehaviour
{
    /// <summary>
    /// The member names match the trigger_type_ methods below, so sending Type.ToString() as a
    /// message, as TriggerTypeBox does, calls the method of that type.
    /// </summary>
    public enum Trigger_Type
    {
        trigger_type_01,
        trigger_type_02,
        trigger_type_03,
        trigger_type_04, //Auto Move Lift
        trigger_type_05,
        trigger_type_06, //Mission Clear
    };
    //필터에 넣은것과 연동
    public int sector;
    /// <summary>
    /// Wave indices within sector, checked through Battle.Instance.IsWaveClear by types 1 and 4; an
    /// empty array fires those types at once.
    /// </summary>
    public int[] EnemyIndex;
    //몹들 번호
    public Trigger_Type Type;
    public GameObject TriggerBox;
    public bool TriggerBoxCan;

    private List<GameObject> Enemys = new List<GameObject>();
    public List<GameObject> Enemy = new List<GameObject>();
    /// <summary>
    /// IDs still to be rescued for type 6; the mission clears when the list is empty.
    /// </summary>
    public List<int> DumZom = new List<int>();
    private List<GameObject> Objects = new List<GameObject>();
    private List<GameObject> npcs = new List<GameObject>();
    private bool _isAllDie = false;
    /// <summary>
    /// Set when a trigger has fired; FixedUpdate then does nothing more, so a trigger fires through
    /// it only once.
    /// </summary>
    private bool _isReturn = false;
    /// <summary>
    /// Holds the time of Prepare, and then the time of the last type 6 rescan.
    /// </summary>
    private float currentTime = 0.0f;
    private bool isPrepared = false;
    private bool hasCloseSector = false;
    public float TriggerDelayTime;

#region 이벤트 관리
    private void OnEnable()
    {
        GMessenger<int>.AddListener("OnPrisonerReleased", GMessenger_OnPrisonerReleased);
        GMessenger.AddListener("OnFinishLift", GMessenger_OnFinishLift);
    }

    /// <summary>
    /// Removes the listeners added in OnEnable, keeping the two calls paired across disable and
    /// enable.
    /// </summary>
    private void OnDisable()
    {
        GMessenger<int>.RemoveListener("OnPrisonerReleased", GMessenger_OnPrisonerReleased);
        GMessenger.RemoveListener("OnFinishLift", GMessenger_OnFinishLift);
    }
#endregion

    private void OnDestroy()
    {
        Enemy.Clear();
    }

    /// <summary>
    /// Must run before any check happens. It also shows or hides TriggerBox, which therefore has to
    /// be assigned.
    /// </summary>
    public void Prepare()
    {
        if (TriggerBoxCan)
        {
            TriggerBox.SetActive(true);
        }
        else
        {
            TriggerBox.SetActive(false);
        }

        currentTime = Time.time;
        isPrepared = true;
    }
    #region FixedUpdate
    void FixedUpdate()
    {
        if (isPrepared == false) return;
        if (_isReturn) return;
        if (Battle.Instance.IsRunning == false) return;


        if (Type == Trigger_Type.trigger_type_01)
        {
            #region Trigger_Type01

            // Every listed wave must be clear. With EnemyIndex {2, 3}, wave 2 clear and wave 3
            // not, cnt is 1 against a length of 2 and nothing fires.
            if (EnemyIndex.Length == 0)
            {
                trigger_type_01();
            }
            else
            {
                int cnt = 0;
                for (int i = 0; i < EnemyIndex.Length; i++)
                {
                    if (Battle.Instance.IsWaveClear(sector, EnemyIndex[i]))
                    {
                        cnt++;
                    }
                }

                if (cnt == EnemyIndex.Length)
                {
                    trigger_type_01();
                }
            }
            #endregion
        }
        else if (Type == Trigger_Type.trigger_type_02)
        {
            #region Trigger_Type02
            // The loop returns at the first living enemy. With an empty Enemy list it never runs
            // and _isAllDie keeps its last value, which is false until some pass finds all dead.
            for (int i = 0; i < Enemy.Count; i++)
            {
                GameObject Emy = Enemy[i];
                MSGameObject emyobj = Emy.GetComponent<MSGameObject>();
                if (emyobj.IsDead)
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
                trigger_type_02();
            }
            #endregion
        }
        else if (Type == Trigger_Type.trigger_type_03)
        {
            #region Trigger_Type03
            for (int i = 0; i < Enemy.Count; i++)
            {
                GameObject Emy = Enemy[i];
                MSGameObject emyobj = Emy.GetComponent<MSGameObject>();
                if (emyobj.IsDead)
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
                // trigger_type_03 does not set _isReturn itself, so it is set here before the
                // call.
                _isReturn = true;
                trigger_type_03();
            }
            #endregion
        }

        // This is a plain if rather than else if, but Type holds one value, so at most one branch
        // still runs.
        if (Type == Trigger_Type.trigger_type_04)
        {
            #region Trigger_Type04
            if (EnemyIndex.Length == 0)
            {
                trigger_type_04();
            }
            else
            {
                int cnt = 0;
                for (int i = 0; i < EnemyIndex.Length; i++)
                {
                    if (Battle.Instance.IsWaveClear(sector, EnemyIndex[i]))
                    {
                        cnt++;
                    }
                }

                if (cnt == EnemyIndex.Length)
                {
                    trigger_type_04();
                }
            }

            #endregion
        }
        else if (Type == Trigger_Type.trigger_type_06)
        {
            #region Trigger_Type06
            #region Check 구출된 사람
            // Each pass removes an ID when a dead Enemy carries it, and then when a dead Object
            // carries it.
            for (int i = 0; i < DumZom.Count; i++)
            {
                for (int j = 0; j < Enemy.Count; j++)
                {
                    GameObject Emy = Enemy[j];
                    MSGameObject emyobj = Emy.GetComponent<MSGameObject>();
                    //미션용 몬스터 조각이 죽어서 중교도주가 없음으로 바뀌었을때 중교도주의 몬스터 데이터의 사망이 참이 됨. 여기서 구출판정맞음.
                    //임무실패상황 방지.
                    if (emyobj.IsDead == true)
                    {
                        MSGameObject enemyComp = Enemy[j].GetComponent<MSGameObject>();
                        if (DumZom[i] == enemyComp.ID)
                        {
                            DumZom.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            for (int i = 0; i < DumZom.Count; i++)
            {
                for (int j = 0; j < Objects.Count; j++)
                {
                    MSGameObject objSlug = Objects[j].GetComponent<MSGameObject>();
                    if (objSlug.IsDead == true)
                    {
                        MSGameObject objComponent = Objects[j].GetComponent<MSGameObject>();
                        if (DumZom[i] == objComponent.ID)
                        {
                            DumZom.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            #endregion
            if (DumZom.Count <= 0)
            {
                //구출 대상이 모두 구출되면 TriggerDelayTime 후에 미션 클리어 처리
                _isReturn = true;
                // _isReturn is set before the delay so later FixedUpdate calls do not start the
                // coroutine again.
                StartCoroutine(Trigger6Delay());
            }
            else
            {
                // The scene is rescanned at most every 0.3 s into Enemy and Objects, which the
                // loops above read.
                if (Time.time - currentTime > 0.3f)
                {
                    currentTime = Time.time;
                    Enemy.Clear();
                    Objects.Clear();
                    GameObject[] Emys = GameObject.FindGameObjectsWithTag("Enemy");
                    Enemy.AddRange(Emys);
                    GameObject[] Objs = GameObject.FindGameObjectsWithTag("Object");
                    Objects.AddRange(Objs);

                    // FindGameObjectsWithTag returns only active objects, and this scan also adds
                    // the inactive direct children of MSGameObjectPool. An active pool child
                    // tagged this way ends up in the list twice.
                    GameObject RootOb = GameObject.Find("MSGameObjectPool");
                    if (RootOb != null)
                    {
                        for (int i = 0; i < RootOb.transform.childCount; i++)
                        {
                            Transform tr = RootOb.transform.GetChild(i);
                            if (tr.tag == "Enemy")
                            {
                                Enemy.Add(tr.gameObject);
                            }
                            else if (tr.tag == "Object")
                            {
                                Objects.Add(tr.gameObject);
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
    #endregion
    private IEnumerator Trigger6Delay()
    {
        // A delay at or below a millionth of a second skips the wait, so the mission clears in the
        // same frame.
        if (TriggerDelayTime > 0.000001f)
        {
            yield return new WaitForSeconds(TriggerDelayTime);
        }
        trigger_type_06();
    }
    //몹들이 죽으면 다음씬을 발동
    public void trigger_type_01()
    {
        // Walks the sectors in array order. With sectors 1, 2, 3 and sector 2, sector 2's middle
        // door closes and Battle.Instance.SectorID becomes 3. If the matching sector is last,
        // SectorID is left unchanged.
        bool isCurrentSector = false;

        for (int i = 0; i < CameraController._instance._sectorObjects.Length; i++)
        {
            Sector sectorInfo = CameraController._instance._sectorObjects[i];

            if (sectorInfo.sector == this.sector)
            {
                isCurrentSector = true;
                sectorInfo.CloseDoorMidle();
            }
            else if (isCurrentSector)
            {
                Battle.Instance.SectorID = sectorInfo.sector;
                break;
            }
        }

        _isReturn = true;
    }

    void GMessenger_OnPrisonerReleased(int _npcID)
    {
        // Only the first matching ID is removed.
        for (int i = 0; i < DumZom.Count; i++)
        {
            if (DumZom[i] == _npcID)
            {
                DumZom.RemoveAt(i);
                break;
            }
        }
    }

    //Type2
    public void trigger_type_02()
    {
        _isReturn = true;
    }

    //Type3
    public void trigger_type_03()
    {
        // Clears IgnoreSearch and IgnoreTarget on every listed enemy, each of which needs an
        // MSGameObject.
        for (int i = 0; i < Enemy.Count; i++)
        {
            GameObject Emy = Enemy[i];
            MSGameObject eObject = Emy.GetComponent<MSGameObject>();
            eObject.GameObjectData.IgnoreSearch = false;
            eObject.GameObjectData.IgnoreTarget = false;
        }
    }

    //Type4
    public void trigger_type_04()
    {
        trigger_type_01();
        // LiftMoved stays true until an OnFinishLift message reaches GMessenger_OnFinishLift.
        CameraController._instance.LiftMoved = true;
        GMessenger.Broadcast("OnTriggerType4"); //속도 체크 용
    }
    private void GMessenger_OnFinishLift()
    {
        CameraController._instance.LiftMoved = false;
    }
    //Type05
    public void trigger_type_05()
    {

    }

    //Type06
    public void trigger_type_06()
    {
        _isReturn = true;
        // Slows the game to a 0.4 time scale, which also lengthens any scaled waits that follow.
        // The clear is announced both through GMessenger and to Lua's ViewEvent.Brocast.
        Time.timeScale = 0.4f;
        GMessenger.Broadcast("MissionClear");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "MissionClear" });
        if (Timer._instance) Timer._instance.TimeStop();
    }
}
