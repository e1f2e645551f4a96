/*
 * Runs one PVP match on a floor scene. It loads tuning values from Lua, builds four lifts, spawns
 * both teams from PvpInfoManager into fixed slots, and counts down before the fight starts. Units
 * are tracked in two slot dictionaries keyed by team position: blue for the local team, red for
 * the enemy. Each death event rescans both dictionaries to find cleared lifts, buff the opposing
 * side and decide the result. Awake must fill the slot keys before InitPVPUint spawns anyone, and
 * OnEnable subscribes to the start, death and timeout messages that drive the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PVPFloorManager : MonoBehaviour
{
    #region Inner Variables
    #region Public

    #region Static
    /// <summary>
    /// Set in Awake to the most recently awakened manager and read through Instance.
    /// </summary>
    private static PVPFloorManager instance = null;
    #endregion
    public bool IsPVPStart { get { return isPVPStart; } }
    public int PVPResult { get { return pvpResult; } }
    #endregion
    #region HideInInspector
    //slug数量
    private const int MAX_SLUG_COUNT = 4;
    [HideInInspector]
    public float HP_RATE;
    [HideInInspector]
    public bool leftLift1AllDie = false;
    [HideInInspector]
    public bool leftLift2AllDie = false;
    [HideInInspector]
    public bool rightLift1AllDie = false;
    [HideInInspector]
    public bool rightLift2AllDie = false;

    #endregion
    #region Private
    //时间用完也算输
    private bool isTimeOutFailed = false;
    //初始slug数量
    private int m_SlugCount = 0;
    /// <summary>
    /// Both counts come from PvpInfoManager in InitPVPUint, and nothing is spawned if either
    /// exceeds MAX_SLUG_COUNT.
    /// </summary>
    private int m_EnemyCount = 0;
    /// <summary>
    /// Slot transforms indexed by PvpTeamInfo.Position. The blue list's count also fixes how many
    /// slot keys both team dictionaries get in Awake.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_BlueTeamPositionList = new List<GameObject>();
    [SerializeField]
    private List<GameObject> m_RedTeamPositionList = new List<GameObject>();
    private bool isPVPStart = false;
    /// <summary>
    /// Countdown ticks consumed by StartBattle; the fight begins when it reaches 0.
    /// </summary>
    private int coolDown = 3;
    /// <summary>
    /// Stays -1 until SendResult runs, then holds 1 for a win or 0 for a loss.
    /// </summary>
    private int pvpResult = -1;
    /// <summary>
    /// Tip ids handed to Lua, one per lift: index 3 for blue odd slots, 2 for blue even slots, 1
    /// for red odd slots and 0 for red even slots. A 0 means that lift's tip and buff are already
    /// spent or its floor started empty.
    /// </summary>
    private int[] tipsIdArr = new int[]{ 94195, 94196, 94197,94198 };
    private AutoPvpStart _rules;
    /// <summary>
    /// Maps slot index to spawned unit; a null value means no unit was placed in that slot.
    /// </summary>
    private Dictionary<int, MSUnitObject> blueTeamNew = new Dictionary<int, MSUnitObject>();
    private Dictionary<int, MSUnitObject> redTeamNew = new Dictionary<int, MSUnitObject>();
    /// <summary>
    /// Ids from the Lua constant jjc_buffs, split on '|'. GetRandomBuffID picks from these.
    /// </summary>
    private string[] buffIds;


    #endregion
    #endregion

    #region Inner Functions

    #region Monobehaviour Functions
    private void Awake()
    {
        instance = this;
        isTimeOutFailed = false;
        // The rules component is added and fetched back here so that InitializeFloor runs before
        // any unit exists.
        this.gameObject.AddComponent<AutoPvpStart>();
        _rules = this.GetComponent<AutoPvpStart>();
        if (_rules != null)
            _rules.InitializeFloor();
        GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.IsPlaying;
        // Both dictionaries get keys 0 to Count-1 of the blue slot list, each holding null. For
        // example, six slot objects give keys 0 to 5. The spawn methods store a unit only under an
        // existing key.
        for (int i = 0; i < m_BlueTeamPositionList.Count; i++)
        {
            blueTeamNew.Add(i, null);
            redTeamNew.Add(i, null);
        }
        // Element 0 of the Lua result is the constant's table. Its value field is read as text and
        // parsed, so a non-numeric value throws here.
        LuaInterface.LuaTable retTable = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "jjc_hp_times")[0] as LuaInterface.LuaTable;
        HP_RATE = float.Parse(retTable["value"].ToString());
        LuaInterface.LuaTable retTableBuff = LuaScriptMgr.Instance.CallLuaFunction("GameConstants.GetInfoByName", "jjc_buffs")[0] as LuaInterface.LuaTable;
        string ids = retTableBuff["value"].ToString();
        // For example, a value of "11|12" yields two ids, and a value with no separator yields
        // one.
        buffIds = ids.Split(new char[] { '|' });
    }


    public static PVPFloorManager Instance
    {
        get { return instance; }
    }

    void OnEnable()
    {
        // These three messages drive the match; OnDisable removes the same listeners.
        GMessenger<MSUnitObject>.AddListener("OnPVPUnitDied", OnPVPUnitDied);
        GMessenger.AddListener("PvpFailed", PVPTimeOutFailed);
        GMessenger.AddListener("PvpStart", OnPVPStart);
        LuaScriptMgr.Instance.CallLuaFunction("BattleUIManager.ShowBattlePVPUI");
    }

    void OnDisable()
    {
        GMessenger<MSUnitObject>.RemoveListener("OnPVPUnitDied", OnPVPUnitDied);
        // Clearing drops every unit reference together with the slot keys, and only Awake adds
        // those keys back.
        blueTeamNew.Clear();
        redTeamNew.Clear();
        GMessenger.RemoveListener("PvpFailed", PVPTimeOutFailed);
        GMessenger.RemoveListener("PvpStart", OnPVPStart);
        _rules = null;
        isPVPStart = false;
    }

    private void OnPVPStart()
    {
        // StartBattle first runs one second after the start message, then every second until it
        // cancels itself.
        InvokeRepeating("StartBattle", 1f, 1f);

    }
    #endregion
    public void InitPVPUint()
    {
        m_SlugCount = PvpInfoManager.GetInstance.MyTeamCout;
        m_EnemyCount = PvpInfoManager.GetInstance.EnemyTeamCout;

        // Lifts and both teams are built only when neither team exceeds four members; otherwise
        // the method returns with nothing spawned.
        if (m_SlugCount > MAX_SLUG_COUNT || m_EnemyCount > MAX_SLUG_COUNT)
        {
            return;
        }
        InitLifts();


        // An empty own team is an immediate loss and an empty enemy team an immediate win. The
        // other team is still spawned either way.
        if (!SpawnMyTeamNew())
        {
            SendResult(false);
        }
        if (!SpawnEnemyTeamNew())
        {
            SendResult(true);
        }
        // A floor that starts with no units has its tip cleared, so it gives no tip or buff when
        // OnPVPUnitDied later finds it all dead. Floor 1 means odd slots and floor 2 means even
        // slots.
        if (HasSlugOnFloor(1, true))
            tipsIdArr[3] = 0;
        if (HasSlugOnFloor(2, true))
            tipsIdArr[2] = 0;
        if (HasSlugOnFloor(1, false))
            tipsIdArr[1] = 0;
        if (HasSlugOnFloor(2, false))
            tipsIdArr[0] = 0;

    }

    private void StartBattle()
    {
        // With coolDown at 3, the ticks show 2, 1 and 0. The third tick, three seconds after the
        // start message, stops the repeat and starts the fight.
        --coolDown;
        LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.UpdateCoolDown", coolDown);
        if (coolDown > 0)
            return;

        CancelInvoke("StartBattle");
        isPVPStart = true;
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "PVPReady");
    }

    /// <summary>
    /// true stops and false restarts the AI of every living unit on both teams. Empty slots and
    /// dead units are skipped.
    /// </summary>
    public void PauseAI(bool status)
    {
        foreach (KeyValuePair<int, MSUnitObject> kv in blueTeamNew)
        {
            if (kv.Value == null)
                continue;

            if (!kv.Value.IsDead)
            {
                if (status)
                {
                    kv.Value.StopAI();
                }
                else
                {
                    kv.Value.StartAI();
                }
            }
        }
        foreach (KeyValuePair<int, MSUnitObject> kv in redTeamNew)
        {
            if (kv.Value == null)
                continue;

            if (!kv.Value.IsDead)
            {
                if (status)
                {
                    kv.Value.StopAI();
                }
                else
                {
                    kv.Value.StartAI();
                }
            }
        }
    }

    private void InitLifts()
    {
        // Builds lifts with ids 4001 to 4004. Each lift is moved onto the child of this manager
        // whose name matches the lift's Name, and that marker is then hidden.
        for (int i = 1; i <= 4; i++)
        {
            int liftIndex = 4000 + i;
            GameObject liftBoj = MSObjectGenerator.Instance.GenerateMSLiftNew(liftIndex, 1);
            LiftObject obj = liftBoj.GetComponent<LiftObject>();
            Transform liftSpawnPoint = this.transform.Find(obj.Name);
            liftBoj.transform.parent = this.transform;
            liftBoj.transform.position = liftSpawnPoint.position;
            liftBoj.transform.localScale = Vector3.one;
            liftBoj.transform.localRotation = Quaternion.identity;
            liftSpawnPoint.gameObject.SetActive(false);
            liftBoj.SetActive(true);
            obj.StartAI();
           
            for (int j = 0; j < obj.ModelList.Count; j++)
            {
                // Every model on the lift starts Stand_Front_ on track 0 without looping.
                obj.ModelList[j].state.SetAnimation(0, "Stand_Front_", false);
            }
            obj.HideColliders(false);
        }        
    }

    private bool SpawnMyTeamNew()
    {
        // Returns false only for an empty team. Null roster entries are skipped and still count as
        // success.
        if (m_SlugCount == 0)
        {
            return false;
        }

        for (int i = 0; i < m_SlugCount; ++i)
        {
            PvpTeamInfo info = PvpInfoManager.GetInstance.GetMyTeamInfoByIndex(i);
            if (info != null)
            {
                GameObject slugBoj;
                if (info.IsHero)
                {
                    slugBoj = MSObjectGenerator.Instance.GenerateMSHeroNew(info.HeroInfo.configId, Constant.HeroDefaultSkin);
                }
                else
                {
                    slugBoj = MSObjectGenerator.Instance.GenerateMSSlugNew(info.SlugInfo.configId);
                    // slug的spine动画需要缩放
                    ResSlug slugRes = SlugTable.Get(info.SlugInfo.configId);
                    Vector3 curScale = slugBoj.transform.localScale;
                    curScale.x = slugRes.AniScale;
                    curScale.y = slugRes.AniScale;
                    curScale.z = slugRes.AniScale;
                    slugBoj.transform.localScale = curScale;
                }


                if (slugBoj != null)
                {

                    MSUnitObject obj = slugBoj.GetComponent<MSUnitObject>();
                    if (info.IsHero)
                    {
                        // Both branches place the unit at its slot position, moved 10 units back
                        // on z.
                        slugBoj.transform.position = new Vector3(m_BlueTeamPositionList[info.Position].transform.position.x, m_BlueTeamPositionList[info.Position].transform.position.y, m_BlueTeamPositionList[info.Position].transform.position.z - 10);
                        //设置主角
                        Battle.Instance.MainHero = (HeroObject)obj;
                    }
                    else
                    {
                        slugBoj.transform.position = new Vector3(m_BlueTeamPositionList[info.Position].transform.position.x, m_BlueTeamPositionList[info.Position].transform.position.y, m_BlueTeamPositionList[info.Position].transform.position.z - 10);
                    }

                    // Positions 0, 2 and 4 go to PVP floor 1 and all others to floor 2; for
                    // example, position 3 gives floor 2.
                    if (info.Position == 0 || info.Position == 2 || info.Position == 4)
                    {
                        obj.PVPFloor = 1;
                    }
                    else
                    {
                        obj.PVPFloor = 2;
                    }
                    // Blue units are faction A, and a slug also passes its faction and floor on to
                    // its assistant.
                    obj.GetUnitInfo().FactionType = FactionType.A;

                    SlugObject assistant = obj as SlugObject;
                    if (assistant != null)
                    {
                        assistant.SetAssistantFactionType(FactionType.A);
                        assistant.SetAssistantPVPFloor();
                    }

                    Battle.Instance.AddUnit(obj);
                    // A position outside the slot keys still spawns and joins the battle, but it
                    // is not tracked for lift clearing or AI pausing.
                    if (blueTeamNew.ContainsKey(info.Position))
                    {
                        blueTeamNew[info.Position] = obj;
                    }
                    //初始化模型

                    obj.Motion.OnEnable();

                    slugBoj.SetActive(true);
                    obj.StartAI();
                    // The last argument is false for blue units and true for red ones in this Lua
                    // HP icon update.
                    LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.UpdateIconHP", obj, false);
                }
            }
        }
        return true;
    }

    private bool SpawnEnemyTeamNew()
    {
        // Mirrors SpawnMyTeamNew for the red side: faction B, the red slot list, no main hero, and
        // generator calls with the extra true argument.
        if (m_EnemyCount == 0)
        {
            return false;
        }


        for (int i = 0; i < m_EnemyCount; ++i)
        {
            PvpTeamInfo info = PvpInfoManager.GetInstance.GetEnemySlugInfoByIndex(i);
            if (info != null)
            {
                GameObject slugBoj;
                if (info.IsHero)
                {
                    slugBoj = MSObjectGenerator.Instance.GenerateMSHeroNew(info.HeroInfo.configId, Constant.HeroDefaultSkin, true);
                }
                else
                {
                    slugBoj = MSObjectGenerator.Instance.GenerateMSSlugNew(info.SlugInfo.configId, true);
                    // slug的spine动画需要缩放
                    ResSlug slugRes = SlugTable.Get(info.SlugInfo.configId);
                    Vector3 curScale = slugBoj.transform.localScale;
                    curScale.x = slugRes.AniScale;
                    curScale.y = slugRes.AniScale;
                    curScale.z = slugRes.AniScale;
                    slugBoj.transform.localScale = curScale;
                }
                
                if (slugBoj != null)
                {
                    MSUnitObject obj = slugBoj.GetComponent<MSUnitObject>();
                    if (info.IsHero)
                    {
                        slugBoj.transform.position = new Vector3(m_RedTeamPositionList[info.Position].transform.position.x, m_RedTeamPositionList[info.Position].transform.position.y, m_RedTeamPositionList[info.Position].transform.position.z - 10);
                    }
                    else
                    {
                        slugBoj.transform.position = new Vector3(m_RedTeamPositionList[info.Position].transform.position.x, m_RedTeamPositionList[info.Position].transform.position.y, m_RedTeamPositionList[info.Position].transform.position.z - 10);
                    }

                    if (info.Position == 0 || info.Position == 2 || info.Position == 4)
                    {
                        obj.PVPFloor = 1;
                    }
                    else
                    {
                        obj.PVPFloor = 2;
                    }
                    obj.GetUnitInfo().FactionType = FactionType.B;

                    SlugObject assistant = obj as SlugObject;
                    if (assistant != null)
                    {
                        assistant.SetAssistantFactionType(FactionType.B);
                        assistant.SetAssistantPVPFloor();
                    }

                    Battle.Instance.AddUnit(obj);
                    if (redTeamNew.ContainsKey(info.Position))
                    {
                        redTeamNew[info.Position] = obj;
                    }
                    //初始化模型

                    obj.Motion.OnEnable();
                    // Only red units get IsLookingAtTarget set.
                    obj.Motion.IsLookingAtTarget = true;

                    slugBoj.SetActive(true);
                    obj.StartAI();
                    LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.UpdateIconHP", obj, true);
                }
            }
        }
        return true;
    }

    private void OnPVPUnitDied(MSUnitObject unit = null)
    {
        // Each flag starts true and is cleared by any living unit in its slots, so empty slots
        // count as dead.
        leftLift1AllDie = true;
        leftLift2AllDie = true;
        rightLift1AllDie = true;
        rightLift2AllDie = true;
        //判断左楼层slug是否存活
        for (int i = 0; i < 6; i++)
        {
            MSUnitObject blueCharacter = blueTeamNew[i];
            if (blueCharacter == null)
                continue;
            // Even slots feed the second lift flag and odd slots the first. For example, a living
            // blue unit at slot 4 keeps leftLift2AllDie false.
            if (i % 2 == 0)
            {
                if (!blueCharacter.IsDead)
                {
                    leftLift2AllDie = false;
                }
            }
            else
            {
                if (!blueCharacter.IsDead)
                {
                    leftLift1AllDie = false;
                }
            }
        }
        //判断右楼层slug是否存活
        for (int i = 0; i < 6; i++)
        {
            MSUnitObject redCharacter = redTeamNew[i];
            if (redCharacter == null)
                continue;
            if (i % 2 == 0)
            {
                if (!redCharacter.IsDead)
                {
                    rightLift2AllDie = false;
                }
            }
            else
            {
                if (!redCharacter.IsDead)
                {
                    rightLift1AllDie = false;
                }
            }
        }
        // A lift whose tip slot is already 0 is skipped, so each lift grants its boost once.
        if (leftLift1AllDie && tipsIdArr[3] != 0)
        {
            LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.ShowTips", tipsIdArr[3]);
            tipsIdArr[3] = 0;
            // Clearing a blue lift buffs the living red units.
            AddBuff(false);
        }
        if (leftLift2AllDie && tipsIdArr[2] != 0)
        {
            LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.ShowTips", tipsIdArr[2]);
            tipsIdArr[2] = 0;
            AddBuff(false);
        }
        if (rightLift1AllDie && tipsIdArr[1] != 0)
        {
            LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.ShowTips", tipsIdArr[1]);
            tipsIdArr[1] = 0;
            // Clearing a red lift buffs the living blue units.
            AddBuff(true);
        }
        if (rightLift2AllDie && tipsIdArr[0] != 0)
        {
            LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.ShowTips", tipsIdArr[0]);
            tipsIdArr[0] = 0;
            AddBuff(true);
        }
        //左侧slug全部挂掉，右侧胜利
        if (leftLift1AllDie && leftLift2AllDie)
        {
            // The blue check comes first, so if both teams are wiped in the same rescan the result
            // is a loss.
            SendResult(false);
        }
        else if (rightLift1AllDie && rightLift2AllDie)
        {
            SendResult(true);
        }
    }

    //floor 传1/2，myTeam
    private bool HasSlugOnFloor(int floor, bool isMyTeam)
    {
        // Returns true when every slot of the chosen floor is null, meaning the floor has no units
        // at all. Floor 1 checks slots 1, 3 and 5, floor 2 checks slots 0, 2 and 4, and any other
        // floor returns false.
        if (isMyTeam)
        {
            if (floor == 1)
            {
                return blueTeamNew[1] == null
                    && blueTeamNew[3] == null
                    && blueTeamNew[5] == null;
            }
            else if (floor == 2)
            {
                return blueTeamNew[0] == null
                    && blueTeamNew[2] == null
                    && blueTeamNew[4] == null;
            }
            return false;
        }
        else
        {
            if (floor == 1)
            {
                return redTeamNew[1] == null
                    && redTeamNew[3] == null
                    && redTeamNew[5] == null;
            }
            else if (floor == 2)
            {
                return redTeamNew[0] == null
                    && redTeamNew[2] == null
                    && redTeamNew[4] == null;
            }
            return false;
        }
    }

    private void AddBuff(bool isMyTeam)
    {
        // true buffs the blue team and false the red team. Each living unit receives an id from
        // GetRandomBuffID with itself as the third argument. An id is drawn even for dead units,
        // but it is not applied.
        if (isMyTeam)
        {
            foreach (KeyValuePair<int, MSUnitObject> kv in blueTeamNew)
            {
                if (kv.Value != null)
                {
                    int _buffId = GetRandomBuffID();
                    if (!kv.Value.IsDead)
                    {
                        kv.Value.AddBuff(_buffId, 1, kv.Value);
                    }
                }
            }
        }
        else
        {
            foreach (KeyValuePair<int, MSUnitObject> kv in redTeamNew)
            {
                if (kv.Value != null)
                {
                    int _buffId = GetRandomBuffID();
                    if (!kv.Value.IsDead)
                    {
                        kv.Value.AddBuff(_buffId, 1, kv.Value);
                    }
                }
            }
        }
    }
    private int GetRandomBuffID()
    {
        int len = buffIds.Length;

        // Reseeding from whole seconds of Time.time makes draws within the same second return the
        // same index, so one AddBuff call gives every unit the same id. The integer Range excludes
        // its max: with 3 ids the index is 0, 1 or 2.
        Random.seed = (int)Time.time;
        int index = Random.Range(0, len);
        // An entry that is not an integer makes int.Parse throw.
        return int.Parse(buffIds[index]);
    }

    private void SendResult(bool _result)
    {
        if (_result)
        {
            MasterAudio.PlaySound("vox_ann_pvp_win");
        }
        else
            MasterAudio.PlaySound("vox_ann_pvp_lose");
        // Freezes all living units before recording the result, stopping the BGM bus, and starting
        // the delayed report.
        PauseAI(true);

        pvpResult = _result ? 1 : 0;
        //关闭背景音乐
        MasterAudio.StopBus("BGM");
        StartCoroutine(DoResult());
        // Marks the game as no longer playing; Awake set IsPlaying on entry.
        GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.None;
        // Game over is announced both to C# listeners and to Lua.
        GMessenger.Broadcast("PvpGameOver");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "PvpGameOver");

    }

    /// <summary>
    /// Waits three seconds, then reports pvpResult to Lua only if requestChallengeResult is
    /// defined.
    /// </summary>
    IEnumerator DoResult()
    {
        //等待动画
        yield return new WaitForSeconds(3.0f);

        if (LuaScriptMgr.Instance.IsFuncExists("PVPInfoManager.requestChallengeResult"))
            LuaScriptMgr.Instance.CallLuaFunction("PVPInfoManager.requestChallengeResult", pvpResult);
    }

    //超时失败
    private void PVPTimeOutFailed()
    {
        // A PvpFailed message is always scored as a loss.
        isTimeOutFailed = true;
        SendResult(false);
    }
    #endregion
}
